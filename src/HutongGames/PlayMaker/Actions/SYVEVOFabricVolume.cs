/*
 * Sets a Fabric event's volume to a fixed value from a PlayMaker state, at once or after a delay.
 * OnEnter loads the delay and fires immediately if it is not positive. Otherwise OnUpdate counts
 * down with TimeManager.deltaTime and fires once under the _done guard, then finishes.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("SYVEVO Kit")]
    public class SYVEVOFabricVolume : FsmStateAction
    {
        [Tooltip("Audio event to trigger")]
        public FsmString eventName;
        public FsmFloat delay;
        public FsmFloat volume;
        public bool ignoreParent;
        
        float _timeLeft;
        bool _done;
		Fabric.EventAction _action;
		
        public override void Reset()
        {
            ignoreParent = false;
            eventName = (string.Empty);
            if (delay != null)
            {
                delay.Value = 0f;
            }
            if (volume != null)
            {
                // The default volume is zero, so an action left unconfigured drives the event to
                // silence.
                volume.Value = 0f;
            }

            _timeLeft = 0f;
            _done = false;
        }

        public override void OnEnter()
        {
            _timeLeft = 0;
            if (delay != null)
            {
                _timeLeft = delay.Value;
            }

            _done = false;

            if (_timeLeft <= 0f)
            {
                _done = true;
                PlayVolume();
            }
        }

        public override void OnUpdate()
        {
            _timeLeft -= TimeManager.deltaTime;
            // _done keeps later frames from posting the volume again once it has fired.
            if (_timeLeft <= 0f && !_done)
            {
                _done = true;
                PlayVolume();
            }
        }

        void PlayVolume()
        {
            if (!string.IsNullOrEmpty(eventName.Value))
            {
                var go = Owner;
                if (ignoreParent)
                    go = null;
                // The volume goes out as the value of a SetVolume action on the event, not as a
                // named parameter.
                Fabric.EventManager.Instance.PostEvent(eventName.Value, Fabric.EventAction.SetVolume, volume.Value, go);
            }

            Finish();
        }
    }
}
