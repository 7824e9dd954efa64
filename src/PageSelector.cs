using UnityEngine;

public class PageSelector : MonoBehaviour
{
	public UICenterOnChild centerManager;
	public GameObject targetPage;
	
	UISprite _sprite;
	
	// Use this for initialization
	void Start ()
	{		
		_sprite = gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Full white on the centred page, fully transparent on the others, so only the current
		// page's indicator shows.
		if (centerManager.centeredObject == targetPage)
		{
			_sprite.color = Color.white;
		}
		else
		{
			_sprite.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
	}
}
