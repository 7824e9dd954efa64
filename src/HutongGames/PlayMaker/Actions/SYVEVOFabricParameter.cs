/*
 * Sets one named parameter on a Fabric event from a PlayMaker state, optionally after a delay.
 * OnEnter reads the delay and fires straight away when it is zero or less. Otherwise OnUpdate
 * counts it down by TimeManager.deltaTime and fires once, guarded by _done. SetParam sends the
 * event name, parameter name and value, targeting the owner unless ignoreParent is set, and then
 * finishes.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("SYVEVO Kit")]
    public class SYVEVOFabricParameter : FsmStateAction
    {
        [Tooltip("Audio event to set parameter of")]
        public FsmString eventName;
        public FsmString paramName;
        public FsmFloat delay;
        public FsmFloat paramValue;
        public bool ignoreParent;

        float _timeLeft;
        bool _done;
        Fabric.EventAction _action;
        
        public override void Reset()
        {
            ignoreParent = false;
            eventName = (string.Empty);
            paramName = (string.Empty);
            // The optional float settings are reset to zero only when they are assigned.
            if (delay != null)
            {
                delay.Value = 0f;
            }
            if (paramValue != null)
            {
                paramValue.Value = 0f;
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

            // Example: a delay of 0.5 at 60 frames per second fires on about the thirtieth
            // OnUpdate, while a delay of 0 fires here in OnEnter.
            if (_timeLeft <= 0f)
            {
                _done = true;
                SetParam();
            }
        }

        public override void OnUpdate()
        {
            _timeLeft -= TimeManager.deltaTime;
            if (_timeLeft <= 0f && !_done)
            {
                _done = true;
                SetParam();
            }
        }

        void SetParam()
        {
            // Only an empty event name skips the call; an empty paramName is still passed through,
            // and Finish runs either way.
            if (!string.IsNullOrEmpty(eventName.Value))
            {
                var go = Owner;
                if (ignoreParent)
                    go = null;
                Fabric.EventManager.Instance.SetParameter(eventName.Value, paramName.Value, paramValue.Value, go);
            }

            Finish();
        }
    }
}
