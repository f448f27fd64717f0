/*
 * Eases the main camera toward the shared static zoom each frame, driving fieldOfView when
 * perspectiv is set and orthographicSize otherwise; Start seeds zoom from the camera so nothing
 * moves until a trigger changes it.
 */
using UnityEngine;

[System.Serializable]
public class camZoom : MonoBehaviour {
	public bool perspectiv;
	public float camSpeed = 1.0F;
	float current;
	float wanded;
	public static float zoom;
	
	public virtual void Start()
	{
		if (perspectiv)
		{
			wanded = Camera.main.fieldOfView;
			zoom = Camera.main.fieldOfView;
		}
		else
		{
			wanded = Camera.main.orthographicSize;
			zoom = Camera.main.orthographicSize;
		}
	}
	
	public virtual void Update()
	{
		if (perspectiv)
		{
			wanded = zoom;
			current = Camera.main.fieldOfView;
			// Each frame closes a camSpeed times deltaTime fraction of the gap, about 1.7 percent
			// at 60 fps with speed 1.
			current = Mathf.Lerp(current, wanded, camSpeed * Time.deltaTime);
			Camera.main.fieldOfView = current;
		}
		else
		{
			wanded = zoom;
			current = Camera.main.orthographicSize;
			current = Mathf.Lerp(current, wanded, camSpeed * Time.deltaTime);
			Camera.main.orthographicSize = current;
		}
	}
}
