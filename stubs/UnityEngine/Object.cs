/*
 * Engine stand-in: Object, GameObject, Component, Behaviour, MonoBehaviour and Transform, with the
 * members the scripts call. A destroyed Object compares equal to null, as in the engine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);

		/// <summary>
		/// Unity also clones a Component and returns the copy; this stub casts to GameObject, so
		/// any other Object throws.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Clone((GameObject)original);
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		/// <summary>
		/// Unity also destroys a single Component, leaving its GameObject alive; this stub casts to
		/// GameObject, so passing a Component throws.
		/// </summary>
		public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool activeSelf = true, kept, asset;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => Engine.Change(this, () => activeSelf = value);

		public T AddComponent<T>() where T : Component, new() => (T)Engine.Attach(this, new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		/// <summary>Calls the named method on every component that has it; false when none does.</summary>
		public bool SendMessage(string methodName, object value = null) {
			bool received = false;
			// Unity's SendMessage returns nothing and by default logs an error when no component
			// receives the message; this one logs nothing and returns whether any did.
			foreach (Component c in components.ToArray()) received |= Engine.Send(c, methodName, value);
			return received;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool awoken, started, on;
		public GameObject gameObject => owner;
		public override string name { get => owner.name; set => owner.name = value; }
		public Transform transform => owner.transform;
		public string tag => owner.tag;
		public T GetComponent<T>() => owner.GetComponent<T>();
		public T[] GetComponents<T>() => owner.GetComponents<T>();
		public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Call { target = this, method = methodName, time = Engine.time + time });
		public void CancelInvoke() => Engine.invokes.RemoveAll(c => ReferenceEquals(c.target, this));
		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, it = routine });
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>World position, rotation and scale per object; a parent does not move its children.</summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get => parentTransform;
			set => Engine.Change(gameObject, () => {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			});
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(Vector3 eulers) => eulerAngles = rotation.eulerAngles + eulers;
	}
}
