/*
 * Keeps the in-game score and high score labels current from Messenger messages, and places the
 * high scorer's name and a crown image to the left of the high score text. Listeners are added in
 * Start and removed in OnDestroy. A new high score, a new name or an unpause re-runs the layout.
 * The layout first places the name from the high score label's printed width, then places the
 * crown from the name's width.
 */
using UnityEngine;

public class BasicScoreHUD : MonoBehaviour {

    public UILabel highscoreLabel;
    public UILabel scoreLabel;
    public UILabel topScoreNameLabel;
    public GameObject crownImage;

	// Use this for initialization
	void Start () {
        Messenger<string>.AddListener("currentScore", OnScoreUpdate);
        Messenger<string>.AddListener("highscore", OnHighscoreUpdate);
        Messenger<string>.AddListener("setHighScoreName", OnHighscoreNameUpdate);
        Messenger.AddListener("GameUnpaused", OnUnpause);
        // Shows 0 until the first score message arrives.
        OnScoreUpdate("0");
        SetupHighScoreNamePosition();
	}

    void OnDestroy()
    {
        Messenger<string>.RemoveListener("highscore", OnHighscoreUpdate);
        Messenger<string>.RemoveListener("currentScore", OnScoreUpdate);
        Messenger<string>.RemoveListener("setHighScoreName", OnHighscoreNameUpdate);
        Messenger.RemoveListener("GameUnpaused", OnUnpause);
    }
	
    void OnUnpause()
    {
        SetupHighScoreNamePosition();
    }

    void OnHighscoreNameUpdate(string scorerName)
    {
        topScoreNameLabel.text = scorerName;
        SetupHighScoreNamePosition();
    }

    void OnHighscoreUpdate(string highscore)
    {
        highscoreLabel.text = highscore;
        SetupHighScoreNamePosition();
    }

    void SetupHighScoreNamePosition()
    {
        Vector3 newPos = highscoreLabel.gameObject.transform.localPosition;
        // The printed width is in font units, so it is multiplied by the label's x scale to get
        // local units.
        Vector2 labelSize = highscoreLabel.font.CalculatePrintedSize(highscoreLabel.text, true, UIFont.SymbolStyle.Uncolored);
        labelSize.x *= highscoreLabel.gameObject.transform.localScale.x;
        // For example, a label at x 100 with printed width 20 at scale 2 gives a name x of 100 - 5
        // - 40 = 55.
        float xPos = newPos.x - 5f - labelSize.x;

        Vector3 namePos = topScoreNameLabel.transform.localPosition;
        namePos.x = xPos;
        topScoreNameLabel.transform.localPosition = namePos;

        SetupCrownImage();
    }

    /// <summary>
    /// Reads the name's position, so it has to run after SetupHighScoreNamePosition has moved the
    /// name.
    /// </summary>
    void SetupCrownImage()
    {
        Vector3 namePos = topScoreNameLabel.gameObject.transform.localPosition;
        Vector2 labelSize = topScoreNameLabel.font.CalculatePrintedSize(topScoreNameLabel.text, true, UIFont.SymbolStyle.Uncolored);
        labelSize.x *= topScoreNameLabel.gameObject.transform.localScale.x;

        Vector3 crownPos = crownImage.transform.localPosition;
        // Places the crown 5 units beyond the name's scaled width. With the name at 55 and a
        // scaled width of 30, the crown goes to x 20.
        crownPos.x = namePos.x - labelSize.x - 5f;
        crownImage.transform.localPosition = crownPos;
    }

    void OnScoreUpdate(string score)
    {
        scoreLabel.text = score;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
