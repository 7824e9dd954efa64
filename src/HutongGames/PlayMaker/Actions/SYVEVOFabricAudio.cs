/*
 * Posts one Fabric audio event from a PlayMaker state, either at once on entry or after a delay
 * counted down with TimeManager.deltaTime. OnEnter arms the countdown, OnUpdate ticks it, and
 * PlaySound posts the event with the chosen action and finishes. The _done flag keeps the event to
 * at most one post per entry.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("SYVEVO Kit")]
    public class SYVEVOFabricAudio : FsmStateAction
    {
        [Tooltip("Audio event to trigger")]
        public FsmString eventName;
        public FsmFloat delay;
        public Fabric.EventAction action;
        public bool ignoreParent;
        
        float _timeLeft;
        bool _done;

        public override void Reset()
        {
            ignoreParent = false;
            eventName = (string.Empty);
            action = Fabric.EventAction.PlaySound;
            // delay may be unassigned, so it is only touched when present; an absent delay counts
            // as zero in OnEnter.
            if (delay != null)
            {
                delay.Value = 0f;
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

            // A zero or negative delay fires right here, so the state can finish in the same frame
            // it is entered.
            if (_timeLeft <= 0f)
            {
                _done = true;
                PlaySound();
                return;
            }
        }

        public override void OnUpdate()
        {
            _timeLeft -= TimeManager.deltaTime;
            if (_timeLeft <= 0f && !_done)
            {
                _done = true;
                PlaySound();
            }
        }

        void PlaySound()
        {
            if (!string.IsNullOrEmpty(eventName.Value))
            {
                var go = Owner;
                // With ignoreParent set, the event is posted with a null GameObject instead of the
                // owner.
                if (ignoreParent)
                    go = null;

                Fabric.EventManager.Instance.PostEvent(eventName.Value, action, go);
            }

            // Finish runs even when eventName is empty, so a blank event still completes the
            // action.
            Finish();
        }
    }
}
