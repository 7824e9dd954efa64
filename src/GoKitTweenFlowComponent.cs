/*
 * Owns the GoTweenFlow that the sibling tween components insert into. The flow is created in
 * Awake, added to Go and rewound on each enable, and removed on disable. It plays from Update
 * unless dontPlayOnEnable leaves PlayFlow to other callers.
 */
using UnityEngine;

public class GoKitTweenFlowComponent : MonoBehaviour
{
		public bool isTimeScaleIndependent = false;
		public bool dontPlayOnEnable = false;
		public bool pingPong = false;
		
		[HideInInspector]
		public GoTweenFlow flow;
		
		bool _playing;
		
		
		void Awake()
		{
				// Awake runs before the siblings' Start, so the flow exists when they insert their
				// tweens.
				SetupFlow();
		}
		
		public void SetupFlow()
		{
				// setup the flow
				var config = new GoTweenCollectionConfig();
				if( isTimeScaleIndependent )
						config.setUpdateType( GoUpdateType.TimeScaleIndependentUpdate );


				if( pingPong )
				{
						config.setIterations( -1 );
						config.loopType = GoLoopType.PingPong;
				}
				flow = new GoTweenFlow( config );
				flow.autoRemoveOnComplete = false;
		}
		

		void OnEnable()
		{
				// Clearing the flag lets PlayFlow start the rewound flow again after a re-enable.
				_playing = false;

				Go.addTween( flow );
				flow.rewind();
		}

		void OnDisable()
		{
				Go.removeTween( flow );
		}

		void Start ()
		{
		}
		
		public void PlayFlow()
		{
				if( !_playing )
				{
						_playing = true;
						flow.play();
				}
		}
		
		void Update ()
		{
				if( !dontPlayOnEnable )
						PlayFlow();
		}
}
