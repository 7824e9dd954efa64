// Stand-in for 2D Toolkit's sprite definition and sprite collection: the geometry data of each sprite.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	public enum FlipMode { None, Tk2d, TPackerCW }
	public enum PhysicsEngine { Physics3D, Physics2D }

	// Corners in the order lower-left, lower-right, upper-left, upper-right.
	public Vector3[] positions = new Vector3[4];
	public Vector2[] uvs = new Vector2[4];
	public int[] indices = { 0, 3, 1, 2, 3, 0 };
	public Vector3[] normals = new Vector3[0];
	public Vector4[] tangents = new Vector4[0];
	// [0] centre, [1] size of the untrimmed sprite.
	public Vector3[] untrimmedBoundsData = new Vector3[2];
	public Vector2 texelSize = Vector2.one;
	public FlipMode flipped;
	public PhysicsEngine physicsEngine;
	public Material materialInst;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
	public bool premultipliedAlpha;

	public int Count { get { return spriteDefinitions.Length; } }
}
