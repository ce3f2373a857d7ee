/*
 * Pushes the rigidbody forward once at start, then adds forward acceleration every physics step
 * while its world x velocity is below Max_velocity.
 */
using UnityEngine;

public class Add_Speed : MonoBehaviour
{

public int StartSpeed;
public float Acceleration;
public int Max_velocity;


    // Use this for initialization
    public void Start()
    {
	rigidbody.AddRelativeForce(Vector3.forward*StartSpeed, ForceMode.Acceleration);
    }
    
    public void FixedUpdate()
    {
	if(rigidbody.velocity.x < Max_velocity)	
	rigidbody.AddRelativeForce(Vector3.forward*Acceleration, ForceMode.Acceleration);
    }

}
