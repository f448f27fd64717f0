/*
 * Orthographic-only zoom easing: each Update moves orthographicSize a camSpeed times deltaTime
 * fraction toward the static zoom, which Start seeds from the current size.
 */
using UnityEngine;

[System.Serializable]
public class camZoomSize : MonoBehaviour {
	public float camSpeed = 1.0F;
	float current;
	float wanded;
	public static float zoom;
	
	public virtual void Start()
	{
		wanded = Camera.main.orthographicSize;
		zoom = Camera.main.orthographicSize;
	}
	
	public virtual void Update()
	{
		wanded = zoom;
		current = Camera.main.orthographicSize;
		current = Mathf.Lerp(current, wanded, camSpeed * Time.deltaTime);
		Camera.main.orthographicSize = current;
	}
}
