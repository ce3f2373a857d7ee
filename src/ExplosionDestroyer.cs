/*
 * Destroys this object when it touches an object named exactly Explosion, the name FallExplosion
 * gives its spawns.
 */
using UnityEngine;

public class ExplosionDestroyer : MonoBehaviour
{
		
public void OnTriggerEnter (Collider collision)
		{
	if(collision.gameObject.name == "Explosion")
	Destroy(gameObject);
	}	
}
