/*
 * Shows a full-screen white sprite when FlashWhite is called and fades it out by a fixed alpha
 * step every frame. The sprite is hidden again once it is transparent.
 */
using UnityEngine;

public class CameraWhiteFlash : MonoBehaviour
{
	public tk2dSprite whiteSprite;

	private Color _color;

	private bool _active;

	public float alphaDecrease = 0.03f;

	private void Start()
	{
		this._color = this.whiteSprite.color;
		this._color.a = 0f;
		this.whiteSprite.gameObject.SetActive(false);
		this._active = false;
	}

	private void Update()
	{
		if (this._active)
		{
			// The fade is per frame, not per second: an alpha of 0.6 at 0.03 lasts 20 frames.
			this._color.a = this._color.a - this.alphaDecrease;
			this.whiteSprite.color = this._color;
			if (this._color.a <= 0f)
			{
				this._color.a = 0f;
				this._active = false;
				this.whiteSprite.gameObject.SetActive(false);
			}
		}
	}

	public void FlashWhite(float alpha)
	{
		if (!DeviceInfo.IsLowGraphics)
		{
			this.whiteSprite.gameObject.SetActive(true);
			// Alpha is added, not set, so flashes that overlap stack their brightness.
			this._color.a = this._color.a + alpha;
			this.whiteSprite.color = this._color;
			this._active = true;
		}
	}
}
