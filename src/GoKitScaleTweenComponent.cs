/*
 * Adds a tween of this transform's scale toward endingScale to the sibling flow at startingTime.
 * With pingPong set, it repeats without end, scaling back and forth.
 */
using UnityEngine;

[RequireComponent(typeof(GoKitTweenFlowComponent))] [AddComponentMenu("SYVEVO/GoKit/Scale Tween")]
public class GoKitScaleTweenComponent : MonoBehaviour
{
		public float startingTime = 0f;
		public Vector3 endingScale = Vector3.one;
		public float tweenTime = 1f;
		public GoEaseType curveType = GoEaseType.Linear;
		public bool isTimeScaleIndependent = false;
		public bool pingPong = false;

		private GoTween _scale;

		void Start()
		{
				var config = new GoTweenConfig();
				config.setEaseType( curveType );
				
				var scaleTween = new ScaleTweenProperty( endingScale, false );
				config.addTweenProperty( scaleTween );

				if( isTimeScaleIndependent )
						config.setUpdateType( GoUpdateType.TimeScaleIndependentUpdate );


				if( pingPong )
				{
						// An iteration count of -1 makes GoKit loop the tween indefinitely, and
						// PingPong reverses direction on each pass.
						config.setIterations( -1 );
						config.loopType = GoLoopType.PingPong;
				}
				_scale = new GoTween( gameObject.transform, tweenTime, config );
				
				//add this scale tween to the flow
				var flowComponent = GetComponent<GoKitTweenFlowComponent>();
				var flow = flowComponent.flow;
				flow.insert( startingTime, _scale );
				// The tween is kept after completion so the flow can replay it after a rewind.
				_scale.autoRemoveOnComplete = false;
		}


		void Update ()
		{
		}
}
