/*
 * On start, removes its own object unless the object tagged scoreKeeper reports a new highscore;
 * with no scoreKeeper found, the object stays.
 */
using UnityEngine;

public class HighscoreLabelToggler : MonoBehaviour {
    void Start() {
        GameObject scoreKeeperRef = GameObject.FindGameObjectWithTag("scoreKeeper");

        if (scoreKeeperRef != null) {
            ScoreData scoreData = scoreKeeperRef.GetComponent<ScoreData>();

            if (!scoreData.IsNewHighscore) {
                Destroy(gameObject);
            }
        }        
    }

    void Update() {

    }
}
