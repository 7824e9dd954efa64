using UnityEngine;

public class MaterialScanlineEffect : MonoBehaviour {

	private float _scanLinePos = 0;
	public float scanLineSpeed = 0.001f;
	public float scanlineMaxSpeed = 5;
	public float startingTilingYSize = 40;
	public float tilingSize = 40;
	private GoTween _scanLineTween;
	private float _lastTime;
	private float _tilingSize = 1;
	public float TilingSize
	{
		get { return _tilingSize; }
		set { _tilingSize = value; }
	}
	
	//used for "OffsetSpeed" tween
	public float OffsetSpeed
	{
		get { return scanLineSpeed; }
		set { scanLineSpeed = value; }
	}
	private float currentTilingSize = 0;
	
	private GoTween _tileSizeIntroTween;
	
	private Material material;
		
	// Use this for initialization
	void Start () {
		material = gameObject.GetComponent<MeshRenderer>().material;
		
		// Start tweening the offset speed when the mesh starts visible animation
		FloatTweenProperty tweenProperty = new FloatTweenProperty("OffsetSpeed", scanlineMaxSpeed);
        var config = new GoTweenConfig();
        config.addTweenProperty(tweenProperty);
        config.setEaseType(GoEaseType.Linear);
        // Loops forever as a ping-pong, so the scroll speed swings between its starting value and
        // scanlineMaxSpeed every 0.5 seconds.
        config.setIterations(-1, GoLoopType.PingPong);
        _scanLineTween = new GoTween(this, 0.5f, config);
        _scanLineTween.autoRemoveOnComplete = false;
        Go.addTween(_scanLineTween);
            
		// The scale is set at once so the first frame already shows the starting tiling before the
		// BackOut tween eases it toward tilingSize.
		_tilingSize = startingTilingYSize;
		Vector2 scale = material.mainTextureScale;
		scale.y = _tilingSize;
		material.mainTextureScale = scale;
				
		tweenProperty = new FloatTweenProperty("TilingSize", tilingSize);
        config = new GoTweenConfig();
        config.setEaseType(GoEaseType.BackOut);
        config.addTweenProperty(tweenProperty);
        _tileSizeIntroTween = new GoTween(this, 1.5f, config);
        _tileSizeIntroTween.autoRemoveOnComplete = false;
        Go.addTween(_tileSizeIntroTween);
	}
	
	void OnDestroy()
	{
		if(_tileSizeIntroTween != null) Go.removeTween(_tileSizeIntroTween);
		if(_scanLineTween != null) Go.removeTween(_scanLineTween);
	}
	
	// Update is called once per frame
	void Update () {
        // BackOut overshoots, so clamping keeps the tiling between 0.1 and 50.
        currentTilingSize = Mathf.Clamp(TilingSize, 0.1f, 50);
		// The step is the current speed times the real seconds since the last frame, which makes
		// the scroll independent of time scale; on the first frame _lastTime is 0, so the step
		// includes all time since startup.
		_scanLinePos = scanLineSpeed * (Time.realtimeSinceStartup - _lastTime);
		_lastTime = Time.realtimeSinceStartup;
		
   		Vector2 offset = material.mainTextureOffset;
 		offset.y += _scanLinePos;
 		material.mainTextureOffset = offset;
       
        Vector2 tile = material.mainTextureScale;
        tile.y = currentTilingSize;
        material.mainTextureScale = tile;
	}
}
