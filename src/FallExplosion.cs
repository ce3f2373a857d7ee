/*
 * Once this object drops below Explode_height, it is replaced by an Explosion instance at the same
 * spot.
 */
using UnityEngine;

public class FallExplosion : MonoBehaviour {
	public GameObject Explosion;
	public GameObject New_Explosion;
	public float Explode_height;

	// Update is called once per frame
	public void Update () {
		if(transform.position.y < Explode_height)
		{
			New_Explosion = (GameObject) Instantiate(Explosion, transform.position, Explosion.transform.rotation);
			// Renaming drops the (Clone) suffix Instantiate adds, so ExplosionDestroyer's exact
			// name check matches.
			New_Explosion.name = "Explosion";
			Destroy(gameObject);
		}	
	}
}
