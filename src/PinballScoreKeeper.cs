/*
 * Receives score messages and forwards each value to scoredata_addToScore. For SCORE_ADD it also
 * spawns a floating label showing the points at the given position. The static fields hold the
 * message names and point values other components use when broadcasting, and a static counter
 * tallies baddie kills. The counter is static but is reset in Start, so it restarts whenever a
 * keeper starts.
 */
using UnityEngine;

public class PinballScoreKeeper : MonoBehaviour
{
    public static string SCORE_ADD = "PinballScoreAdd";
    public static string SCORE_ADD_NO_POP = "PinballScoreAddNoPopOut";
    public static string MSG_KILLEDBADDIE = "CountBaddieKill";

    public static int pinBarrierValue = 200;
    public static int goalBaseValue = 200;
    public static int starBeamKilLValue = 500;
    public static int hitBallWithArrowValue = 50;
    public static int wallBallBonusValue = 1000;
    public static int perfectBonusValue = 1000;
    public static int painChainBonusValue = 500;
    public static int steamRollerBonusValue = 1000;

    static int _baddiesKilled = 0;
    public static int BaddiesKilled { get { return _baddiesKilled; } }

    public GameObject pointPopOutPrefab;

    // Use this for initialization
    void Start()
    {
        _baddiesKilled = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        Messenger<int, Vector3>.AddListener(SCORE_ADD, OnScoreAdd);
        Messenger<int>.AddListener(SCORE_ADD_NO_POP, OnScoreAddNoPopOut);
        Messenger.AddListener(MSG_KILLEDBADDIE, OnBaddieKill);
    }
    void OnDisable()
    {
        Messenger.RemoveListener(MSG_KILLEDBADDIE, OnBaddieKill);
        Messenger<int>.RemoveListener(SCORE_ADD_NO_POP, OnScoreAddNoPopOut);
        Messenger<int, Vector3>.RemoveListener(SCORE_ADD, OnScoreAdd);
    }

    void OnScoreAddNoPopOut(int value)
    {
        Messenger<int>.Invoke("scoredata_addToScore", value);
    }
    void OnScoreAdd(int value, Vector3 position)
    {
        Messenger<int>.Invoke("scoredata_addToScore", value);
        CreatePopOut(position, value);
    }

    void OnBaddieKill()
    {
        _baddiesKilled++;
    }

    void CreatePopOut(Vector3 pos, int value)
    {
        // Move this closer to the camera's screen plane;
        pos.z -= 1;

        // The prefab needs a tk2dTextMesh at its root and a ScorePopOutCombiner. pointValue is set
        // right after instantiation, before the combiner's Start runs and may merge this label
        // with nearby ones.
        GameObject ppo = Instantiate(pointPopOutPrefab, pos, Quaternion.identity) as GameObject;
        var parentMesh = ppo.GetComponent<tk2dTextMesh>();
        ppo.GetComponent<ScorePopOutCombiner>().pointValue = value;
        parentMesh.text = value.ToString();

        var meshes = ppo.GetComponentsInChildren<tk2dTextMesh>();
        foreach (var ttm in meshes)
        {
            ttm.text = value.ToString();
            ttm.Commit();
        }
        // The root mesh is committed last, after every mesh from GetComponentsInChildren, a list
        // that includes the root itself.
        parentMesh.Commit();
    }
}
