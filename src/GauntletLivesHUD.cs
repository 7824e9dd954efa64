/*
 * Shows the player's remaining lives as icons over a row of empty slots and animates the loss of a
 * life. It listens for playerdamaged while enabled but ignores it until LateUpdate has run Init
 * once. Init finds the Player, draws the full count and trims empty slots beyond the player's
 * total lives. liveIcons and emptyIcons are matched by index, one pair per life.
 */
using UnityEngine;
using System.Collections.Generic;

public class GauntletLivesHUD : MonoBehaviour {

    public List<GameObject> liveIcons;
    public List<GameObject> emptyIcons;

    bool _inited;

	// Use this for initialization
	void Start () {
	
	}

    void Init()
    {
        // The flag is set before the Player lookup, so Init runs once even when no Player is
        // found. It also lets the OnPlayerHit call below pass its guard.
        _inited = true;
        GameObject ball = GameObject.FindGameObjectWithTag("Player");
        if (ball == null)
            return;

        PlayerControl control = ball.GetComponent<PlayerControl>();
        //force a hit so that total hits is displayed
        OnPlayerHit(control.totalLives);
        InitBlanks(control.totalLives);
    }

    void OnEnable()
    {
        Messenger<int>.AddListener("playerdamaged", OnPlayerHit);
    }

    void OnDisable()
    {
        Messenger<int>.RemoveListener("playerdamaged", OnPlayerHit);
    }

    void InitBlanks(int maxLives)
    {
        // Keeps only the first maxLives slots. With 5 slots and 3 lives, itemsToRemove is 2 and
        // startIndex is 2, so indices 4 and 3 are hidden, removed from the list and destroyed.
        int itemsToRemove = emptyIcons.Count - maxLives;

        int startIndex = emptyIcons.Count - 1 - itemsToRemove;
        List<GameObject> removeList = new List<GameObject>();
        for (int i = emptyIcons.Count - 1; i > startIndex; i--)
        {
            removeList.Add(emptyIcons[i]);
            emptyIcons[i].SetActive(false);
        }

        foreach (GameObject g in removeList)
        {
            emptyIcons.Remove(g);
            Destroy(g);
        }
    }

    void OnPlayerHit(int livesLeft)
    {
        //don't fade at fist entrance into screen
        if (!_inited)
            return;

        foreach (GameObject icon in liveIcons)
        {
            icon.SetActive(false);
        }

        foreach (GameObject icon in emptyIcons)
        {
            icon.SetActive(true);
        }

        // Each remaining life's icon is reset to full scale, white and an unmoved child, which
        // undoes any earlier loss animation, and it covers its empty slot.
        for (int i = 0; i < livesLeft; i++)
        {
            GameObject dot = liveIcons[i];
            dot.SetActive(true);
            UISpriteColor spriteC = dot.GetComponentInChildren<UISpriteColor>();
            dot.transform.localScale = Vector3.one;
            spriteC.UIColor = Color.white;

            Transform child = dot.transform.GetChild(0);
            child.localRotation = Quaternion.identity;
            child.localPosition = Vector3.zero;

            emptyIcons[i].SetActive(false);
        }

        // The icon at index livesLeft is the one just lost. With 3 max lives and 2 left, icons 0
        // and 1 are reset, and icon 2 fades out after 0.35 s while it shrinks and its child rolls
        // down and turns.
        int missingLive = livesLeft;
        if (missingLive < DifficultyModeSetup.GetMaxLivesForDifficulty())
        {
            GameObject lostIcon = liveIcons[missingLive];
            lostIcon.SetActive(true);
            UISpriteColor spriteC = lostIcon.GetComponentInChildren<UISpriteColor>();
            GoTween spriteT = Go.to(spriteC, 0.3f, new GoTweenConfig().
                addTweenProperty(new ColorTweenProperty("UIColor", new Color(1f, 1f, 1f, 0f))).
                setDelay(0.35f));
                
            GoTween tweenDot = Go.to(lostIcon.transform, 0.75f, new GoTweenConfig().scale(0.85f).setEaseType(GoEaseType.ExpoIn));
            
            Transform child = lostIcon.transform.GetChild(0);
            GoTween rollDot = Go.to(child, 0.75f, new GoTweenConfig().setEaseType(GoEaseType.ExpoIn).localPosition(new Vector3(0, -30f, 0)).
                localRotation(Quaternion.AngleAxis(-90f, new Vector3(0f, 0f, 1))));
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    void LateUpdate()
    {
        if (!_inited)
            Init();
    }
}
