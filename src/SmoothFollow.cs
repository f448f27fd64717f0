/*
 * Two follower components that ease this object's x and y toward a target with Mathf.SmoothDamp
 * after all Updates have run, leaving z unchanged, then turn a separate cam object to look at the
 * target. SmoothFollow2Dmod differs only in its y goal, which is lowered by a third of the
 * player's y position.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour {
	public GameObject cam;
	public Transform target;
	public float smoothTime = 0.3F;
	private Transform thisTransform;
	/// <summary>
	/// Per-axis velocity that SmoothDamp reads and writes by reference; it must persist between
	/// LateUpdate calls for the easing to stay smooth.
	/// </summary>
	private Vector2 velocity;
	
	public virtual void Start() {
		thisTransform = transform;
	}
	
	public virtual void LateUpdate() {
		float newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 VecPosition = thisTransform.position;
		VecPosition.x = newPosition;
		thisTransform.position = VecPosition;
		
		newPosition = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		VecPosition = thisTransform.position;
		VecPosition.y = newPosition;
		thisTransform.position = VecPosition;
		cam.transform.LookAt(target);
	}
}
[System.Serializable]
public class SmoothFollow2Dmod : MonoBehaviour {
	public GameObject cam;
	public Transform target;
	public Transform player;
	public float smoothTime = 0.3F;
	private Transform thisTransform;
	private Vector2 velocity;
	
	public virtual void Start() {
		thisTransform = transform;
	}
	
	public virtual void LateUpdate() {
		float newPosition = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 VecPosition = thisTransform.position;
		VecPosition.x = newPosition;
		thisTransform.position = VecPosition;
		
		// Example: target y 9 and player y 6 give a goal of 9 - 2 = 7.
		newPosition = Mathf.SmoothDamp(thisTransform.position.y, (target.position.y - player.position.y/3), ref velocity.y, smoothTime);
		VecPosition = thisTransform.position;
		VecPosition.y = newPosition;
		thisTransform.position = VecPosition;
		cam.transform.LookAt(target);
	}
}
