using UnityEngine;

public class AudioTest : MonoBehaviour 
{

	#region members

	#endregion

	#region unity passthroughs

	void Start() 
	{

	}
	
	void Update()
	{
		// This needs an AudioSource on the object; 1024 bins from channel 0.
		float [] spectrum = audio.GetSpectrumData(1024,0,FFTWindow.BlackmanHarris);
		
		// It starts at 1 so that i-1 stays within the 1024 bins; Log of a zero bin gives negative
		// infinity.
		for(int i = 1; i < 1023; i++)
		{
			// Regular
			Debug.DrawLine(new Vector3(i-1, spectrum[i-1] + 10, 0), new Vector3(i, spectrum[i] + 10, 0), Color.red);
			
			// Log of the whole output
			Debug.DrawLine(new Vector3(i-1, Mathf.Log(spectrum[i-1]) + 10,2), new Vector3(i, Mathf.Log(spectrum[i]) + 10,2), Color.cyan);
			
			// Log of one entry added to input
			Debug.DrawLine(new Vector3(Mathf.Log(i-1), spectrum[i-1] - 10, 1), new Vector3(Mathf.Log(i), spectrum[i] - 10, 1), Color.green);
			
			// Log of one entry added to output
			Debug.DrawLine(new Vector3(Mathf.Log(i-1), Mathf.Log(spectrum[i-1]), 3), new Vector3(Mathf.Log(i), Mathf.Log(spectrum[i]), 3), Color.yellow);
		}
		
		
	}

	#endregion
}
