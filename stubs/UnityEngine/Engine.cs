// Stand-in for the Unity engine's player loop: the host (example/) registers a builder for each
// level and runs the frames; this calls the scripts' messages in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		private static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		private static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, object wait, int frame, float time)> routines = new();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static bool loading;
		internal static int pendingLevel = -1;
		private static int frameCount;

		public static void Register(int level, Action build) => builders[level] = build;

		// Takes an object and its children out of the scene, so that Instantiate can copy it in.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Prefab(child.gameObject);
			return go;
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in Live())
				Call(b, "Update");
			foreach (MonoBehaviour b in Live())
				Call(b, "OnGUI");
			foreach (var r in routines.ToArray())
			{
				bool due = r.wait is WaitForSeconds w ? Time.time >= r.time + w.seconds : frameCount > r.frame;
				if (!due)
					continue;
				routines.Remove(r);
				if (r.owner)
					StartCoroutine(r.owner, r.routine);
			}
			Triggers();
			Time.time += Time.deltaTime;
			frameCount++;
			Input.EndFrame();
			if (pendingLevel >= 0)
				Load();
		}

		private static IEnumerable<MonoBehaviour> Live() =>
			objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray().Where(b => b);

		private static void Load()
		{
			Application.loadedLevel = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (!kept.Contains(go))
					Object.Destroy(go);
			routines.RemoveAll(r => !r.owner);
			touching.Clear();
			loading = true;
			builders[Application.loadedLevel]();
			loading = false;
			foreach (MonoBehaviour b in toAwake.ToArray())
				if (objects.Contains(b.gameObject))
					Call(b, "Awake");
			toAwake.Clear();
		}

		// A script gets Awake when added; while a level is built, once the whole level stands.
		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (loading)
					toAwake.Add(b);
				else
					Call(b, "Awake");
			}
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1))
				copy.components.Add(c.CloneTo(copy));
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			copy.transform.parent = parent;
			if (parent == null)
			{
				MonoBehaviour[] scripts = Tree(copy.transform).SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToArray();
				if (loading)
					toAwake.AddRange(scripts);
				else
					foreach (MonoBehaviour b in scripts)
						Call(b, "Awake");
			}
			return copy;
		}

		private static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

		// Calls a script's method by name, as Unity's messages do; an IEnumerator it returns runs as a coroutine.
		public static void Call(MonoBehaviour b, string methodName, object value = null)
		{
			MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator routine)
					StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		// A coroutine runs to its first yield at once, then on when its wait is over.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, routine.Current, frameCount, Time.time));
		}

		// Sends OnTriggerEnter to both objects when two enabled colliders, one a trigger, start to overlap.
		private static void Triggers()
		{
			Collider[] colliders = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b))
						now.Add((a, b));
				}
			foreach (var (a, b) in now.Except(touching).ToArray())
			{
				if (a && b)
					a.SendMessage("OnTriggerEnter", b);
				if (a && b)
					b.SendMessage("OnTriggerEnter", a);
			}
			touching = now;
		}
	}
}
