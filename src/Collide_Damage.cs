/*
 * Obstacle trigger: a hit from the Car plays a crash sound and destroys the obstacle, but costs
 * speed and one health only when the invulnerability timer is at or below zero.
 */
using UnityEngine;

public class Collide_Damage : MonoBehaviour
{
//the speed that will be lost on hit
public float slowspeed;
public AudioClip Crash_sound;
	
public void OnTriggerEnter (Collider collision)
		{
	if(collision.gameObject.name == "Car")
	{
	AudioSource.PlayClipAtPoint(Crash_sound, collision.gameObject.transform.position);
	
	if(!(Player_stats.invulnerable>0))
	{
	collision.gameObject.rigidbody.AddRelativeForce(-Vector3.forward*slowspeed, ForceMode.Acceleration);
	Player_stats.Health --;
	// 1.25 seconds of invulnerability, matched by the blink length, so another obstacle hit within
	// that time does no damage.
	Player_stats.invulnerable = 1.25f;
	(collision.gameObject.GetComponent(typeof(Player_stats)) as Player_stats).Start_blinking(1.25f);
	}
	Destroy(gameObject);	
	}
		}
}
