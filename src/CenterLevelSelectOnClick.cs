using UnityEngine;

public class CenterLevelSelectOnClick : MonoBehaviour {

  public UICenterOnChild centerComponent;
  public Transform target;

  // Use this for initialization
  void Start () {
  }
  
  // Update is called once per frame
  void Update () {
  }

  /// <summary>
  /// Clicking this item scrolls the centering list to the target.
  /// </summary>
  void OnClick () {
    centerComponent.CenterTo(target);
  }
}
