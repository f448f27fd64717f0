/*
 * Loads the build scene numbered toSceneNo as soon as an object tagged Player enters this 3D
 * trigger.
 */
using System;
using UnityEngine.SceneManagement;
using UnityEngine;

[System.Serializable]
public class trigger_toScene : MonoBehaviour {
	public int toSceneNo;
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
			SceneManager.LoadScene(toSceneNo);
	}
}
