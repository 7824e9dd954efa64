/*
 * Mutes the bonus-round music track when the game or level ends, but only once a BonusRoundStarted
 * message has arrived. With stayOnGameOver set, GameHasEnded is ignored, and only a level ended
 * from pause or disabling the component turns the volume down.
 */
using UnityEngine;

public class RevertToThemeFromBonusRound : MonoBehaviour
{
    public bool stayOnGameOver;

    bool _roundStarted;

    void OnEnable()
    {
        Messenger.AddListener("BonusRoundStarted", BonusRoundStarted);
        //go with the other damn emitters when the game ends
        if (!stayOnGameOver)
            Messenger.AddListener("GameHasEnded", OnGameEnd);
        Messenger.AddListener("LevelEndedFromPause", OnGameEnd);
    }

    void OnDisable()
    {
        Messenger.RemoveListener("BonusRoundStarted", BonusRoundStarted);
        // This uses the same stayOnGameOver check as OnEnable, so only the listener that was added
        // is removed.
        if (!stayOnGameOver)
            Messenger.RemoveListener("GameHasEnded", OnGameEnd);
        Messenger.RemoveListener("LevelEndedFromPause", OnGameEnd);

        // Disabling the component after the round has started also mutes the track.
        if (_roundStarted)
        {
            OnGameEnd();
        }
    }

    void OnGameEnd()
    { //fade away
        if (_roundStarted)
{
            Fabric.EventManager.Instance.SetParameter("music/all_themes", "BrilliantDisguiseVolume", 0f);
        }
	}

    void BonusRoundStarted()
    {
        _roundStarted = true;
    }
}
