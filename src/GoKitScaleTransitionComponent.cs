/*
 * Implements WidgetBaseTransition's in and out transitions as two paused scale tweens on this
 * transform, built once in Start and registered with Go. Transition in scales toward scaleInFrom,
 * or from it back to the current scale when reverseInScale is false. Transition out scales to
 * scaleOutTo. Each reported duration is delay plus tween time, and both tweens are removed from Go
 * on destroy.
 */
using UnityEngine;

public class GoKitScaleTransitionComponent : WidgetBaseTransition
{
		[Tooltip("if true, the in scale value functions as the 'end value'. if false, current scale functions as end value")]
		public bool reverseInScale = true;
		public Vector3 scaleInFrom = Vector3.one;
		public Vector3 scaleOutTo = Vector3.one;
		
		public float inDelay = 0;
		public float outDelay = 0;
		
		public float inTime = 1f;
		public float outTime = 1f;
		
		public GoEaseType inCurve = GoEaseType.Linear;
		public GoEaseType outCurve = GoEaseType.Linear;
		
		public bool timeScaleIndependent = false;

		
		private GoTween _inTween;
		private GoTween _outTween;

		
		protected override void Start()
		{
				base.Start();
				
				BuildTweens();
		}
		
		void BuildTweens()
		{
				//in
				var inScale = new ScaleTweenProperty( scaleInFrom, false );
	
				var config = new GoTweenConfig();
				config.setDelay( inDelay );
				config.startPaused();
				config.setEaseType( inCurve );
				config.addTweenProperty( inScale );
				// With reverseInScale false, scaleInFrom becomes the start value and the scale
				// held at build time becomes the end.
				if(!reverseInScale) config.setIsFrom();
				if( timeScaleIndependent )
						config.setUpdateType( GoUpdateType.TimeScaleIndependentUpdate );
				
				_inTween = new GoTween( gameObject.transform, inTime, config );
				_inTween.autoRemoveOnComplete = false;
				
				// Out
				var outScale = new ScaleTweenProperty( scaleOutTo, false );
				
				config = new GoTweenConfig();
				config.setDelay( outDelay );
				config.startPaused();
				config.setEaseType( outCurve );
				config.addTweenProperty( outScale );
				if( timeScaleIndependent )
						config.setUpdateType( GoUpdateType.TimeScaleIndependentUpdate );
				
				
				_outTween = new GoTween( gameObject.transform, outTime, config );
				_outTween.autoRemoveOnComplete = false;
				
				// Both tweens are added paused, and each is sought to time 0. The in tween is
				// sought last, so the transform is left at the in tween's start, e.g. scaleInFrom
				// when reverseInScale is false.
				Go.addTween( _inTween );
				Go.addTween( _outTween );
				
				_outTween.goTo( 0f );
				_inTween.goTo( 0f );
		}


		void OnDestroy()
		{
				Go.removeTween( _outTween );
				Go.removeTween( _inTween );
		}

		
		protected override void _TransitionIn()
		{
				// Seeking to 0, rewinding and playing restarts the tween from its beginning,
				// whether the previous run finished or stopped midway.
				_inTween.goToAndPlay(0f);
				_inTween.rewind(false);
				_inTween.play();
		}
		
		protected override void _TransitionOut()
		{
				_outTween.goToAndPlay(0f);
				_outTween.rewind(false);
				_outTween.play();
		}
		
		protected override float _GetTransInTime()
		{
				// For example, inDelay 0.2 and inTime 1 report 1.2 seconds.
				return inDelay + inTime;
		}
		
		protected override float _GetTransOutTime()
		{
				return outDelay + outTime;
		}
		
}
