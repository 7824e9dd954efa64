using UnityEngine;

/// <summary>
/// Ends a pause after a delay in real time, since game time stands still while paused. A delay first
/// sends "preUnpause", so the round shows its resume countdown while this waits, and fades the
/// pause blur out.
/// </summary>
public class PauseWaiter : MonoBehaviour
{
	float _resumeAt;

	public static void ResumeWithDelay(float delay)
	{
		if (delay <= 0f)
		{
			PauseManager.instance.Resume();
			return;
		}
		PauseWaiter waiter = new GameObject("PauseWaiter").AddComponent<PauseWaiter>();
		waiter._resumeAt = Time.realtimeSinceStartup + delay;
		Messenger.Invoke("preUnpause");
		BlurTrigger.TriggerCamBlurOff();
	}

	void Update()
	{
		if (Time.realtimeSinceStartup >= _resumeAt)
		{
			PauseManager.instance.Resume();
			Destroy(gameObject);
		}
	}
}
