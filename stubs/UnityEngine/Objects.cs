// A plain stand-in for the Unity engine, not the engine: scene objects and their components,
// with only the members that the scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			if (o is not null)
				Engine.doomed.Add(o);
		}

		public static Object Instantiate(Object original)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			// Only the object's own components are copied and its children are not, unlike Unity,
			// which clones the whole hierarchy.
			copy.transform = (Transform)source.transform.CopyTo(copy);
			foreach (var c in source.components)
				copy.components.Add(c.CopyTo(copy));
			return copy;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>
		/// The transform is not in the components list, so GetComponent&lt;Transform&gt;() gives
		/// null, unlike Unity, which returns the transform.
		/// </summary>
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Collider collider => gameObject.collider;
		public Rigidbody rigidbody => gameObject.rigidbody;

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.Euler(0, 0, 0);
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		// Setting it turns the transform by yaw and pitch, with no roll.
		public Vector3 forward
		{
			get { return rotation * new Vector3(0, 0, 1); }
			set
			{
				if (value.magnitude > 0)
					rotation = Quaternion.Euler(-Quaternion.Degrees(Math.Atan2(value.y, Math.Sqrt(value.x * value.x + value.z * value.z))), Quaternion.Degrees(Math.Atan2(value.x, value.z)), 0);
			}
		}

		public void LookAt(Vector3 worldPosition) { forward = worldPosition - position; }
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		/// <summary>
		/// Takes only the local scale and ignores rotation. Unity's bounds are a world-space box
		/// that accounts for both.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, Vector3.Scale(size, transform.localScale));
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1;

		public void Play() { Console.WriteLine($"sound: {clip.name} pitch {pitch:F2}"); }
	}
}
