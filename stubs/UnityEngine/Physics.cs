// Part of the stand-in for the Unity engine (not Unity itself): 2D shapes, bodies and contacts, plainly.
namespace UnityEngine {
	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		public Vector2 offset;

		//Scaled by the larger of |localScale.x| and |localScale.y|
		internal float Scale => Mathf.Max(System.Math.Abs(transform.localScale.x), System.Math.Abs(transform.localScale.y));
		/// <summary>
		/// The offset is scaled by Scale on both axes and never rotated, unlike Unity, which
		/// applies the transform's per-axis scale and rotation to it.
		/// </summary>
		internal Vector2 Center => (Vector2)transform.position + offset * Scale;

		public bool OverlapPoint(Vector2 point) {
			return (Closest(point) - point).magnitude < 1e-5f;
		}

		//The point of this shape nearest to the given one
		internal abstract Vector2 Closest(Vector2 point);

		internal bool Overlaps(Collider2D other) {
			if (other is CircleCollider2D circle) {
				return (Closest(circle.Center) - circle.Center).magnitude <= circle.Radius;
			}
			if (this is CircleCollider2D) {
				return other.Overlaps(this);
			}
			BoxCollider2D a = (BoxCollider2D)this, b = (BoxCollider2D)other;
			Vector2 gap = a.Center - b.Center, reach = (a.Size + b.Size) * 0.5f;
			return System.Math.Abs(gap.x) <= reach.x && System.Math.Abs(gap.y) <= reach.y;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal float Radius => radius * Scale;

		internal override Vector2 Closest(Vector2 point) {
			Vector2 away = point - Center;
			return away.magnitude <= Radius ? point : Center + away.normalized * Radius;
		}
	}

	/// <summary>
	/// The box always keeps to the world axes, unlike Unity's BoxCollider2D, which turns with the
	/// transform's rotation.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = Vector2.one;

		internal Vector2 Size => new Vector2(size.x * System.Math.Abs(transform.localScale.x), size.y * System.Math.Abs(transform.localScale.y));

		internal override Vector2 Closest(Vector2 point) {
			Vector2 c = Center, half = Size * 0.5f;
			return new Vector2(Mathf.Clamp(point.x, c.x - half.x, c.x + half.x), Mathf.Clamp(point.y, c.y - half.y, c.y + half.y));
		}
	}

	/// <summary>
	/// Only velocity is kept; Unity's Rigidbody2D also has mass, gravity scale, body type and more,
	/// which this stub lacks.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	/// <summary>
	/// Only the other object is carried, unlike Unity's Collision2D, which also gives contacts,
	/// colliders and relative velocity.
	/// </summary>
	public class Collision2D {
		public GameObject gameObject { get; }

		public Collision2D(GameObject other) {
			gameObject = other;
		}
	}
}
