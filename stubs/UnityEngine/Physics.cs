// Stand-in for the Unity engine: rigid bodies, box colliders, renderers and cameras, kept as plain as the game's scripts allow.
namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		bool sleeping;

		public void AddRelativeForce(Vector3 force)
		{
			AddRelativeForce(force, ForceMode.Force);
		}

		// Turned by the body's rotation, the force changes velocity by force x step (Force also divides by mass).
		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			velocity = velocity + transform.rotation * force * (Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1));
			sleeping = false;
		}

		public bool IsSleeping()
		{
			return sleeping;
		}

		public void WakeUp()
		{
			sleeping = false;
		}

		internal void Step(float step)
		{
			if (sleeping)
				return;
			if (useGravity)
				velocity.y -= 9.81f * step;
			transform.position = transform.position + velocity * step;
			sleeping = velocity.magnitude < 0.01f;
		}
	}

	// The collider is the object's box: position +- localScale / 2, unturned.
	public class Collider : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		// Set by the stand-in: whether GL.wireframe was on while this camera rendered its last frame.
		public bool wireframe;
	}
}
