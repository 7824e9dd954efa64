using UnityEngine;

// Gives the NGUI sprite on its object a UIColor property that GoKit colour tweens can drive.
public class UISpriteColor : MonoBehaviour
{
	UISprite _sprite;

	public Color UIColor
	{
		get { return Sprite.color; }
		set { Sprite.color = value; }
	}

	UISprite Sprite { get { if (_sprite == null) _sprite = GetComponent<UISprite>(); return _sprite; } }
}
