// Stand-in for the Unity engine: objects, components and the scene graph that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>Clones the component's object with its components (fields copied) and children into
		/// the scene at the given place, and returns the clone's component of the same kind.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var clone = Engine.Clone(((Component)original).gameObject, null);
			clone.transform.localPosition = position;
			clone.transform.localRotation = rotation;
			return clone.components.First(c => c.GetType() == original.GetType());
		}

		/// <summary>The object and its children leave the scene at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A prefab is made with inScene false: only its clones run.</summary>
		public GameObject(string name, bool inScene = true) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag) {
			return gameObject.tag == tag;
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position { get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; } }
		public Quaternion rotation { get { return _parent == null ? localRotation : _parent.rotation * localRotation; } }

		/// <summary>Turns about the object's own axes, in degrees.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(Vector3 eulerAngles) {
			Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		/// <summary>Moves in the object's own space.</summary>
		public void Translate(Vector3 translation) {
			localPosition = localPosition + localRotation * translation;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>Runs the method to its first yield at once; the engine resumes it when it is due.</summary>
		public void StartCoroutine(string methodName) {
			var routine = new Engine.Routine { owner = this, name = methodName, body = (System.Collections.IEnumerator)Engine.Send(this, methodName) };
			if (Engine.Resume(routine)) Engine.routines.Add(routine);
		}

		/// <summary>Stops every coroutine of that name on this script, also those due in this frame.</summary>
		public void StopCoroutine(string methodName) {
			foreach (var routine in Engine.routines) if (routine.owner == this && routine.name == methodName) routine.stopped = true;
		}
	}

	/// <summary>A sphere trigger of this radius about its transform's world position.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	/// <summary>Physics never sleeps here, so waking has nothing to do.</summary>
	public class Rigidbody : Component {
		public void WakeUp() { }
	}

	/// <summary>Prints the name of each clip it plays, in place of a speaker.</summary>
	public class AudioSource : Component {
		public AudioClip clip;

		public void Play() {
			PlayOneShot(clip);
		}

		public void Stop() { }

		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	/// <summary>A blank placeholder with a name and a size.</summary>
	public class Texture2D : Object {
		public int width;
		public int height;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}
}
