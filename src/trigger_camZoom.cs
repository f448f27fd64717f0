/*
 * While the Player is inside this 2D trigger, the shared camZoom.zoom target is view_size; leaving
 * restores the value read at Start, so the camera eases back.
 */
using UnityEngine;

[System.Serializable]
public class trigger_camZoom : MonoBehaviour {
	public float view_size;
	float view_sizeStart;
	
	public virtual void Start()
	{
		view_sizeStart = camZoom.zoom;
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Player"))
			camZoom.zoom = view_size;
	}
	
	public virtual void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Player"))
			camZoom.zoom = view_sizeStart;
	}
}
