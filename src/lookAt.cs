/*
 * Turns this object every frame so its forward axis points at player.
 */
using UnityEngine;

[System.Serializable]
public class lookAt : MonoBehaviour {
	public Transform player;
	
	public virtual void Update()
	{
		transform.LookAt(player);
	}
}
