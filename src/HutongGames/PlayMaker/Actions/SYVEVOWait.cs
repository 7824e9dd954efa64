/*
 * Holds a PlayMaker state for a set time measured with TimeManager.deltaTime, then finishes it
 * once.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("SYVEVO Kit")]
    public class SYVEVOWait : FsmStateAction
    {
        [Tooltip("Time to wait before Finishing the state, using interal SYVEVO engine time")]
        public FsmFloat timeToWait;
        
        float _timeLeft;
        bool _done;

        public override void Reset()
        {
            timeToWait = 0f;

            _done = false;
            // timeToWait is assigned first, so the cached time picks up the new zero value.
            _timeLeft = timeToWait.Value;

        }

        public override void OnEnter()
        {
            // The countdown restarts from timeToWait on every entry; a zero or negative wait
            // finishes on the first OnUpdate, not here.
            _timeLeft = timeToWait.Value;

            _done = false;
        }

        public override void OnUpdate()
        {
            _timeLeft -= TimeManager.deltaTime;

            if (_timeLeft <= 0f && !_done)
            {
                _done = true;
                Finish();
            }
        }
    }
}
