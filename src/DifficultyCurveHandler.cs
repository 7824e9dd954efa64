/*
 * Holds one shared difficulty level in static fields: IncreaseDifficulty raises it by one but not
 * past maxDifficulty, and ResetDifficulty sets it to minDifficulty. All three start at 0 until
 * they are set.
 */
using UnityEngine;

public class DifficultyCurveHandler : MonoBehaviour 
{
	public static int currentDifficulty;
	public static int minDifficulty, maxDifficulty;
	
	public DifficultyCurveHandler(){
        
	}
	
	public static void IncreaseDifficulty()
    {
        currentDifficulty++;
        if(currentDifficulty > maxDifficulty)
        {
            currentDifficulty = maxDifficulty;
        }
    }

    public static void ResetDifficulty()
    {
        currentDifficulty = minDifficulty;
    }
    
    void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
