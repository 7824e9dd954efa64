// Stand-in for NGUI's widgets, panel, root, atlas and font: they hold text, colours, alpha and sizes; nothing draws.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { mColor.a = value; } }
}

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	public UIFont font;

	public string text { get { return mText; } set { mText = value ?? ""; } }
}

public class UISprite : UIWidget
{
	// Would size the sprite to its atlas pixels; there is no atlas art here.
	public void MakePixelPerfect() { }
}

public class UIFilledSprite : UISprite
{
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	// Clip centre (x, y) and size (z, w) in the panel's local space.
	public Vector4 clipRange;
}

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle { None, Uncolored, Colored }

	public UIFont replacement;

	// Size in units of the font's line height: each character is half a line wide.
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbols)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		string[] lines = text.Split('\n');
		int widest = 0;
		foreach (string line in lines) widest = Mathf.Max(widest, line.Length);
		return new Vector2(widest * 0.5f, lines.Length);
	}
}
