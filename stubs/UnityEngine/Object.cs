// A plain stand-in for the Unity engine: objects, components and scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj) => Application.dead.Add(obj);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var g = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			g.components.Clear();
			foreach (var c in original.components) {
				g.components.Add(c.Clone(g));
			}
			g.transform.position = position;
			g.SendMessage("Awake");
			return g;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Application.scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// SetActive only sets the flag; Unity also sends OnEnable or OnDisable to the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string tag) => this.tag == tag;

		internal void SendMessage(string method, params object[] args) {
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				b.Send(method, args);
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

		internal Component Clone(GameObject g) {
			// This is a shallow copy, so fields that refer to the original's own components keep
			// pointing there, where Unity's Instantiate remaps them to the clone's.
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Transform : Component {
		public Vector3 position, right, localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) => Console.Error.WriteLine(message);

		public void StartCoroutine(string methodName) => Application.Run(this, (System.Collections.IEnumerator)Send(methodName));

		// Messages are found by name, private methods included; a script's exception is logged and play goes on.
		internal object Send(string method, params object[] args) {
			try {
				return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}
	}
}
