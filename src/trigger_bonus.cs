/*
 * A pickup that reacts when an object tagged Player enters its 2D trigger: it optionally plays the
 * explo_on animation state, plays its AudioSource clip, and spawns a Resources prefab at its
 * position with its y rotation. It then moves the collider far away and runs end, which hides or
 * destroys the object and removes the particle clone after two seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class trigger_bonus : MonoBehaviour {
	public bool playAnimation = false;
	public float aniDuration = 1.0F;
	public bool playSound = false;
	public bool playParticle = false;
	public string particleName;
	AudioClip sound;
	Animator _animator;
	AudioSource _audio;
	SpriteRenderer _sprite;
	Collider2D _trigger;
	int timeToDestroy = 2;
	
	public virtual void Start()
	{
		float wait_end = 0.5F;
		_sprite = GetComponent<SpriteRenderer>();
		_trigger = GetComponent<Collider2D>();
		if (playAnimation)
			_animator = GetComponent<Animator>();
		if (playSound)
		{
			_audio = GetComponent<AudioSource>();
			_sprite = GetComponent<SpriteRenderer>();
			sound = _audio.clip;
			timeToDestroy = (int)wait_end;
		}
	}
	
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			if (playAnimation)
				_animator.Play("explo_on");
			if (playSound)
			{
				_audio.clip = sound;
				_audio.Play();
			}
			if (playParticle)
			{
				// Without an animation the sprite is hidden at once; with one, end hides it after
				// aniDuration.
				if (!playAnimation)
					_sprite.enabled = false;
				GameObject PS = (GameObject)Instantiate(Resources.Load(particleName));
				PS.transform.position = transform.position;
				float rot = transform.eulerAngles.y;
				Vector3 eul = PS.transform.eulerAngles;
				PS.transform.eulerAngles = new Vector3(eul.x, rot, eul.z);
			}
			Vector2 offset = _trigger.offset;
			// Moving the trigger 1000 units down keeps the player from entering it again.
			offset.y = -1000;
			_trigger.offset = offset;
			StartCoroutine(end());
			Debug.Log("enter");
		}
	}
	
	public virtual IEnumerator end()
	{
		// With an animation the object is destroyed after aniDuration, or only hidden until the
		// particle cleanup, since destroying it stops this coroutine.
		if (playAnimation)
		{
			yield return new WaitForSeconds(aniDuration);
			if (playParticle)
				_sprite.enabled = false;
			else
				Destroy(this.gameObject);
		}
		if (playSound && !playAnimation)
			_sprite.enabled = false;
		if (playParticle)
		{
			yield return new WaitForSeconds(2);
			// The clone is found by its Instantiate name, particleName plus "(Clone)", and Find
			// returns the first match.
			GameObject PS = GameObject.Find(particleName + "(Clone)");
			Destroy(PS);
			if (playAnimation)
				Destroy(this.gameObject);
		}
	}
}
