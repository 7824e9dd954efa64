// Stand-in for the Unity engine's renderers and Material: value holders, nothing is drawn.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Vector2 mainTextureScale = new Vector2(1f, 1f);
		public Vector2 mainTextureOffset;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
		/// <summary>
		/// Does nothing and always returns true here, unlike Unity, which activates the shader pass
		/// for drawing.
		/// </summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[0];
		// Renderers whose materials are already their own copies (not copied by Instantiate, as in Unity).
		static readonly ConditionalWeakTable<Renderer, object> own = new ConditionalWeakTable<Renderer, object>();

		public Material sharedMaterial
		{
			get { return mats.Length > 0 ? mats[0] : null; }
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; own.Remove(this); }
		}

		// First access copies the shared materials into this renderer's own instances.
		public Material material { get { Own(); return sharedMaterial; } set { sharedMaterial = value; own.AddOrUpdate(this, this); } }

		public Material[] materials { get { Own(); return (Material[])mats.Clone(); } set { mats = (Material[])value.Clone(); own.AddOrUpdate(this, this); } }

		void Own()
		{
			object o;
			if (own.TryGetValue(this, out o)) return;
			own.Add(this, this);
			// The copies keep the source name, unlike Unity, which adds " (Instance)" to each
			// copied material's name.
			for (int i = 0; i < mats.Length; i++) if (mats[i] != null) mats[i] = new Material(mats[i]);
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
		public float startWidth = 1f;
	}
}
