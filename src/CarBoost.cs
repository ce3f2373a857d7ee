using UnityEngine;

public class CarBoost : MonoBehaviour
{
	public GameObject Car;
		
    // Use this for initialization
	public void Start()
    {
	print(Vector3.forward*(Car.rigidbody.velocity.x*5));
	rigidbody.AddRelativeForce(Vector3.up*(Car.rigidbody.velocity.z+6000));
    }

    // Update is called once per frame
    public void Update()
    {
       	
    }
	
	public void Main()
    {
	Car = GameObject.Find("Car");
    }
}
