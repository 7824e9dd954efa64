/*
 * Drives the background stars from messages. Goal-trigger counts light the stars in
 * orderedStarList in order, in proportion to the count, by launching a WallStar from the trigger's
 * position toward each new star. Each WallStar later calls LightUpStarHelper to show the star and
 * start its glow. Super-ball mode shows all stars under the monitor's own animation; when that
 * mode ends, the stars are hidden and the lit count is reset. A player death clears the stars and
 * stops further light-ups.
 */
using UnityEngine;
using System.Collections.Generic;
using Fabric;

public class StarMonitor : MonoBehaviour {
    public GameObject wallStarPrefab;
    public List<GameObject> orderedStarList; //in order of lighting up
    public List<GameObject> borders;
    /// <summary>
    /// Counts the stars already claimed by WallStars from the start of orderedStarList, so it can
    /// run ahead of what is visible while WallStars are in flight.
    /// </summary>
    private int litStars;
    private bool _inSuperBall;
    private bool _stopLightUps;
	
	/// <summary>
	/// Each listener added here is removed in OnDisable with the same signature, so a disabled
	/// monitor receives none of these messages.
	/// </summary>
	void OnEnable () {
        Messenger<int, int, Vector3>.AddListener("hitGoalTrigger", OnHitGoal);
        Messenger.AddListener("SuperBallEnded", SuperBallEnded);
        Messenger.AddListener("SuperBallStarted", SuperBallStarted);
        Messenger.AddListener("GameHasEnded", OnGameEnd);
        Messenger.AddListener("PlayerCrashedAndBurned", OnPlayerHit);
        Messenger<PinBarrier, bool>.AddListener("BaddieHit", OnBaddieHit);
	}
	
	void OnDisable () {
        Messenger<PinBarrier, bool>.RemoveListener("BaddieHit", OnBaddieHit);
        Messenger.RemoveListener("PlayerCrashedAndBurned", OnPlayerHit);
        Messenger.RemoveListener("GameHasEnded", OnGameEnd);
        Messenger.RemoveListener("SuperBallStarted", SuperBallStarted);
        Messenger.RemoveListener("SuperBallEnded", SuperBallEnded);
        Messenger<int, int, Vector3>.RemoveListener("hitGoalTrigger", OnHitGoal);
	}

    void OnGameEnd()
    {
        if (_inSuperBall)
            SuperBallEnded();
    }

    void OnPlayerHit()
    {
        // Keeps LightUpStarHelper from showing any star that is still in flight.
        _stopLightUps = true;
        StopStarAnims();
        foreach (GameObject star in orderedStarList)
        {
            star.SetActive(false);
        }
        litStars = 0;
        gameObject.animation.Play("bgDeath"); 
        Fabric.EventManager.Instance.PostEvent("common/machine_turnoff", gameObject);
        Messenger.Invoke(BaronVoiceSystem.MSG_DEATH);
    }

    void OnBaddieHit(PinBarrier barrier, bool firstHit)
    {
        PlayDing();
    }

    void PlayDing()
    {
        if (!_inSuperBall)
            gameObject.animation.Play("DING");
    }

    void OnHitGoal(int newAmount, int maxAmount, Vector3 wallPos)
    {
        // Maps the goal count onto the star list, truncating: with 12 stars, 10 of 20 gives 6 and
        // 1 of 20 gives 0.
        float percent = (float)newAmount / (float)maxAmount; 
        int newLightAmount = (int)(orderedStarList.Count * percent);
        // Only a rise lights stars; a drop, such as when the trigger counter resets to zero, leaves
        // the lit ones as they are.
        if (newLightAmount > litStars)
        {
            // Runs before litStars changes, because LightUpNewStars starts its range at the old
            // value; e.g. a rise from 3 lit to 6 claims indices 3 to 5.
            LightUpNewStars(newLightAmount - litStars, wallPos);
            litStars = newLightAmount;
        }
        // Dings on every goal trigger, whether or not a star was added.
        PlayDing();
    }

    void LightUpNewStars(int count, Vector3 wallPos)
    {
        // GetRange throws if litStars plus count passes the end of the list; that holds as long as
        // newAmount never exceeds maxAmount.
        List<GameObject> starsToLight = orderedStarList.GetRange(litStars, count);
        foreach (GameObject star in starsToLight)
        {
            Vector3 basePos = wallStarPrefab.transform.position;
            // wallPos is a value copy, so forcing its z to the prefab's depth affects only this
            // method.
            wallPos.z = basePos.z;
           
            GameObject wallStarClone = GameObject.Instantiate(wallStarPrefab, wallPos, Quaternion.identity) as GameObject;
            Vector3 targetPos = star.transform.position;
            targetPos.z = basePos.z;
            WallStar wScript = wallStarClone.GetComponent<WallStar>();
            wScript.endPos = targetPos;
            wScript.startPos = wallPos;
            wScript.starObject = star;
            wScript.monitor = this;
            // Every star in one batch gets the same old lit count, which LightUpStarHelper uses to
            // decide whether to sync the glow phase.
            wScript.starsLit = litStars;
        }
    }

    public void LightUpStarHelper(GameObject star, int pastStarsLit)
    {
        // Stars that arrive during super-ball mode or after a death stay dark.
        if (_inSuperBall || _stopLightUps)
            return;

        float timeToStart = 0.0f;
        // Later stars start at the first star's current glow time, so all glows run in step; the
        // first star to light starts at zero.
        if (pastStarsLit > 0)
        {
            AnimationState curState = orderedStarList[0].animation["BSPB_BgStarGlow"];
            timeToStart = curState.time;
        }
        
        EventManager.Instance.PostEvent("common/starlightup", gameObject);

        star.SetActive(true);
        star.animation.Play("BSPB_BgStarGlow");
        star.animation["BSPB_BgStarGlow"].time = timeToStart;
    }

    void SuperBallStarted()
    {
        _inSuperBall = true;
        foreach (GameObject star in orderedStarList)
        {
            star.SetActive(true);
        }
        StopStarAnims();
        animation.Play("BSPB_BgStarsSuperball");
    }

    void SuperBallEnded()
    {
        _inSuperBall = false;
        // Rewinds before stopping so the super-ball animation rests at its start; the stars are
        // then hidden and the count reset, so the next goal triggers light stars from the first
        // one again.
        animation.Rewind("BSPB_BgStarsSuperball");
        animation.Stop();
        HideBorders();
        foreach (GameObject star in orderedStarList)
        {
            star.SetActive(false);
        }
        litStars = 0;
    }

    void StopStarAnims()
    {
        foreach (GameObject star in orderedStarList)
        {
            star.animation.Stop();
        }
    }

    void HideBorders()
    {
        foreach (GameObject border in borders)
        {
            border.SetActive(false);
        }
    }

	// Use this for initialization
	void Start () {
        _stopLightUps = false;
        _inSuperBall = false;
	    foreach (GameObject star in orderedStarList)
	    {
	        star.SetActive(false);
	    }

        // Delayed calls in Unity time: the machine sound after 2 seconds and the taunt message
        // after 4.
        Invoke("DoPowerUpMachineSound", 2);
        Invoke("DoBaronTaunt", 4);
	}

    void DoPowerUpMachineSound()
    {
        EventManager.Instance.PostEvent("common/machine_on", gameObject);
    }

    void DoBaronTaunt()
    {
        Messenger.Invoke(BaronVoiceSystem.MSG_SPAWN);
    }
}
