// Stand-in for the Unity engine's objects and components: only the members that src/ calls,
// each doing the plain work its callers expect. Nothing is rendered, played or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original)
		{
			Transform from = ((GameObject)original).transform;
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = from.position;
			clone.transform.eulerAngles = from.eulerAngles;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
				Engine.objects.Remove(gameObject);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Turns +z toward the target: yaw about Y, then pitch about X, in degrees.
		/// </summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float toDegrees = 180 / MathF.PI;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine up to its first yield now; the frame loop resumes it when its wait ends.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		public static Camera main
		{
			get { return Engine.objects.FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>(); }
		}
	}

	public class Mesh : Object
	{
		Vector3[] stored = new Vector3[0];

		public Vector3[] vertices
		{
			get { return (Vector3[])stored.Clone(); }
			set { stored = (Vector3[])value.Clone(); }
		}

		public void RecalculateNormals()
		{
			// Normals only matter to a renderer, which the stand-in has none of.
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool ownMesh;

		/// <summary>
		/// The first read gives this filter its own copy of the shared mesh.
		/// </summary>
		public Mesh mesh
		{
			get
			{
				if (!ownMesh)
				{
					sharedMesh = new Mesh { vertices = sharedMesh.vertices };
					ownMesh = true;
				}
				return sharedMesh;
			}
		}
	}

	public class Collider : Component
	{
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;
	}

	public class SpriteRenderer : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			return Engine.assets.GetValueOrDefault(path);
		}
	}
}
