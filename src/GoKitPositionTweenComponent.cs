/*
 * Adds a tween of this object's transform position to the sibling flow at startingTime. The object
 * moves to endingPosition, or from it when isFrom is set, and isRelative treats that position as
 * an offset.
 */
using UnityEngine;

[RequireComponent(typeof(GoKitTweenFlowComponent))] [AddComponentMenu("SYVEVO/GoKit/Position Tween")]
public class GoKitPositionTweenComponent : MonoBehaviour
{
		public bool isRelative = false;
		public float startingTime = 0f;
		public Vector3 endingPosition = Vector3.one;
		public float tweenTime = 1f;
		public bool isFrom = false;
		public GoEaseType curveType = GoEaseType.Linear;
		
		private GoTween _tween;
		
		void Start()
		{
				var config = new GoTweenConfig();
				config.setEaseType( curveType );
				if(isFrom)
						config.setIsFrom();

				var positionTween = new PositionTweenProperty( endingPosition, isRelative, true );
				config.addTweenProperty( positionTween );
				
				_tween = new GoTween( gameObject.transform, tweenTime, config );
				
				var flowComponent = GetComponent<GoKitTweenFlowComponent>();
				var flow = flowComponent.flow;
				flow.insert( startingTime, _tween );
				// The finished tween is kept so the flow can replay it after a rewind.
				_tween.autoRemoveOnComplete = false;
		}


		void Update ()
		{
		}
}
