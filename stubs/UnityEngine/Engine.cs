// Stand-in for the Unity engine: the scene, the frame loop in simulated time, coroutines, sphere-trigger
// physics and the host's list of levels. It knows nothing of the game it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The running scene's objects, in the order they were created.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The host's levels, opened by number.</summary>
		public static readonly List<Action> levels = new List<Action>();
		/// <summary>Set by Application.Quit: the host's loop ends.</summary>
		public static bool quit;

		internal static int nextLevel = -1;
		internal static double now;
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double due;
			public bool stopped;
		}

		/// <summary>Replaces the scene with the host's level.</summary>
		public static void Open(int level) {
			objects.Clear();
			routines.Clear();
			destroyed.Clear();
			_touching.Clear();
			nextLevel = -1;
			levels[level]();
		}

		/// <summary>One frame of Time.deltaTime: Awake and Start for new scripts, a physics step, Update,
		/// the coroutines that are due, OnGUI, then destroyed objects leave and a loaded level opens.</summary>
		public static void Frame() {
			now += Time.deltaTime;
			var fresh = Scripts().Where(s => !s.started).ToList();
			foreach (var script in fresh) {
				script.started = true;
				Send(script, "Awake");
			}
			foreach (var script in fresh) Send(script, "Start");
			Physics();
			foreach (var script in Scripts()) if (script.started) Send(script, "Update");
			foreach (var routine in routines.ToList()) {
				if (!routine.stopped && routine.due <= now + 1e-6 && !Resume(routine)) routine.stopped = true;
			}
			routines.RemoveAll(r => r.stopped);
			GUI.screen.Clear();
			foreach (var script in Scripts()) if (script.started) Send(script, "OnGUI");
			GUI.click = null;
			foreach (var gone in destroyed) {
				Remove(gone.transform);
				gone.transform.parent = null;
			}
			destroyed.Clear();
			if (nextLevel >= 0) Open(nextLevel);
		}

		/// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
		internal static bool Resume(Routine routine) {
			if (!routine.body.MoveNext()) return false;
			var wait = routine.body.Current as WaitForSeconds;
			routine.due = now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		/// <summary>Calls the script's method of that name, private or public, if it has one.</summary>
		internal static object Send(MonoBehaviour script, string message, params object[] args) {
			var key = (script.GetType(), message);
			MethodInfo method;
			if (!_methods.TryGetValue(key, out method)) {
				_methods[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return method == null ? null : method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static GameObject Clone(GameObject original, Transform parent) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (var part in original.components.Where(c => !(c is Transform))) {
				var clone = part.Copy();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) script.started = false;
				copy.components.Add(clone);
			}
			foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform);
			return copy;
		}

		static List<MonoBehaviour> Scripts() {
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Remove(Transform gone) {
			objects.Remove(gone.gameObject);
			foreach (var child in gone.children) Remove(child);
		}

		/// <summary>Sphere triggers: pairs that begin, go on and end overlapping get OnTriggerEnter,
		/// OnTriggerStay and OnTriggerExit on every script of both objects.</summary>
		static void Physics() {
			var colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var at = colliders.Select(c => c.transform.position).ToList();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					if (Vector3.Distance(at[i], at[j]) < colliders[i].radius + colliders[j].radius) touching.Add((colliders[i], colliders[j]));
				}
			}
			foreach (var pair in _touching) if (!touching.Contains(pair)) Trigger(pair, "OnTriggerExit");
			foreach (var pair in touching) Trigger(pair, _touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			_touching = touching;
		}

		static void Trigger((Collider a, Collider b) pair, string message) {
			foreach (var script in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, pair.b);
			foreach (var script in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, message, pair.a);
		}
	}
}
