/*
 * Moves a ball that enters this trigger to the paired teleport and plays a spawned effect, a sound
 * and an animation at both ends.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleport : MonoBehaviour
{
	public GameObject otherTeleport;

	public void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.tag == "Ball")
		{
			UnityEngine.Object.Instantiate(Resources.Load("TeleportEffect"), gameObject.transform.position, Quaternion.identity);
			if (PlayerPrefs.GetInt("SoundBoolean") == 0)
			{
				((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
			}
			((Animation)gameObject.GetComponent(typeof(Animation))).Play();
			((Animation)otherTeleport.GetComponent(typeof(Animation))).Play();
			UnityEngine.Object.Instantiate(Resources.Load("TeleportEffect"), otherTeleport.transform.position, Quaternion.identity);
			collider.transform.position = otherTeleport.transform.position;
			// Clearing the Ball tag means a Teleport trigger the ball lands in ignores it, so it
			// is not sent straight back.
			collider.gameObject.tag = "Untagged";
		}
	}
}
