/*
 * Moves the object back and forth along z between -11.5 and 11.5 at speed units per second.
 */
using UnityEngine;

public class Slide_slider : MonoBehaviour
{
public int direction;
public float speed;
	// Use this for initialization
	public void Start ()
	{	
	}
	
	// Update is called once per frame
	public void Update ()
	{
	// 1 means moving toward +z; any other value, including the 0 Main may pick and the 2 set at
	// the top end, means toward -z.
	if(direction == 1)
	{
	transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Time.deltaTime*speed);
		
	if(transform.position.z >= 11.5f)
	direction = 2;
	}
	else
	{
	transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - Time.deltaTime*speed);
	
	if(transform.position.z <= -11.5f)
	direction = 1;
	}	
	}
	public void Main()
	{
	direction = Random.Range(0,2);
	}
}
