using UnityEngine;

public class Recycle : MonoBehaviour
{
public GameObject Car;
public int Max_distance; 
    
    // Update is called once per frame
	public void Update()
    {
	if(transform.position.x < Car.transform.position.x - Max_distance)
	Destroy(gameObject);
	}
	
	// this is an Awake
	public void Main ()
	{
	Car = GameObject.Find("Car");
	}
}
