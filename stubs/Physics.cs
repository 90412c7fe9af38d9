// Stand-in for the engine, not the engine: plain physics of spheres with no gravity, and the camera.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {

		public Vector3 velocity;
		public float mass = 1f;

		// Force acts over one physics step of 0.02 s; Impulse at once.
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity = velocity + force * ((mode == ForceMode.Impulse ? 1f : 0.02f) / mass);
		}

		// Kept for the scripts' spin; the plain physics here turns nothing.
		public void AddTorque (Vector3 torque, ForceMode mode)
		{
		}

		// Away from a centre upwardsModifier below the given position, fading to zero at the radius.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = away.magnitude;
			if (distance < explosionRadius)
				AddForce (away * (explosionForce * (1f - distance / explosionRadius) / distance), mode);
		}
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody { get { return rigidbody; } }
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class Collision {
		public Transform transform;
	}

	public struct Ray {

		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction * (1f / direction.magnitude);
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {

		internal static HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)> ();

		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			return Array.FindAll (Object.FindObjectsOfType<SphereCollider> (), c => (c.transform.position - position).magnitude <= radius + c.radius);
		}

		// The nearest sphere whose centre passes within its radius of the ray.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			foreach (SphereCollider c in Object.FindObjectsOfType<SphereCollider> ()) {
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot (to, ray.direction);
				if (along > 0f && along <= maxDistance && (to - ray.direction * along).magnitude <= c.radius) {
					maxDistance = along;
					hitInfo.transform = c.transform;
				}
			}
			return hitInfo.transform != null;
		}

		// One step of 0.02 s: bodies move by their velocity, and colliders that start to touch are told.
		internal static void Step ()
		{
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody> ())
				body.transform.position = body.transform.position + body.velocity * 0.02f;
			SphereCollider[] all = Object.FindObjectsOfType<SphereCollider> ();
			HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)> ();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].transform.position - all[j].transform.position).magnitude < all[i].radius + all[j].radius)
						touching.Add ((all[i], all[j]));
			foreach ((SphereCollider a, SphereCollider b) in touching)
				if (!contacts.Contains ((a, b))) {
					Host.Send (a.gameObject, "OnCollisionEnter", new Collision { transform = b.transform });
					Host.Send (b.gameObject, "OnCollisionEnter", new Collision { transform = a.transform });
				}
			contacts = touching;
		}
	}

	public class Camera : Component {

		public static Camera main { get { Camera[] cameras = FindObjectsOfType<Camera> (); return cameras.Length > 0 ? cameras[0] : null; } }

		// position.z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + Through (position) * position.z;
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position, Through (position));
		}

		// One unit along +z through a screen point, for 60 degrees of vertical field of view.
		Vector3 Through (Vector3 position)
		{
			float half = (float)Math.Tan (Math.PI / 6);
			return new Vector3 ((position.x * 2f / Screen.width - 1f) * half * Screen.width / Screen.height, (position.y * 2f / Screen.height - 1f) * half, 1f);
		}
	}
}
