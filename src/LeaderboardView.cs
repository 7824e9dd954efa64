/*
 * Fills the rank and score labels from the LeaderboardModel on the same object whenever any model
 * announces it finished loading.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// takes a leaderboard model and populates the associated labels
/// </summary>
[RequireComponent(typeof(LeaderboardModel))]
public class LeaderboardView : MonoBehaviour
{
    public List<UILabel> rungLabels;
    public List<UILabel> scoreLabels;

    private LeaderboardModel _model;

    // Use this for initialization
    void Awake () {
        _model = gameObject.GetComponent<LeaderboardModel>();
        Messenger<LeaderboardModel>.AddListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
    }

    void Start() {
    }

    void OnDestroy() {
        Messenger<LeaderboardModel>.RemoveListener("onFinishedLoadingLeaderboard", OnLeaderboardLoaded);
    }

    /// <summary>
    /// The sender is not checked, so a message from another model also rebuilds these labels from
    /// this view's own model.
    /// </summary>
    void OnLeaderboardLoaded(LeaderboardModel model) {
        BuildLabels();
    }

    void BuildLabels() {
        ClearLabels();

        List<ScoreEntry> scores = _model.GetInGameLeaderboardList();

        // Expects at least as many rung and score labels as entries. Labels past the last entry
        // stay blank from ClearLabels.
        for (int i = 0; i < scores.Count; ++i) {
            // NGUI color tags color the rank number and the name separately; entry 0 is shown as
            // rank 1.
            string s = "[FFCB1C]" + (i + 1).ToString() + ". [FFFFFF]" + scores[i].displayName ;
            rungLabels[i].text = s;
            scoreLabels[i].text = scores[i].formattedScore;
        }
    }

    void ClearLabels() {
        for (int i = 0; i < rungLabels.Count; ++i) {
            rungLabels[i].text = string.Empty;
            scoreLabels[i].text = string.Empty;
        }
    }
}
