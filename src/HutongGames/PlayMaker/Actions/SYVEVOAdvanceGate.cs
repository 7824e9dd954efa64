/*
 * A PlayMaker state action that, on entering its state, finds the target object (the FSM owner by
 * default) and tells its SpawnerComponent to move on to the next gate. It passes along the
 * configured delay before that gate's first spawn. It never calls Finish, so leaving the state is
 * up to other actions or transitions.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("Gauntlet's Revenge")]
    public class SYVEVOAdvanceGate : FsmStateAction
    {
        [CheckForComponent(typeof(SpawnerComponent))]
        [Tooltip("Object that has a spawner component attached")]
		public FsmOwnerDefault spawnerObject;

        [Tooltip("Time to wait to spawn first item in next gate")]
        public FsmFloat delayForInitialSpawn;

        public override void Reset()
        {
            // Reset sets only the delay, to zero; the spawnerObject setting is not touched.
            delayForInitialSpawn = 0f;
        }

        public override void OnEnter()
        {
            var go = Fsm.GetOwnerDefaultTarget(spawnerObject);

            // If the target object or its SpawnerComponent is missing, the action quietly does
            // nothing.
            if (go != null)
            {
                var spawnComp = go.GetComponent<SpawnerComponent>();
                if (spawnComp != null)
                {
                    spawnComp.AdvanceToNextGate(delayForInitialSpawn.Value);
                }
            }
        }
    }
}
