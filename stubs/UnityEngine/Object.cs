// Stand-in for Unity 4's UnityEngine.dll (not Unity itself): scene objects, components and their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// Unity's null: a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static Object Instantiate (Object original) {
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = ((GameObject)original).Clone();
			clone.name += "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			List<GameObject> tree = clone.Tree().ToList();
			Engine.scene.AddRange(tree);
			foreach (GameObject go in tree) {
				go.SendMessage("Awake");
			}
			return clone;
		}

		public static void Destroy (Object obj, float t = 0) {
			if (t > 0) {
				Engine.doomed.Add((obj, Time.time + t));
			} else if (obj is Component) {
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
			} else {
				GameObject root = (GameObject)obj;
				root.transform.parent?.children.Remove(root.transform);
				foreach (GameObject go in root.Tree().ToList()) {
					go.destroyed = true;
					go.components.ForEach(c => c.destroyed = true);
					Engine.scene.Remove(go);
				}
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static Object[] FindObjectsOfType (Type type) {
			Object[] found = Engine.scene.SelectMany(go => go.components.Prepend<Object>(go)).Where(type.IsInstanceOfType).ToArray();
			Array typed = Array.CreateInstance(type, found.Length);
			found.CopyTo(typed, 0);
			return (Object[])typed;
		}

		public static Object FindObjectOfType (Type type) {
			return FindObjectsOfType(type).FirstOrDefault();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject (string name) {
			this.name = name;
			AddComponent(typeof(Transform));
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				Engine.Send(c, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.scene.Find(go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.scene.Where(go => go.tag == tag).ToArray();
		}

		internal IEnumerable<GameObject> Tree () {
			return transform.children.SelectMany(t => t.gameObject.Tree()).Prepend(this);
		}

		// A copy with its children and components, fields as they stand.
		internal GameObject Clone () {
			GameObject clone = (GameObject)MemberwiseClone();
			clone.components = components.Select(c => c.Clone(clone)).ToList();
			clone.transform.children = transform.children.Select(t => t.gameObject.Clone().transform).ToList();
			clone.transform.children.ForEach(t => t.parent = clone.transform);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public GUIText guiText {
			get { return gameObject.GetComponent<GUIText>(); }
		}

		public GUITexture guiTexture {
			get { return gameObject.GetComponent<GUITexture>(); }
		}

		internal Component Clone (GameObject owner) {
			Component clone = (Component)MemberwiseClone();
			clone.gameObject = owner;
			clone.started = false;
			return clone;
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public void SetParent (Transform parent) {
			this.parent = parent;
			parent.children.Add(this);
		}

		public void Rotate (Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3(x, y, z);
		}

		public Vector3 InverseTransformPoint (Vector3 position) {
			return Quaternion.Inverse(rotation) * (position - this.position);
		}

		public Transform Find (string name) {
			return children.Find(t => t.gameObject.name == name);
		}

		public Transform FindChild (string name) {
			return Find(name);
		}
	}

	public class GUIText : Component {
		public string text = "";
	}

	public class GUITexture : Component {
		public bool enabled = true;
	}

	public class Renderer : Component {
		public Material material;
	}

	// A value here, so that each Renderer has its own.
	public struct Material {
		public Color color;
	}

	public class SphereCollider : Component {
		public float radius;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine("play " + clip.name);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
}
