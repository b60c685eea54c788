// Stands in for Unity's 2D physics (written from the scripts' calls, not Unity's code): bodies
// move by their velocity, with no gravity and no collision response; box bounds only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool fixedAngle;
		public float angularVelocity;

		public void AddTorque(float torque) { angularVelocity += torque; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal abstract Vector2 min { get; }
		internal abstract Vector2 max { get; }
	}

	/// <summary>Bounds are the position plus offset, with size scaled by the object's scale.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		Vector2 half
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			}
		}

		internal override Vector2 min { get { return (Vector2)transform.position + offset - half; } }
		internal override Vector2 max { get { return (Vector2)transform.position + offset + half; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		static List<(Collider2D c, Vector2 min, Vector2 max)> Colliders()
		{
			return Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).Select(c => (c, c.min, c.max)).ToList();
		}

		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask)
		{
			return Colliders().Where(b => (layerMask & 1 << b.c.gameObject.layer) != 0
				&& b.min.x <= point.x && point.x <= b.max.x && b.min.y <= point.y && point.y <= b.max.y).Select(b => b.c).ToArray();
		}

		/// <summary>Moves the bodies, then tells both objects of each pair of colliders that starts to
		/// overlap: OnTriggerEnter2D if either is a trigger, else OnCollisionEnter2D.</summary>
		internal static void Step()
		{
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
				body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
			var all = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					var (a, b) = (all[i], all[j]);
					if (a.c.gameObject == b.c.gameObject || a.min.x >= b.max.x || b.min.x >= a.max.x || a.min.y >= b.max.y || b.min.y >= a.max.y)
						continue;
					now.Add((a.c, b.c));
					if (contacts.Contains((a.c, b.c)) || !a.c || !b.c) continue;
					if (a.c.isTrigger || b.c.isTrigger)
					{
						Engine.Message(a.c.gameObject, "OnTriggerEnter2D", b.c);
						Engine.Message(b.c.gameObject, "OnTriggerEnter2D", a.c);
					}
					else
					{
						Engine.Message(a.c.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.c.gameObject });
						Engine.Message(b.c.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.c.gameObject });
					}
				}
			contacts = now;
		}
	}
}
