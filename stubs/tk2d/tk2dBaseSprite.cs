// Stand-in for 2D Toolkit's sprites (base, plain, sliced, animated): they hold colour, scale and sprite id; nothing draws.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor { LowerLeft, LowerCenter, LowerRight, MiddleLeft, MiddleCenter, MiddleRight, UpperLeft, UpperCenter, UpperRight }

	[SerializeField] protected tk2dSpriteCollectionData collection;
	[SerializeField] protected Color _color = Color.white;
	[SerializeField] protected Vector3 _scale = Vector3.one;
	[SerializeField] protected int _spriteId;
	public BoxCollider boxCollider;
	public BoxCollider2D boxCollider2D;
	public int renderLayer;

	public tk2dSpriteCollectionData Collection { get { return collection; } set { collection = value; } }
	public tk2dSpriteCollectionData collectionInst { get { return collection; } }
	public tk2dSpriteDefinition CurrentSprite { get { return collection ? collection.spriteDefinitions[_spriteId] : null; } }
	public int spriteId { get { return _spriteId; } }
	public Vector3 scale { get { return _scale; } }

	// Geometry is only rebuilt when there is a collection to build from.
	public Color color
	{
		get { return _color; }
		set { if (value != _color) { _color = value; if (collection) UpdateColors(); } }
	}

	protected void Awake() { }

	// Mesh bounds only matter for drawing, which the stand-in does not do.
	protected Bounds AdjustedMeshBounds(Bounds bounds, int layer) { return bounds; }

	public virtual void Build() { }
	public virtual void ReshapeBounds(Vector3 dMin, Vector3 dMax) { }
	protected virtual void CreateCollider() { }
	protected virtual int GetCurrentVertexCount() { return 4; }
	protected virtual void UpdateCollider() { }
	protected virtual void UpdateColors() { }
	protected virtual void UpdateGeometry() { }
	protected virtual void UpdateMaterial() { }
	protected virtual void UpdateVertices() { }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50, 50);
}

public class tk2dAnimatedSprite : tk2dSprite
{
	internal bool playing;
	internal int frame;

	public void Play() { playing = true; }
	public void StopAndResetFrame() { playing = false; frame = 0; }
}
