/*
 * Bends a mesh vertically each frame: every vertex's y is its stored rest y plus scale times the
 * sine of time times speed plus the vertex's coordinate sum.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SinusCurveModifier_Y : MonoBehaviour {
	public float scale = 10.0F;
	public float speed = 1.0F;
	Vector3[] baseHeight;
	
	public virtual void Update()
	{
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		// Stored once on the first Update, so offsets never build up.
		if (baseHeight == null)
			baseHeight = mesh.vertices;
		Vector3[] vertices = new Vector3[baseHeight.Length];
		for (int i = 0; i < vertices.Length; i++)
		{
			Vector3 vertex = baseHeight[i];
			vertex.y = vertex.y + (Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale);
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}
}
