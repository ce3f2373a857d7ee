/*
 * Steers the car sideways along z from the arrow or A/D keys, with force scaled by forward x speed
 * and z speed capped at Max_velocity; with no steering key held, z velocity decays by 10% per
 * physics step, e.g. 10, 9, 8.1.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
public int MovementSpeed;
public float Max_velocity;

public float Speed_modifier;

	public void FixedUpdate()
    {
		// At x velocity 50 the modifier is 2, doubling MovementSpeed; at rest there is no steering
		// force.
		Speed_modifier = rigidbody.velocity.x/25;
		
	//Horizontal movement
	if(rigidbody.velocity.z > ((-1)*Max_velocity))
	if (Input.GetKey(KeyCode.RightArrow))
			rigidbody.AddRelativeForce(Vector3.right*MovementSpeed*Speed_modifier);
	else if (Input.GetKey(KeyCode.D))
			rigidbody.AddRelativeForce(Vector3.right*MovementSpeed*Speed_modifier);
	
	
	// The left guard stops at +Max_velocity and the right guard at -Max_velocity; A or D acts only
	// when the matching arrow isn't held.
	if(rigidbody.velocity.z < Max_velocity)
    if (Input.GetKey(KeyCode.LeftArrow))
			rigidbody.AddRelativeForce(Vector3.left*MovementSpeed*Speed_modifier); 
	else if (Input.GetKey(KeyCode.A))
			rigidbody.AddRelativeForce(Vector3.left*MovementSpeed*Speed_modifier);


	//Decelleration for the horizontal position
	if(!(Input.GetKey(KeyCode.A)|| Input.GetKey(KeyCode.D)|| Input.GetKey(KeyCode.LeftArrow)|| Input.GetKey(KeyCode.RightArrow)))
			rigidbody.velocity = new Vector3(rigidbody.velocity.x, rigidbody.velocity.y, rigidbody.velocity.z*0.9f);

    }
}
