/*
 * Each physics step a Player stays inside this 3D trigger, the player object's y scale moves 0.05
 * toward smalest, shrinking or growing as needed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trigger_smaler : MonoBehaviour {
	public GameObject player;
	public float smalest;
	object activ;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			if (player.transform.localScale.y > smalest)
				player.transform.localScale = (player.transform.localScale - new Vector3(0, 0.05F, 0));
			// A scale exactly equal to smalest matches neither test, so it stops changing there.
			if (player.transform.localScale.y < smalest)
				player.transform.localScale = (player.transform.localScale + new Vector3(0, 0.05F, 0));
		}
	}
	
	public virtual IEnumerator lightout()
	{
		yield return new WaitForSeconds(2.2F);
		activ = 1;
	}
}
