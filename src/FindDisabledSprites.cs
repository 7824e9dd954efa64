/*
 * Once, on Awake, logs the name of each UISprite whose game object is inactive in the hierarchy,
 * using Resources.FindObjectsOfTypeAll so that inactive objects are found too.
 */
using System.Collections.Generic;
using UnityEngine;

public class FindDisabledSprites : MonoBehaviour
{
	void Awake()
	{
		UISprite[] widgets = this.FindAll<UISprite>();
		foreach( UISprite widget in widgets )
		{
			if( !widget.gameObject.activeInHierarchy )
				Debug.Log( "disabled: " + widget.gameObject.name );
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private T[] FindAll<T>() where T : Component
	{
		List<T> data = new List<T>();

		T[] tmp = Resources.FindObjectsOfTypeAll( typeof( T ) ) as T[];
		foreach( T t in tmp ) data.Add( t );

		return data.ToArray();
	}
}
