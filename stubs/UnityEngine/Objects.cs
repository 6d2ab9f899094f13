// Stand-in for the Unity engine's objects and components: only the members the game's scripts
// call, holding their state in memory. Nothing is drawn and no physics runs; Engine.cs runs the
// frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public string name
		{
			get { return this is Component c ? c.gameObject.name : ownName; }
			set { ownName = value; }
		}

		internal virtual bool alive => !destroyed;

		public static implicit operator bool(Object o) => o != null && o.alive;

		// Takes effect at the end of the frame.
		public static void Destroy(Object o)
		{
			// Only whole GameObjects are destroyed; a component passed in is ignored, where Unity
			// removes that component from its object.
			if (o is GameObject g)
				Engine.doomed.Add(g);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Copies only the object's own components, shallowly, and runs no Awake; Unity clones
			// the child objects too, points references inside the copy at the clone's own parts,
			// and runs Awake on an active copy.
			foreach (var c in source.components.Where(c => !(c is Transform)))
				copy.Attach(c.Copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static Object FindObjectOfType(Type type) =>
			Engine.Active().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.Objects.Add(this);
		}

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = Attach(new T());
			// Awake runs even on an inactive object; Unity defers it until the object is first
			// activated.
			Engine.Call(component, "Awake");
			return component;
		}

		public bool activeInHierarchy => active && alive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() => Tree().SelectMany(g => g.components.OfType<T>()).ToArray();

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

		/// <summary>
		/// Only flips the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public void SetActiveRecursively(bool value)
		{
			foreach (var g in Tree())
				g.active = value;
		}

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();

		public void SendMessage(string method, object value = null)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		internal override bool alive => gameObject.alive;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component Copy()
		{
			var copy = (Component)MemberwiseClone();
			if (copy is MonoBehaviour script)
				script.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void StopAllCoroutines() => Engine.StopCoroutines(this);

		public static void print(object message) => Debug.Log(message);
	}

	// Position and rotation are kept relative to the parent, so children follow it.
	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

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

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		// Keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

		// Turns forward toward the target with no roll.
		public void LookAt(Transform target)
		{
			var d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-Mathf.Atan2(d.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Camera : Behaviour { }

	public class AudioListener : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity, angularVelocity;
		public float drag;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}
}
