// Stands in for the Unity engine's 2D physics: bodies move by their velocity and turn by their
// angular velocity each fixed step; the host reports contacts.
namespace UnityEngine {

	public class Collider2D : Component {

		public bool isTrigger;
	}//Collider2D

	public class Collision2D {

		public GameObject gameObject;
	}//Collision2D

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public float angularVelocity;
		public float rotation;
		private Vector2 force;
		private float torque;

		public void AddForce (Vector2 force) {
			this.force = this.force + force;
		}//AddForce()

		public void AddTorque (float torque) {
			this.torque += torque;
		}//AddTorque()

		public void MoveRotation (float angle) {
			rotation = angle;
		}//MoveRotation()

		/// <summary>
		/// One fixed step: the forces added since the last step change the velocities, which move
		/// and turn the body.
		/// </summary>
		internal void Step (float deltaTime) {
			velocity = velocity + force * deltaTime;
			angularVelocity += torque * deltaTime;
			force = new Vector2 ();
			torque = 0;
			Vector2 position = (Vector2)transform.position + velocity * deltaTime;
			transform.position = new Vector3 (position.x, position.y, transform.position.z);
			rotation += angularVelocity * deltaTime;
		}//Step()
	}//Rigidbody2D

	public static class Physics2D {

		/// <summary>
		/// The colliders of the active objects that lie within radius of point.
		/// </summary>
		public static Collider2D[] OverlapCircleAll (Vector2 point, float radius) {
			return Host.objects.FindAll (o => o.activeInHierarchy && o.GetComponent<Collider2D> () != null
				&& ((Vector2)o.transform.position - point).magnitude <= radius)
				.ConvertAll (o => o.GetComponent<Collider2D> ()).ToArray ();
		}//OverlapCircleAll()
	}//Physics2D

	public class ParticleSystem : Component {
	}//ParticleSystem

	public class Renderer : Component {

		public string sortingLayerName = "Default";
	}//Renderer
}//UnityEngine
