// Stand-in for 2D Toolkit's text mesh: holds text and colour; nothing draws.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] string _text = "";
	[SerializeField] Color _color = Color.white;

	public string text { get { return _text; } set { _text = value ?? ""; } }
	// Tweened by name ("color") by GoKit colour tweens.
	public Color color { get { return _color; } set { _color = value; } }

	// Would rebuild the mesh from text and colour; nothing draws here.
	public void Commit() { }
}
