/*
 * When the Car touches this pickup, plays a sound, adds one health with no upper cap and removes
 * the pickup.
 */
using UnityEngine;

public class Medkit : MonoBehaviour
{
public AudioClip Health_sound;

public void OnTriggerEnter (Collider collision)
		{
	if(collision.gameObject.name == "Car")
	{
	AudioSource.PlayClipAtPoint(Health_sound, collision.gameObject.transform.position);
	Player_stats.Health ++;
	Destroy(gameObject);
	}	
		}
}
