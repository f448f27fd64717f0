/*
 * Applies an x and z sine displacement to the mesh's vertices each frame, but Start replaces the
 * Inspector values with a random scale in 0.2 to 0.5 and speed in 0.1 to 0.3, so instances drift
 * out of sync.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SinusCurveModifierRandom : MonoBehaviour {
	public float scale = 10.0F;
	public float speed = 1.0F;
	Vector3[] baseHeight;
	
	public virtual void Start()
	{
		scale = UnityEngine.Random.Range(0.2F, 0.5F);
		speed = UnityEngine.Random.Range(0.1F, 0.3F);
	}
	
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
			// Both axes get the identical offset, so each vertex moves along the x and z diagonal.
			vertex.x = vertex.x + (Mathf.Sin(Time.time * speed + baseHeight[i].x + baseHeight[i].y + baseHeight[i].z) * scale);
			vertices[i] = vertex;
		}
		mesh.vertices = vertices;
		mesh.RecalculateNormals();
	}
}
