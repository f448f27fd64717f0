// Stand-in for the Unity engine's value types, maths, time, GUI and scene loading: only the
// members that src/ calls, written from their callers.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f) { return MathF.Sin(f); }

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		/// <summary>
		/// One Time.deltaTime step of a critically damped spring toward target, with angular
		/// frequency 2 / smoothTime: the exact solution of x'' = -2wx' - w^2 x from (x, v).
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float omega = 2 / smoothTime;
			float decay = MathF.Exp(-omega * Time.deltaTime);
			float change = current - target;
			float push = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * push) * decay;
			return target + (change + push) * decay;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.NextSingle();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
			Engine.labels.Add(text);
		}

		public static bool Button(Rect position, string text)
		{
			return Engine.click is Vector2 c && c.x >= position.x && c.x < position.x + position.width && c.y >= position.y && c.y < position.y + position.height;
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			SceneManagement.SceneManager.LoadScene(index);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Scenes are not written here: loading keeps the build index.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.loadedScene = sceneBuildIndex;
		}
	}
}
