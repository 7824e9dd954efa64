using UnityEngine;

/// <summary>
/// Makes sprites pixel perfect on Awake while keeping the starting colour of sprites that have a
/// colour tween.
/// </summary>
public class NGUIPixelPerfectHelper : MonoBehaviour {

	public bool doChildren;
	
	void Awake()
	{
		if( doChildren ){
			UISprite[] spArray = gameObject.GetComponentsInChildren<UISprite>();
		
			foreach( UISprite s in spArray ){
				FixUISprite(s);
			}
		}else
		{
			UISprite s = gameObject.GetComponent<UISprite>();
			if( s != null ){
				FixUISprite(s);
			}
		}
	}
	
	void FixUISprite(UISprite s)
	{
		// check for tween color here
        // but save off it's color so can restore it, and thus our changes here undone once our problem is fixed in NGUI
		
		GoKitColorUISpriteTransitionComponent c = s.gameObject.GetComponent<GoKitColorUISpriteTransitionComponent>();
		
		bool was = false;
		
		Color color = s.color;
		
		if( c != null )
		{
			was = true;
			// Colour is read before MakePixelPerfect so it can be written back afterwards.
			color = c.GetStartingColor( s.color );
		}
		
		s.MakePixelPerfect();
		
		if( was ){
			s.color = color;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
