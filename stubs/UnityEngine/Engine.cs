// Stand-in for the Unity engine's host part: the live scene, the frame loop, messages by name,
// coroutines, pending GUI clicks and Resources. Not the engine; just enough to run src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static List<string> labels = new List<string>();
		public static Vector2? click;
		public static int loadedScene;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>
		/// Starts again from an empty scene at time 0.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			assets.Clear();
			labels.Clear();
			started.Clear();
			coroutines.Clear();
			click = null;
			loadedScene = 0;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
		}

		/// <summary>
		/// One frame: Start once, Update, LateUpdate, due coroutines, then OnGUI, which may consume
		/// the pending click.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => started.Add(b)))
				Call(behaviour, "Start");
			Broadcast("Update");
			Broadcast("LateUpdate");
			foreach (var coroutine in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
			{
				coroutines.Remove(coroutine);
				Run(coroutine.owner, coroutine.routine);
			}
			labels.Clear();
			Broadcast("OnGUI");
			click = null;
		}

		/// <summary>
		/// Sends a message, such as a physics trigger, to every script on a live object.
		/// </summary>
		public static void Send(GameObject target, string message, object argument)
		{
			if (objects.Contains(target))
				foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
					Call(behaviour, message, argument);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator routine)
		{
			if (objects.Contains(owner.gameObject) && routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (objects.Contains(behaviour.gameObject))
					Call(behaviour, message);
		}

		static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message);
			if (method != null && method.GetParameters().Length == arguments.Length)
				method.Invoke(behaviour, arguments);
		}
	}
}
