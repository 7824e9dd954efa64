/*
 * Tints the attached UIWidget each frame between fullColor and dimmedColor by the 0–1 tweenedValue
 * of a DistanceTweener. A value of 0 gives fullColor and 1 gives dimmedColor.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class ColorByDistanceTweener : MonoBehaviour {


  [Tooltip("if tweener is left null, automatically uses the one on this game object. if still null looks up parent chain")]
  public DistanceTweener tweener;
  
  private UIWidget _target;

  public Color fullColor = Color.white;
  public Color dimmedColor = Color.grey;

	// Use this for initialization
	void Start () {
    if(tweener == null) {
      // If no DistanceTweener is found here or in any parent, Update has none to read.
      tweener = NGUITools.FindInParents<DistanceTweener>(gameObject);
    }
    _target = gameObject.GetComponent<UIWidget>();
	}
	
	// Update is called once per frame
	void Update () {
    float tweenedValue =tweener.tweenedValue;
    _target.color = Color.Lerp(fullColor, dimmedColor, tweenedValue);
		
	}
}
