/*
 * Fades a Fabric event's volume from a starting level down to zero over a set time. OnEnter loads
 * the start volume and duration and works out a fixed per-frame decrement. Each OnUpdate lowers
 * the volume and posts it as a SetVolume event. Once the time runs out, it forces the volume to
 * exactly zero, posts it again and finishes.
 */
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("SYVEVO Kit")]
    public class SYVEVOFabricFadeOutVolume : FsmStateAction
    {
        [Tooltip("Audio event to set parameter of")]
        public FsmString eventName;
        public FsmFloat startingVolume;
        public FsmFloat fadeTime;
        public bool ignoreParent;

        float _timeLeft;
        float _vol;
        float _volStep;
        bool _done;
		Fabric.EventAction _action;
		
        public override void Reset()
        {
            ignoreParent = false;
            eventName = (string.Empty);
            if (startingVolume != null)
            {
                startingVolume.Value = 1f;
            }
            if (fadeTime != null)
            {
                fadeTime.Value = 2f;
            }

            // Two seconds matches the fadeTime default and is the duration used when fadeTime is
            // unassigned.
            _timeLeft = 2f;
            _done = false;
        }

        public override void OnEnter()
        {
            _timeLeft = 2f;
            _done = false;

            if (startingVolume != null)
            {
                _vol = startingVolume.Value;
            }
            else
            {
                _vol = 1f;
            }

            if (fadeTime != null)
            {
                _timeLeft = fadeTime.Value;
            }

            // The step is fixed from the entry frame's delta time. Example: 0.02 s frame over 2 s
            // from volume 1 gives 0.01 per frame, so the level only roughly tracks time if frame rate varies.
            _volStep = _vol * TimeManager.deltaTime / _timeLeft;
        }

        public override void OnUpdate()
        {
            _timeLeft -= TimeManager.deltaTime;
            // The step is subtracted and posted on every frame, including the frame on which the
            // time runs out.
            _vol -= _volStep;

            SetVolume();

            // The final post pins the volume to 0 whatever the accumulated per-frame steps left it
            // at, and _done prevents a second Finish if OnUpdate runs again.
            if (_timeLeft <= 0f && !_done)
            {
                _vol = 0f;
                SetVolume();
                _done = true;
                Finish();
            }
        }

        void SetVolume()
        {
            // An empty eventName skips the post, but the countdown still runs and the action
            // finishes on schedule.
            if (!string.IsNullOrEmpty(eventName.Value))
            {
                var go = Owner;
                if (ignoreParent)
                    go = null;

                Fabric.EventManager.Instance.PostEvent(eventName.Value, Fabric.EventAction.SetVolume, _vol, go);
            }
        }
    }
}
