/*
 * On contact with the Car, plays a sound, grants 5 seconds of invulnerability with blinking,
 * replacing any time left, and removes itself.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
public AudioClip Shield_sound;
		
public void OnTriggerEnter (Collider collision)
		{
	if(collision.gameObject.name == "Car")
	{
	AudioSource.PlayClipAtPoint(Shield_sound, collision.gameObject.transform.position);
	Player_stats.invulnerable = 5;
	(collision.gameObject.GetComponent(typeof(Player_stats)) as Player_stats).Start_blinking(5);
	Destroy(gameObject);
	}	
		}
}
