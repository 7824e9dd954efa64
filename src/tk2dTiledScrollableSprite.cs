/*
 * Builds one mesh that repeats a 2D Toolkit sprite as a grid of quads over a rectangle measured in
 * texels, where the first column and first row can be cut to a fraction of a tile so that changing
 * the fraction makes the pattern appear to scroll. Setters and base-class update hooks all lead to
 * Build, which sizes reused buffers from GetTiledSpriteGeomDesc, fills positions and UVs with
 * SetTiledSpriteGeom and triangles with SetTiledSpriteIndices, then colors and uploads the mesh
 * and refits collider and material. All three static methods compute the same tile counts and must
 * stay in step.
 */
using UnityEngine;

/// <summary>
/// Sprite implementation for infinitely tiling sprites that "scroll" from left to right.
/// These sprites start at a certain pointc(x,y) than tile infinitely right (no depth tiling yet)...
///     Good for: space backgrounds, nebula, etc.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("2D Toolkit/Sprite/tk2dTiledScrollableSprite")]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class tk2dTiledScrollableSprite : tk2dBaseSprite {
	/// <summary>
	/// Working buffers kept between builds; Build reallocates the vertex-sized and index-sized
	/// arrays only when their counts change.
	/// </summary>
	Mesh mesh;
	Vector2[] meshUvs;
	Vector3[] meshVertices;
	Color32[] meshColors;
	Vector3[] meshNormals;
	Vector4[] meshTangents;
	int[] meshIndices;

	[SerializeField] Anchor _anchor = Anchor.LowerLeft;
	/// <summary>
	/// Size of the tiled area in texels of the sprite; multiplied by texelSize and scale it gives
	/// the local width and height.
	/// </summary>
	[SerializeField] Vector2 _dimensions = new Vector2(50, 50);
	[SerializeField] protected bool _createBoxCollider = false;

	//how much of the from the x and y coords of the tilable sprite you want scrolled (0=completely clipped, 1=completely drawn)
	[Range(0,1)] [SerializeField] protected float _xPrefixDelta = 0.5f;
	/// <summary>
	/// A value of exactly 1 leaves the first column or row uncut; any other value makes the tile
	/// counters add one extra, partial tile.
	/// </summary>
	[Range(0,1)] [SerializeField] protected float _yPrefixDelta = 0.5f;

	/// <summary>
	/// Local bounds written by the last SetTiledSpriteGeom call and read by UpdateCollider, so they
	/// are current only after a Build.
	/// </summary>
	Vector3 boundsCenter = Vector3.zero;
	Vector3 boundsExtents = Vector3.zero;

	public Vector2 dimensions {
		get { return _dimensions; }
		set 
		{ 
			// Rebuilds only on a real change; UpdateVertices runs a full Build, which itself
			// already refits the collider.
			if (value != _dimensions)
			{
				_dimensions = value;
				UpdateVertices();
				UpdateCollider();
			}
		}
	}
	
	public Anchor anchor {
		get { return _anchor; }
		set 
		{ 
			if (value != _anchor)
			{
				_anchor = value;
				UpdateVertices();
				UpdateCollider();
			}
		}
	}

	public bool CreateBoxCollider
	{
		get { return _createBoxCollider; }
		set {
			if (_createBoxCollider != value)
			{
				_createBoxCollider = value;
				UpdateCollider();
			}
		}
	}	
	
	public float XPrefixDelta{
		get { return _xPrefixDelta; }
		set { 
			// Any change rebuilds the whole mesh, since the cut fraction can change the number of
			// tiles.
			if(_xPrefixDelta != value){
				_xPrefixDelta = value;
				Build();
			}
		}
	}
	
	public float YPrefixDelta{
		get { return _yPrefixDelta; }
		set { 
			if(_yPrefixDelta != value){
				_yPrefixDelta = value;
				Build();
			}
		}
	}
	
	/// <summary>
	/// Sets both fractions with a single rebuild instead of the two that setting each property
	/// would cause.
	/// </summary>
	public void SetXYPrefixDeltas(float x, float y){
		if(_xPrefixDelta != x || _yPrefixDelta != y){
			_xPrefixDelta = x;
			_yPrefixDelta = y;
			Build();
		}
	}
	
	void Awake() {
		base.Awake();
		
		// force new mesh
		mesh = new Mesh();
		// DontSave keeps this code-built mesh out of saved scenes, which matters because the
		// component also runs in edit mode.
		mesh.hideFlags = HideFlags.DontSave;
		GetComponent<MeshFilter>().mesh = mesh;
		
		if (Collection)
		{
			// An out-of-range sprite index is reset to 0 before Build, which reads CurrentSprite
			// through it.
			if (_spriteId < 0 || _spriteId >= Collection.Count)
				_spriteId = 0;
			
			// force build here to ensure mesh is fully set up
			Build();
			
			if (boxCollider == null)  boxCollider = GetComponent<BoxCollider>();
			if (boxCollider2D == null)  boxCollider2D = GetComponent<BoxCollider2D>();
		}
	}
	
	protected void OnDestroy() {
		// A Mesh created in code is not released along with its component, so it is destroyed
		// here.
		if (mesh) {
			Destroy(mesh);
		}
	}
	
	protected void SetColors(Color32[] dest) {
		int numVertices, numIndices;
		// Uses the same tile descriptor as Build, so dest must already be sized by Build for the
		// current fractions and dimensions; every vertex gets _color, honouring the collection's
		// premultiplied alpha.
		GetTiledSpriteGeomDesc(XPrefixDelta, YPrefixDelta, out numVertices, out numIndices, CurrentSprite, dimensions);
		tk2dSpriteGeomGen.SetSpriteColors(dest, 0, numVertices, _color, collectionInst.premultipliedAlpha);
	}
	
	public override void Build() {
		var sprite = CurrentSprite;
		
		// depends on size of geometry, this should be fine though (no resize necessary)
		// we don't support tiling geometry that is dynamic
		int numVertices, numIndices;
		// Example: 50 texels wide at texelSize 0.01 with a 0.2-unit tile and cut fraction 0.5
		// gives 3 columns; with the same rows that is 9 quads, 36 vertices and 54 indices.
		GetTiledSpriteGeomDesc(XPrefixDelta, YPrefixDelta, out numVertices, out numIndices, sprite, dimensions);

		if (meshUvs == null || meshUvs.Length != numVertices) {
			meshUvs = new Vector2[numVertices];
			meshVertices = new Vector3[numVertices];
			meshColors = new Color32[numVertices];
		}

		if (meshIndices == null || meshIndices.Length != numIndices) {
			meshIndices = new int[numIndices];
		}

		// Normals and tangents default to empty arrays, so the mesh carries none unless the sprite
		// defines them.
		meshNormals = new Vector3[0];
		meshTangents = new Vector4[0];

		if (sprite.normals != null && sprite.normals.Length > 0) {
			meshNormals = new Vector3[numVertices];
		}
		if (sprite.tangents != null && sprite.tangents.Length > 0) {
			meshTangents = new Vector4[numVertices];
		}

		// Depth of the bounds follows an existing box collider; without one they are centred at z
		// 0 with half-depth 0.5.
		float zOffset = boxCollider != null ? boxCollider.center.z : 0.0f;
		float zMag = boxCollider != null ? boxCollider.size.z * 0.5f : 0.5f;
		
		SetTiledSpriteGeom(XPrefixDelta, YPrefixDelta, meshVertices, meshUvs, 0, out boundsCenter, out boundsExtents, sprite, _scale, dimensions, anchor, zOffset, zMag);

		SetTiledSpriteIndices(XPrefixDelta, YPrefixDelta, meshIndices, 0, 0, sprite, dimensions);
		if (meshNormals.Length > 0 || meshTangents.Length > 0) {
			// p0 and p1 are the sprite's two corner positions stretched to the full tiled size,
			// given as the span across which vertex normals are generated.
			Vector3 p0 = new Vector3(sprite.positions[0].x * dimensions.x * sprite.texelSize.x * scale.x, sprite.positions[0].y * dimensions.y * sprite.texelSize.y * scale.y);
			Vector3 p1 = new Vector3(sprite.positions[3].x * dimensions.x * sprite.texelSize.x * scale.x, sprite.positions[3].y * dimensions.y * sprite.texelSize.y * scale.y);
			
			// normals are generated at this point
			tk2dSpriteGeomGen.SetSpriteVertexNormals(meshVertices, p0, p1, sprite.normals, sprite.tangents, meshNormals, meshTangents);
		}
		
		SetColors(meshColors);
		
		// need a new mesh
		if (mesh == null) {
			mesh = new Mesh();
			mesh.hideFlags = HideFlags.DontSave;
		}
		else {
			// Clearing first lets a vertex array of a different length be assigned without the old
			// triangles pointing past it; vertices are likewise set before triangles.
			mesh.Clear();
		}
		
		mesh.vertices = meshVertices;
		mesh.colors32 = meshColors;
		mesh.uv = meshUvs;
		mesh.normals = meshNormals;
		mesh.tangents = meshTangents;
		mesh.triangles = meshIndices;

		mesh.RecalculateBounds();
		
		mesh.bounds = AdjustedMeshBounds(mesh.bounds, renderLayer);
		
		GetComponent<MeshFilter>().mesh = mesh;
		
		// UpdateCollider must follow SetTiledSpriteGeom because it reads the bounds that call just
		// wrote.
		UpdateCollider();
		UpdateMaterial();
	}

	protected override void UpdateGeometry() {
		UpdateGeometryImpl();
	}
	
	protected override void UpdateColors() {
		UpdateColorsImpl();
	}

	/// <summary>
	/// Any geometry change rebuilds the whole mesh, since tile counts and buffer sizes may change
	/// with it.
	/// </summary>
	protected override void UpdateVertices() {
		UpdateGeometryImpl();
	}	
	
	protected void UpdateColorsImpl() {
		// With buffers already built only colors are recomputed and uploaded; before the first
		// build this falls back to Build.
		if (meshColors != null && meshColors.Length > 0) {
			SetColors(meshColors);
			mesh.colors32 = meshColors;
		}
		else {
			Build();
		}
	}

	protected void UpdateGeometryImpl() {
		Build();
	}

	protected override void UpdateCollider() {
		if (CreateBoxCollider)
		{
			// Runs only when CreateBoxCollider is set; the sprite's physics engine selects the 3D
			// or 2D collider, sized to twice the extents, so a 0.5 by 0.5 area gives extents 0.25
			// and size 0.5.
			if (CurrentSprite.physicsEngine == tk2dSpriteDefinition.PhysicsEngine.Physics3D) 
			{
				if (boxCollider != null) {
					boxCollider.size = 2.0f * boundsExtents;
					boxCollider.center = boundsCenter;
				}
			}
			else if (CurrentSprite.physicsEngine == tk2dSpriteDefinition.PhysicsEngine.Physics2D)
			{
				if (boxCollider2D != null) {
					boxCollider2D.size = 2.0f * boundsExtents;
					boxCollider2D.center = boundsCenter;
				}
			}
		}
	}

	protected override void CreateCollider() {
		UpdateCollider();
	}

	protected override void UpdateMaterial() {
		// The material is reassigned only when it differs from the sprite definition's instance,
		// so rebuilds that keep the sprite leave the renderer alone.
		if (renderer.sharedMaterial != collectionInst.spriteDefinitions[spriteId].materialInst) {
			renderer.material = collectionInst.spriteDefinitions[spriteId].materialInst;
		}
	}

	protected override int GetCurrentVertexCount() {
		return 16;
	}

	public override void ReshapeBounds(Vector3 dMin, Vector3 dMax) {
		const float thresholdDimensions = 0.1f; // number of pixels in original image
		tk2dSpriteDefinition def = CurrentSprite;
		// dim is the tiled area in local units before scale; initialSize is the same area after
		// scale.
		Vector2 dim = new Vector2(_dimensions.x * def.texelSize.x, _dimensions.y * def.texelSize.y);
		Vector3 initialSize = new Vector3(dim.x * _scale.x,  dim.y * _scale.y, 0);
		
		Vector3 initialPos = Vector3.zero;
		switch (_anchor) {
		case Anchor.LowerLeft: initialPos.Set(0,0,0); break;
		case Anchor.LowerCenter: initialPos.Set(0.5f,0,0); break;
		case Anchor.LowerRight: initialPos.Set(1,0,0); break;
		case Anchor.MiddleLeft: initialPos.Set(0,0.5f,0); break;
		case Anchor.MiddleCenter: initialPos.Set(0.5f,0.5f,0); break;
		case Anchor.MiddleRight:  initialPos.Set(1,0.5f,0); break;
		case Anchor.UpperLeft:  initialPos.Set(0,1,0); break;
		case Anchor.UpperCenter: initialPos.Set(0.5f,1,0); break;
		case Anchor.UpperRight:  initialPos.Set(1,1,0); break;
		}
		
		// initialPos becomes the offset from the pivot to the lower-left corner: the anchor's
		// fraction of the size, negated.
		initialPos = Vector3.Scale(initialPos, initialSize) * -1.0f;
		
		// total size
		Vector3 finalSize = initialSize + dMax - dMin;
		
		// unit space scale
		finalSize.x /= dim.x;
		// finalSize is now the new size in multiples of dim, still including scale.
		finalSize.y /= dim.y;
		
		//rounds sprite so it doesn't disappear when size is fractional
		if (Mathf.Abs(dim.x * finalSize.x) < def.texelSize.x * thresholdDimensions && Mathf.Abs(finalSize.x) < Mathf.Abs(_scale.x)) 
		{
			// Below a tenth of a texel and shrinking, the resize on that axis is dropped:
			// finalSize becomes the current scale so the ratio below is 1, and dMin no longer
			// moves the pivot.
			dMin.x = 0.0f;
			finalSize.x = _scale.x;
		}
		
		if (Mathf.Abs(dim.y * finalSize.y) < def.texelSize.y * thresholdDimensions && Mathf.Abs(finalSize.y) < Mathf.Abs(_scale.y)) 
		{
			dMin.y = 0.0f;
			finalSize.y = _scale.y;
		}
		
		// offcenter position
		Vector2 unitspaceScale = (Vector2)(new Vector3( Mathf.Approximately(_scale.x, 0f) ? 0f : finalSize.x / _scale.x, 
			Mathf.Approximately(_scale.y, 0f) ? 0f : finalSize.y / _scale.y));
			
		// Moving the pivot keeps the anchored corner at dMin. Example: MiddleCenter, width 0.5 at
		// scale 1, right edge grown by 0.1 gives ratio 1.2, initialPos.x -0.25, newPt.x -0.3 and
		// offcenter.x 0.05, so the left edge stays put.
		Vector3 newPt = new Vector3(initialPos.x * unitspaceScale.x,  initialPos.y * unitspaceScale.y);
		Vector3 offcenter = dMin + initialPos - newPt;
		offcenter.z = 0; // for 3d tweening
		transform.position = transform.TransformPoint(offcenter);
		
		// Going through the property triggers the rebuild and collider refit; a ratio of 1.2 turns
		// 50 texels into 60.
		dimensions = new Vector2(_dimensions.x * unitspaceScale.x, _dimensions.y * unitspaceScale.y);
	}

	public static void GetTiledSpriteGeomDesc(float xClipDelta, float yClipDelta, out int numVertices, out int numIndices, tk2dSpriteDefinition spriteDef, Vector2 dimensions) {
		// untrimmedBoundsData[1] is used as one tile's size in local units, and dimensions times
		// texelSize is the area in the same units.
		int totalWidth = Mathf.CeilToInt(dimensions.x * spriteDef.texelSize.x/spriteDef.untrimmedBoundsData[1].x);
		int totalHeight = Mathf.CeilToInt(dimensions.y * spriteDef.texelSize.y/spriteDef.untrimmedBoundsData[1].y);
		
		//if we are clipping the sprite by some constraint, we have to add 1 more for the last clipped bit
		if(xClipDelta != 1f){
			// With a cut, the first column covers only xClipDelta of a tile, here in texels; the
			// rest is counted in whole tiles and the cut column added back. Example: 50 texels,
			// texelSize 0.01, tile 0.2, cut 0.5 gives prefix 10, remainder 40, two columns plus
			// one.
			float prefixDimension = spriteDef.untrimmedBoundsData[1].x / spriteDef.texelSize.x * xClipDelta;
			float suffixedDimension = dimensions.x - prefixDimension;
			
			totalWidth = Mathf.CeilToInt(suffixedDimension * spriteDef.texelSize.x/spriteDef.untrimmedBoundsData[1].x) + 1;
		}
		
		if(yClipDelta != 1f){
			float prefixDimension = spriteDef.untrimmedBoundsData[1].y / spriteDef.texelSize.y * yClipDelta;
			float suffixedDimension = dimensions.y - prefixDimension;
			
			totalHeight = (int)Mathf.Ceil(suffixedDimension * spriteDef.texelSize.y/spriteDef.untrimmedBoundsData[1].y) + 1;
		}
		
		// Each tile is one quad: four vertices and two triangles of three indices.
		numVertices = totalWidth * totalHeight * 4; // vertices = 4 * totalWidth * totalHeight
		numIndices = totalWidth * totalHeight * 6; // quads = rect
	}

	/// <summary>
	/// Writes four positions and four UVs per tile from offset onward, row by row, and returns the
	/// local bounds of the whole area; pos and uv must hold offset plus the count from
	/// GetTiledSpriteGeomDesc.
	/// </summary>
	public static void SetTiledSpriteGeom(float xClipDelta, float yClipDelta, Vector3[] pos, Vector2[] uv, int offset, 
			out Vector3 boundsCenter, out Vector3 boundsExtents, 
			tk2dSpriteDefinition spriteDef, Vector3 scale,
			Vector2 dimensions,
			Anchor anchor, float colliderOffsetZ, float colliderExtentZ) {

		boundsCenter = Vector3.zero;
		boundsExtents = Vector3.zero;

		// Width and height refer to sprite tiles
		int totalWidth = Mathf.CeilToInt(dimensions.x * spriteDef.texelSize.x/spriteDef.untrimmedBoundsData[1].x);
		int totalHeight = Mathf.CeilToInt(dimensions.y * spriteDef.texelSize.y/spriteDef.untrimmedBoundsData[1].y);
		
		if(xClipDelta != 1f){
			float prefixDimension = spriteDef.untrimmedBoundsData[1].x / spriteDef.texelSize.x * xClipDelta;
			float suffixedDimension = dimensions.x - prefixDimension;
			
			totalWidth = (int)Mathf.Ceil(suffixedDimension * spriteDef.texelSize.x/spriteDef.untrimmedBoundsData[1].x) + 1;
		}
		
		if(yClipDelta != 1f){
			float prefixDimension = spriteDef.untrimmedBoundsData[1].y / spriteDef.texelSize.y * yClipDelta;
			float suffixedDimension = dimensions.y - prefixDimension;
			
			totalHeight = (int)Mathf.Ceil(suffixedDimension * spriteDef.texelSize.y/spriteDef.untrimmedBoundsData[1].y) + 1;
		}
		
		// the world size we're making
		Vector2 totalSize = new Vector2(dimensions.x * spriteDef.texelSize.x * scale.x, dimensions.y * spriteDef.texelSize.y * scale.y);
		
		//threshold below which sprites aren't drawn
		Vector2 spriteVisibilityThreshold = Vector2.Scale(spriteDef.texelSize, scale) * 0.1f;
		
		// topleft is the grid's starting corner relative to the pivot: 0 for left and lower
		// anchors, minus half the size for center and middle, minus the full size for right and
		// upper.
		Vector3 topleft = Vector3.zero;
		
		switch (anchor) {
		case Anchor.LowerLeft:
		case Anchor.MiddleLeft:
		case Anchor.UpperLeft:
		default:
			break;
		case Anchor.LowerCenter:
		case Anchor.MiddleCenter:
		case Anchor.UpperCenter:
			topleft.x = -(totalSize.x / 2.0f);
			break;
		case Anchor.LowerRight:
		case Anchor.MiddleRight:
		case Anchor.UpperRight:
			topleft.x = -totalSize.x;
			break;
		}

		switch (anchor) {
		case Anchor.LowerLeft:
		case Anchor.LowerCenter:
		case Anchor.LowerRight:
		default:
			break;
		case Anchor.MiddleLeft:
		case Anchor.MiddleCenter:
		case Anchor.MiddleRight:
			topleft.y = -(totalSize.y / 2.0f);
			break;
		case Anchor.UpperLeft:
		case Anchor.UpperCenter:
		case Anchor.UpperRight:
			topleft.y = -totalSize.y;
			break;
		}
		
		// save for later
		Vector3 dimOffset = topleft;
		
		// this offset is for when x or y is scrolled
		topleft -= Vector3.Scale(spriteDef.positions[0],scale);
		
		// Setup bounds
		boundsCenter.Set(totalSize.x * 0.5f + dimOffset.x, totalSize.y * 0.5f + dimOffset.y, colliderOffsetZ);
		// Bounds span exactly totalSize from the anchor-shifted corner, ignoring the partial first
		// tile, with depth taken from the collider values.
		boundsExtents.Set(totalSize.x * 0.5f, totalSize.y * 0.5f, colliderExtentZ);
		
		int vertexCount = 0;
		
		// Iterate through each scrollable sprite
		Vector3 spritePos = Vector3.Scale(spriteDef.untrimmedBoundsData[1],scale);
		
		// runningSpritePos is where the next tile starts from the grid corner; positions[0] was
		// subtracted from topleft so each tile's first vertex lands exactly there.
		Vector3 runningSpritePos = Vector3.zero; // track where we're at in the path
		Vector3 spriteOffset = runningSpritePos; //offset for subsequent iterations, used with xdelta and ydelta prefix clipping
	
		// Rows are outer and columns inner; x resets to spriteOffset.x, which stays zero, at the
		// start of each row.
		for (int yt = 0; yt < totalHeight; ++yt) {
			
			runningSpritePos.x = spriteOffset.x; //reset x for new column
			
			for(int xt = 0; xt < totalWidth; ++xt){
				// clip delta settings (for scrolling meshes)
				float xClip = 1.0f;
				float yClip = 1.0f;
				
				// Only the first column and first row take the cut fraction, so the pattern shifts
				// by that fraction of a tile.
				if(xt == 0 && xClipDelta != 1f){
					xClip = xClipDelta;
				}
				if(yt == 0 && yClipDelta != 1f){
					yClip = yClipDelta;
				}
				
				//display cutoff settings
				if(Mathf.Abs(runningSpritePos.x + spritePos.x) > Mathf.Abs(totalSize.x) + spriteVisibilityThreshold.x)
				{
					// A tile whose far edge passes the area by more than a tenth of a texel is cut
					// to the part that fits. Example: area 0.45, tile 0.2, a tile starting at 0.3
					// overshoots by 0.05, so xClip is 0.75.
					float absPosX = Mathf.Abs(runningSpritePos.x + spritePos.x);
					float diff = absPosX - Mathf.Abs(totalSize.x);
					xClip = (spritePos.x - diff)/spritePos.x;
				}
				
				if(Mathf.Abs(runningSpritePos.y + spritePos.y) > Mathf.Abs(totalSize.y) + spriteVisibilityThreshold.y)
				{
					float absPosY = Mathf.Abs(runningSpritePos.y + spritePos.y);
					float diff = absPosY - Mathf.Abs(totalSize.y);
					yClip = (spritePos.y - diff)/spritePos.y;
				}
				
				Vector3 adjustedTopLeft = runningSpritePos + topleft;
				
				// A cut tile's quad runs from the sprite's start corner to the xClip and yClip
				// fractions of its size.
				if(xClip != 1f || yClip != 1f){
					Vector2 localUV_topleft = Vector2.zero;
					Vector2 localUV_botright = new Vector2(xClip,yClip);
					
					Vector3 localPos_topleft = new Vector3(Mathf.Lerp(spriteDef.positions[0].x, spriteDef.positions[3].x, localUV_topleft.x) * scale.x,
							                           Mathf.Lerp(spriteDef.positions[0].y, spriteDef.positions[3].y, localUV_topleft.y) * scale.y,
							                           spriteDef.positions[0].z * scale.z);  
					Vector3 localPos_botright = new Vector3(Mathf.Lerp(spriteDef.positions[0].x, spriteDef.positions[3].x, localUV_botright.x) * scale.x,
							                           Mathf.Lerp(spriteDef.positions[0].y, spriteDef.positions[3].y, localUV_botright.y) * scale.y,
							                           spriteDef.positions[0].z * scale.z);
					
					// In the first column or row UVs take the far part of the texture, from 1
					// minus the fraction to 1, so the cut tile shows the image's end and joins the
					// next full tile; elsewhere the near part is shown.
					if(xt == 0){
						localUV_topleft.x = 1 - xClip;
						localUV_botright.x = 1;
					}
					if(yt == 0){
						localUV_topleft.y = 1 - yClip;
						localUV_botright.y = 1;
					}
					
					// Corners go into slots 0 to 3 as start corner, far x, far y, and far corner.
					pos[offset + vertexCount + 0] = adjustedTopLeft + new Vector3(localPos_topleft.x,localPos_topleft.y, localPos_topleft.z);
					pos[offset + vertexCount + 1] = adjustedTopLeft + new Vector3(localPos_botright.x,localPos_topleft.y, localPos_topleft.z) ;
					pos[offset + vertexCount + 2] = adjustedTopLeft + new Vector3(localPos_topleft.x,localPos_botright.y, localPos_topleft.z);
					pos[offset + vertexCount + 3] = adjustedTopLeft + new Vector3(localPos_botright.x,localPos_botright.y, localPos_topleft.z);
						
					// In the Tk2d and TPackerCW flip modes u is interpolated by the quad's y
					// fraction and v by its x fraction, and slots 1 and 2 receive the swapped
					// corners.
					if (spriteDef.flipped == tk2dSpriteDefinition.FlipMode.Tk2d) {
						Vector2 localUVasFlip_topleft = new Vector2(Mathf.Lerp(spriteDef.uvs[0].x, spriteDef.uvs[3].x, localUV_topleft.y),
																	Mathf.Lerp(spriteDef.uvs[0].y, spriteDef.uvs[3].y, localUV_topleft.x));  
						Vector2 localUVasFlip_bottomright = new Vector2(Mathf.Lerp(spriteDef.uvs[0].x, spriteDef.uvs[3].x, localUV_botright.y),
																		Mathf.Lerp(spriteDef.uvs[0].y, spriteDef.uvs[3].y, localUV_botright.x));
																		
						uv[offset + vertexCount + 0] = new Vector2(localUVasFlip_topleft.x, localUVasFlip_topleft.y);
						uv[offset + vertexCount + 1] = new Vector2(localUVasFlip_topleft.x, localUVasFlip_bottomright.y);
						uv[offset + vertexCount + 2] = new Vector2(localUVasFlip_bottomright.x, localUVasFlip_topleft.y);
						uv[offset + vertexCount + 3] = new Vector2(localUVasFlip_bottomright.x, localUVasFlip_bottomright.y);
					}
					else if (spriteDef.flipped == tk2dSpriteDefinition.FlipMode.TPackerCW) {
						Vector2 localUVasFlip_topleft = new Vector2(Mathf.Lerp(spriteDef.uvs[0].x, spriteDef.uvs[3].x, localUV_topleft.y),
																	Mathf.Lerp(spriteDef.uvs[0].y, spriteDef.uvs[3].y, localUV_topleft.x));  
						Vector2 localUVasFlip_bottomright = new Vector2(Mathf.Lerp(spriteDef.uvs[0].x, spriteDef.uvs[3].x, localUV_botright.y),
																		Mathf.Lerp(spriteDef.uvs[0].y, spriteDef.uvs[3].y, localUV_botright.x));
						
						uv[offset + vertexCount + 0] = new Vector2(localUVasFlip_topleft.x, localUVasFlip_topleft.y);
						uv[offset + vertexCount + 2] = new Vector2(localUVasFlip_bottomright.x, localUVasFlip_topleft.y);
						uv[offset + vertexCount + 1] = new Vector2(localUVasFlip_topleft.x, localUVasFlip_bottomright.y);
						uv[offset + vertexCount + 3] = new Vector2(localUVasFlip_bottomright.x, localUVasFlip_bottomright.y);
					}
					else {
						Vector2 localUVasFlip_topleft = new Vector2(Mathf.Lerp(spriteDef.uvs[0].x, spriteDef.uvs[3].x, localUV_topleft.x),
																	Mathf.Lerp(spriteDef.uvs[0].y, spriteDef.uvs[3].y, localUV_topleft.y));  
						Vector2 localUVasFlip_bottomright = new Vector2(Mathf.Lerp(spriteDef.uvs[0].x, spriteDef.uvs[3].x, localUV_botright.x),
																		Mathf.Lerp(spriteDef.uvs[0].y, spriteDef.uvs[3].y, localUV_botright.y));
						
						uv[offset + vertexCount + 0] = new Vector2(localUVasFlip_topleft.x, localUVasFlip_topleft.y);
						uv[offset + vertexCount + 1] = new Vector2(localUVasFlip_bottomright.x, localUVasFlip_topleft.y);
						uv[offset + vertexCount + 2] = new Vector2(localUVasFlip_topleft.x, localUVasFlip_bottomright.y);
						uv[offset + vertexCount + 3] = new Vector2(localUVasFlip_bottomright.x, localUVasFlip_bottomright.y);
					}
				}
				else
				{
					// Uncut tiles copy the sprite's own four corners and UVs unchanged.
					pos[offset + vertexCount + 0] = adjustedTopLeft + Vector3.Scale(spriteDef.positions[0],scale);
					pos[offset + vertexCount + 1] = adjustedTopLeft + Vector3.Scale(spriteDef.positions[1],scale);
					pos[offset + vertexCount + 2] = adjustedTopLeft + Vector3.Scale(spriteDef.positions[2],scale);
					pos[offset + vertexCount + 3] = adjustedTopLeft + Vector3.Scale(spriteDef.positions[3],scale);
					
					uv[offset + vertexCount + 0] = spriteDef.uvs[0];
					uv[offset + vertexCount + 1] = spriteDef.uvs[1];
					uv[offset + vertexCount + 2] = spriteDef.uvs[2];
					uv[offset + vertexCount + 3] = spriteDef.uvs[3];
				}
				
				vertexCount += 4;
					
				// The first column advances only its cut fraction of a tile, matching its shorter
				// quad; rows advance the same way below.
				if(xt == 0){
					runningSpritePos.x += spritePos.x * xClipDelta;
				}else{
					runningSpritePos.x += spritePos.x;
				}
			}
			
			if(yt == 0){
				runningSpritePos.y += spritePos.y * yClipDelta;
			}else{
				runningSpritePos.y += spritePos.y;
			}
		}
	}

	/// <summary>
	/// Fills indices for every tile from offset onward, adding vStart so the block can follow other
	/// vertices in a shared buffer.
	/// </summary>
	public static void SetTiledSpriteIndices(float xClipDelta, float yClipDelta, int[] indices, int offset, int vStart, tk2dSpriteDefinition spriteDef, Vector2 dimensions) {
		
		int numVertices, numIndices;
		GetTiledSpriteGeomDesc(xClipDelta, yClipDelta, out numVertices, out numIndices, spriteDef, dimensions);
		
		int index = 0;
		// Each quad reuses the sprite's six indices shifted by 4 per quad, so the third quad adds
		// 8, matching the four vertices per tile written by SetTiledSpriteGeom.
		for (int i = 0; i < numIndices; i += 6) {
			indices[offset + i + 0] = vStart + spriteDef.indices[0] + (index);
			indices[offset + i + 1] = vStart + spriteDef.indices[1] + (index);
			indices[offset + i + 2] = vStart + spriteDef.indices[2] + (index);
			indices[offset + i + 3] = vStart + spriteDef.indices[3] + (index);
			indices[offset + i + 4] = vStart + spriteDef.indices[4] + (index);
			indices[offset + i + 5] = vStart + spriteDef.indices[5] + (index);
			index += 4;
		}
	}
}
