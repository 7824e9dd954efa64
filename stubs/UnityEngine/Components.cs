// Stand-in for the Unity engine's particle, audio, text mesh and joint components: settings holders.
using System;

namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float startSize = 1f, emissionRate = 10f, startLifetime = 5f;
		public void Play() { }
		public void Pause() { }
	}

	public enum FFTWindow { BlackmanHarris = 5 }

	public class AudioClip : Object { }

	// Silent: the data read back is zeros; a clip played prints its name.
	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("AudioSource: PlayClipAtPoint " + clip.name); }
		public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
		public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }
		public float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) { return new float[numSamples]; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public struct JointSpring
	{
		public float targetPosition;
	}

	public class Joint : Component { }

	// Pulls its body toward the connected body, damped, with Unity's default strengths.
	public class SpringJoint : Joint
	{
		public Rigidbody connectedBody;
		public float spring = 10f, damper = 0.2f;
		internal void Pull(Rigidbody rb) { if (connectedBody != null) rb.AddForce((connectedBody.transform.position - transform.position) * spring - rb.velocity * damper); }
	}

	public class HingeJoint : Joint
	{
		public JointSpring spring;
	}
}
