/*
 * When the object named Car enters this trigger, spawns a Bomber at height 35 above this trigger's
 * x position and removes the trigger, so it fires only once.
 */
using UnityEngine;

public class BomberTrigger : MonoBehaviour
{
public GameObject Bomber;
	
public void OnTriggerEnter (Collider collision)
		{
	if(collision.gameObject.name == "Car")
	{
	Instantiate(Bomber,new Vector3(transform.localPosition.x, 35, 0 ), Bomber.transform.rotation);
	Destroy(gameObject);
	}	
		}
}
