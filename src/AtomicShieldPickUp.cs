/*
 * Collecting this pick-up gives the player the atomic shield. Any sticky shields are cleared
 * first. An active atomic shield then has its time extended; otherwise a new one is spawned from
 * the prefab and set to follow the player.
 */
using UnityEngine;

[AddComponentMenu("SYVEVO/Tilt to Live 2/Pick Ups/Atomic Shield PickUp")]
public class AtomicShieldPickUp : PickUp {

    public GameObject atomicShieldPrefab;

    public override void Start() {
        base.Start();
    }

    public override void Update() {
        base.Update();
    }

    public override void DoAction() {
        // turn off that other shield
        if (StickyShield.SHIELD_COUNT > 0) {
            StickyShield.CleanUpStickyShields();
        }

        if (AtomicShield.SHIELD_COUNT > 0) {
            // The active shield is found on the object tagged "dotcostume", which must carry an
            // AtomicShield whenever SHIELD_COUNT is above zero.
            GameObject costume = GameObject.FindGameObjectWithTag("dotcostume");
            AtomicShield shield = costume.GetComponent<AtomicShield>();
            shield.ExtendTime();
        } else {
            GameObject atomicShield = (GameObject) GameObject.Instantiate(atomicShieldPrefab);
            atomicShield.GetComponent<AtomicShield>().followTarget = player;
        }
    }
}
