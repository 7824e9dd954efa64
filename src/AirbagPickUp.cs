/*
 * When collected, the airbag stops moving, registers its sphere collider with the collision
 * resolver as a catapult collider, and pops to full size with an elastic ease. It then shrinks to
 * nothing, removes the collider and destroys itself. iTween calls the next step by method name on
 * completion, so DoAction leads to FinishedInflation, then FinishedDeflation, and those two must
 * stay public under these names.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Airbag PickUp")]
public class AirbagPickUp : PickUp {
    private bool triggered;
    private CollisionResolver collisionManager;

    public override void Start() {
        triggered = false;
        collisionManager = CollisionResolver.Instance;
        base.Start();
    }

    public override void Update() {
        base.Update();
    }

    public override void DoAction() {
        // The flag keeps a second DoAction from restarting the inflation and decrementing the
        // pick-up count twice.
        if (!triggered) {
            triggered = true;
            speed = 0.0f;

            // animate a pop in and out
            iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "easetype", iTween.EaseType.easeOutElastic, "time", 0.5f, "oncomplete", "FinishedInflation", "oncompletetarget", this.gameObject));
            collisionManager.AddCatapultCollider(this.gameObject.GetComponent<SphereCollider>());
            PickUpManager.CURRENT_PICKUP_COUNT--;
        }
    }

    public void FinishedInflation() {
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.4f, "easetype", iTween.EaseType.easeInCirc, "oncomplete", "FinishedDeflation", "oncompletetarget", this.gameObject));
    }

    public void FinishedDeflation() {
        // The collider is taken out of the resolver before the object is destroyed, so it is not
        // left registered afterwards.
        collisionManager.RemoveCatapultCollider(this.gameObject.GetComponent<SphereCollider>());
        GameObject.Destroy(this.gameObject);
    }
}
