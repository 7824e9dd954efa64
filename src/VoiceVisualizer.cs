/*
 * Measures the audio source's output each frame and folds it into one decaying level, read through
 * CurrentValue. Loudness in decibels above dbCutoff adds to the level, and so does the pitch of
 * the strongest spectrum bin above pitchCutoff; the level is then scaled by 0.35.
 */
using UnityEngine;

public class VoiceVisualizer : MonoBehaviour {
	
	public AudioSource audioSource;
	
	public float cutoff = 0.02f; //(expanded)
	public float dbCutoff; //decibel cutoff
	
	public float pitchCutoff = 70f; //cutoff for pitch of volume, in Hz
	[Range (0, 24000)]
	public int lowerHz = 0;
	
	[Range (0, 24000)]
	public int upperHz = 24000;
	
	private int sampleSize = 1024;
	
	private float refValue = 0.1f;

	private float curValue;
	
	private float[] spectrum;
	private float[] samples;
	
	// Use this for initialization
	void Start () {
		curValue = 0.0f;
		spectrum = new float[sampleSize];
		samples = new float[sampleSize];
	}
    public float CurrentValue
    {
        get {return curValue;}
    }
	// Update is called once per frame
	void Update () {
		audioSource.GetOutputData(samples, 0);
		
		float sum = 0.0f;
		for (int i = 0; i < sampleSize; ++i) {
			sum += samples[i] * samples[i];
		}
		float rms = Mathf.Sqrt(sum / sampleSize);
		// Decibels relative to refValue; a silent frame gives rms 0, whose log is negative
		// infinity, which is clamped to -160 below.
		float db = 20f * Mathf.Log10(rms / refValue);
		
		if (db < -160f)
			db = -160f;
			
		float peak = 0.0f;
		int peakId = 0;
		
		audioSource.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);
		// Bins are mapped as if the spectrum covered 0 to 24000 Hz, so with 1024 bins, 12000 Hz is
		// index 512.
		int lowerIndex = (int)(sampleSize * ((float)lowerHz / 24000.0f));
		int upperIndex = (int)(sampleSize * ((float)upperHz / 24000.0f));
		for (int i = lowerIndex; i < upperIndex; ++i) {
			float v = spectrum[i];
			// The peak stays at bin 0 when no bin in the range passes cutoff.
			if (v > peak && v > cutoff) {
				peak = v;
				peakId = i;
			}
		}
		
			float realIndex = peakId;
			
			
			//Botheration... Can happen
			if (peakId > 0 && peakId < sampleSize - 1) {
				float valueA = spectrum[peakId - 1];
				float valueB = spectrum[peakId + 1];
				
				realIndex += 0.5f * ((valueB*valueB) - (valueA*valueA));
			}
			
			float pitch = (realIndex * 24000.0f) / sampleSize;
			
			//volume cutoff, decibels
			if (db > dbCutoff) {
				curValue += (db / 15.0f);
			}
			
			if (pitch > pitchCutoff) {
				curValue += 0.07f * (pitch / 100.0f);
			}
		
		//decay over time
		curValue = curValue * 0.35f;
	}
}
