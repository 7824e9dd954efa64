/*
 * Keeps a stack of UI screens in two lists kept in step. Screens are loaded as prefabs from
 * Resources, with HD variants tried first on iPad, and each new screen is placed one z step nearer
 * than the last. Adding a non-popup screen transitions the screens under it off. Removing the top
 * non-popup brings them back on. Delayed adds are tracked by ScreenScheduler objects, which Update
 * polls until they report done.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenManager : MonoBehaviour 
{
	public string startingScreenName;

	#region private vars

	List<GameObject> 	_gameObjects;
	List<GameScreen>	_screenObjects;
	List<ScreenScheduler> _delayOnAdd;
	
	/// <summary>
	/// The first screen sits at z 0, the next at -0.5, then -1.0; each removal steps back by 0.5.
	/// </summary>
	float		_currentZOrder 	= 0.0f;
	float		_zDirection		= -0.5f;

	IndependentTimeScale _timeScaler;
	#endregion
	
	void Start()
	{
	}
	
	private static ScreenManager _instance = null;	
	public static ScreenManager instance
	{
		get
		{
			if( _instance == null )
			{
				// The singleton is created on first access. OnDisable clears it, so the next
				// access builds a fresh manager.
				_instance = new GameObject( "SYVEVO Screen Manager" ).AddComponent<ScreenManager>();
				_instance.Initialize();
			}
			return _instance;
		}
	}
	
	void OnDisable()
	{
		_instance = null;
	}

	public float realTimeDelta
	{
		get
		{
			return _timeScaler.realTimeDelta;
		}
	}
	
	void Initialize()
	{
		_timeScaler = gameObject.AddComponent<IndependentTimeScale>();
		_gameObjects 	= new List<GameObject>();
		_screenObjects	= new List<GameScreen>();

		_delayOnAdd = new List<ScreenScheduler>();
	}

	void Update()
	{
		// Finished schedulers are collected first, because removing from _delayOnAdd while
		// enumerating it would break the foreach.
		List<ScreenScheduler> cache = new List<ScreenScheduler>();

		foreach( ScreenScheduler scheduler in _delayOnAdd )
		{
			if( scheduler.Update() )
			  cache.Add( scheduler );
		}

		foreach( ScreenScheduler cachedScheduler in cache )
		{
			_delayOnAdd.Remove( cachedScheduler );
		}
	}

	public GameObject AddScreen( string name, float delay )
	{
		GameObject instance = AddScreen( name );
		// The screen is added immediately either way; a scheduler is made only for a positive
		// delay and a successful load.
		if( delay > 0.0f && instance != null )
		{
			ScreenScheduler scheduler = new ScreenScheduler( instance, delay );
			_delayOnAdd.Add( scheduler );
		}
		return instance;
    }

    public GameObject AddScreen( string name )
	{
		GameObject gameObj = LoadScreenObject( name );
		AddScreen( gameObj );
		return gameObj;
	}
		
	public void AddScreen( GameObject gameObj )
	{
		// Unity's bool conversion skips both null and destroyed objects, so a failed load adds
		// nothing.
		if( (bool) gameObj )
		{
			Vector3 vectorCache = gameObj.transform.position;
			vectorCache.z = _currentZOrder;
			_currentZOrder += _zDirection;
			gameObj.transform.position = vectorCache;
			
			GameScreen newScreenState = gameObj.GetComponent<GameScreen>();
			
			_screenObjects.Add( newScreenState );
			_gameObjects.Add( gameObj );
			
			newScreenState.LoadContent();
			newScreenState.OnAdd();
			
			newScreenState.SetState(ScreenState.TransOn);

			if( newScreenState.isPopUp == false )
			{
				// The new screen is last in the list, so every earlier screen, popups included, is
				// transitioned off and marked covered.
				for( int i=0; i < _screenObjects.Count - 1; i++ )
				{
					GameScreen lastScreenState = _screenObjects[i];
					lastScreenState.SetState(ScreenState.TransOff);
					lastScreenState.isCovered = true;
				}
			}
			else
			{
				for( int i=0; i < _gameObjects.Count - 1; i++ )
				{
					if( (bool) _gameObjects[i].renderer )
					{
					
					}
				}
			}
		}
	}

	public void RemoveAllScreens( bool transitionTopScreen )
	{
		// A copy is iterated because RemoveScreen edits _screenObjects.
		List<GameScreen> cache = new List<GameScreen>( _screenObjects );
		
		if( transitionTopScreen )
		{
			cache[ cache.Count - 1 ].ExitScreen();
			cache.RemoveAt( cache.Count - 1 );
		}
		
		foreach( GameScreen screen in cache )
		{
			RemoveScreen( screen.gameObject, true );
		}
	}
	
	public void RemoveScreen( GameObject screen, bool transitionCoveredScreens )
	{
		GameScreen tempScreen = screen.GetComponent<GameScreen>();
		if( transitionCoveredScreens )
		{
			TransitionCoveredScreens( screen );
		}
		_gameObjects.Remove( screen );
		_screenObjects.Remove( tempScreen );
		Object.Destroy( screen );
		
		
		_currentZOrder -= _zDirection;
		// The clamp keeps extra removals from pushing the next screen behind z 0.
		if( _currentZOrder > 0.0f ) _currentZOrder = 0.0f;
		
		Resources.UnloadUnusedAssets();
	}
	
	public void RemoveAllScreensExcept( GameObject screen )
	{
		List<GameObject> removeCache = new List<GameObject>();

		foreach( GameObject gameObj in _gameObjects )
		{
			if( gameObj != screen )
			{
				GameScreen screenCache = gameObj.GetComponent<GameScreen>();
				_screenObjects.Remove( screenCache );
				
				removeCache.Add( gameObj );

				gameObj.SetActive( false );
				
				Debug.Log( "removing screen" );
			}
		}

		// _gameObjects is pruned in this second loop because the first loop is enumerating it.
		foreach( GameObject screenToRemove in removeCache )
		{
			DestroyImmediate( screenToRemove );
			_gameObjects.Remove( screenToRemove );
		}
		
		// Z resets to 0 even though the kept screen keeps its old z.
		_currentZOrder = 0.0f;
	}
	
	public void PopScreen()
	{
		if( _screenObjects.Count > 0 )
			_screenObjects[_screenObjects.Count - 1].ExitScreen();
	}
	
	public void TransitionCoveredScreens( GameObject screen )
	{
		GameScreen screenCache = screen.GetComponent<GameScreen>();
		
		if( screenCache.isPopUp == false )
		{
			int					index 					= _screenObjects.IndexOf(screenCache);
			bool				last					= true;
			
			// Restores lower screens only if no non-popup remains above this one. Example: stack
			// A, P1, B, P2 with P popups; removing B finds only P2 above it, then walks down
			// turning on P1 and A, stopping at A.
			for( int i=index+1; i < _screenObjects.Count; i++ )
			{
				GameScreen lastScreenState = _screenObjects[i];
				if( lastScreenState.isPopUp == false )
				{
					last = false;
					break;
				}
			}
			
			if( last )
			{
				for( int i=index-1; i >= 0; i-- )
				{
					GameScreen lastScreenState = _screenObjects[i];
					lastScreenState.gameObject.SetActive(true);
					lastScreenState.SetState(ScreenState.TransOn);
					lastScreenState.isCovered = false;
					if( lastScreenState.isPopUp == false ) break;
				}
			}
		}
	}

	public bool IsScreenOnTop( GameScreen s )
	{

		// Compares against the most recently added screen.
		if( _screenObjects[_screenObjects.Count - 1] == s ) return true;
		return false;
	}

	public GameObject LoadScreenObject( string screenName )
	{
		var go = default( GameObject );

		// On iPad "GameUI/-hd/<name>-hd" is tried first, falling back to "GameUI/<name>". The
		// prefab is cloned, or null is returned if neither path loads.
		if(DeviceInfo.IsOniPad)
		{
			go = LoadHDScreenObject( screenName );

			if(go != null)
			{
				return go;
			}
		}

		string path = "GameUI/" + screenName;
		
		go = Resources.Load(path) as GameObject;
		
		if( (bool) go )
		{
			return Instantiate(go) as GameObject;
		}

		return null;
	}

	private GameObject LoadHDScreenObject( string screenName )
	{
		string path = "GameUI/-hd/" + screenName + "-hd";

		GameObject go = Resources.Load(path) as GameObject;
		
		if( (bool) go )
		{
			return Instantiate(go) as GameObject;
		}

		return null;
	}
}
