/*
 * Builds one color tween in Start and inserts it at startingTime into the flow of the required
 * GoKitTweenFlowComponent, which plays it. The target depends on targetObjectType: a tk2d sprite,
 * a tk2d text mesh, an NGUI label, an NGUI sprite, or a mesh renderer's material. A text mesh
 * target is committed every frame so the tweened color shows.
 */
using UnityEngine;

[RequireComponent(typeof(GoKitTweenFlowComponent))] [AddComponentMenu("SYVEVO/GoKit/Color Tween")]
public class GoKitColorTweenComponent : MonoBehaviour
{
		public float startingTime = 0f;
		public float tweenTime = 1f;
		public GoEaseType curveType = GoEaseType.Linear;
		public Color endColor;
		public ColorTweenType targetObjectType = ColorTweenType.color;
		public bool isTimeScaleIndependent = false;

		private GoTween _colTween;
		private tk2dTextMesh _mesh;

		void Start () 
		{
				object targetObject = null;
				bool isMaterialColorTween = false;

				if(targetObjectType == ColorTweenType.color)
				{
						targetObject = GetComponent<tk2dSprite>();
				}
				else if(targetObjectType == ColorTweenType.text2D)
				{
						_mesh = GetComponent<tk2dTextMesh>();
						targetObject = _mesh;
				}else if( targetObjectType == ColorTweenType.guiLabel)
				{
						targetObject = GetComponent<UILabel>();
				}else if( targetObjectType == ColorTweenType.nguisprite)
				{
						targetObject = GetComponent<UISprite>();
				}else if( targetObjectType == ColorTweenType.meshrenderer)
				{
						MeshRenderer meshRend = GetComponent<MeshRenderer>();

						targetObject = meshRend.material;
						if( targetObject == null )
								Debug.Log("wtf");
						isMaterialColorTween = true;
				}

				// A material target is tweened through its Color slot. Every other target is
				// tweened through a property named "color", so the chosen component must expose
				// one.
				AbstractTweenProperty colorTween = null;
				if( isMaterialColorTween )
						colorTween = new MaterialColorTweenProperty( endColor, GoMaterialColorType.Color, false );
				else
						colorTween = new ColorTweenProperty( "color", endColor, false );

				var config = new GoTweenConfig();
				config.addTweenProperty( colorTween );
				config.setEaseType( curveType );

				if( isTimeScaleIndependent )
						config.setUpdateType( GoUpdateType.TimeScaleIndependentUpdate );
			
				_colTween = new GoTween( targetObject, tweenTime, config );
				// The finished tween is kept rather than removed, so the flow can rewind and
				// replay it.
				_colTween.autoRemoveOnComplete = false;

				//add this col tween to the flow
				var flowComponent = GetComponent<GoKitTweenFlowComponent>();
				var flow = flowComponent.flow;
				flow.insert( startingTime, _colTween );
		}

		
		void Update ()
		{
				// _mesh is set only for the text2D type. Commit pushes the changed color to the
				// tk2d text mesh each frame.
				if( _mesh != null )
						_mesh.Commit();
		}
}
