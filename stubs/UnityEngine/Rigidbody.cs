// Stand-in for the Unity engine's Rigidbody and ForceMode: a unit-mass body moved by Physics.Simulate.
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
		public float sleepVelocity = 0.14f, sleepAngularVelocity = 0.14f;
		internal Vector3 force, torque;

		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			if (mode == ForceMode.Force) force = force + f; else velocity = velocity + f;
		}

		public void AddTorque(Vector3 t, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			// Torque changes angular velocity directly, as if inertia were one on every axis,
			// unlike Unity, which divides by the body's inertia tensor.
			if (mode == ForceMode.Force) torque = torque + t; else angularVelocity = angularVelocity + t;
		}

		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);
		}

		internal void Integrate(float dt)
		{
			if (isKinematic) { force = torque = Vector3.zero; return; }
			velocity = velocity + force * dt;
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			velocity = velocity * Mathf.Clamp01(1f - drag * dt);
			angularVelocity = (angularVelocity + torque * dt) * Mathf.Clamp01(1f - 0.05f * dt); // Unity's default angular drag
			force = torque = Vector3.zero;
			transform.position = transform.position + velocity * dt;
			float w = angularVelocity.magnitude;
			if (w > 0f) transform.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, angularVelocity * (1f / w)) * transform.rotation;
		}
	}
}
