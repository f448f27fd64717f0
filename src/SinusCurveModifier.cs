/*
 * Animates a mesh each frame by offsetting every vertex in x and z by one sine wave, phased by
 * that vertex's coordinate sum so vertices move out of step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SinusCurveModifier : MonoBehaviour {
	public float scale = 10.0F;
	public float speed = 1.0F;
	Vector3[] baseHeight;
	
	public virtual void Update()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		if (baseHeight == null)
			baseHeight = mesh.vertices;
		Vector3[] vertices = new Vector3[baseHeight.Length];
		for (int i = 0; i < vertices.Length; i++)
		{
			Vector3 vertex = baseHeight[i];
			vertex.z = vertex.z + (Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale);
			vertex.x = vertex.x + (Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale);
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}
}
