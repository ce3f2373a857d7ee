using UnityEngine;

public class Rotate_swinging_arm : MonoBehaviour
{
public int Direction;

	// Use this for initialization
	public void Start ()
	{
	Direction = Random.Range(0,2);
	}
	
	// Update is called once per frame
	public void Update ()
	{
	if(Direction == 1)
	transform.RotateAround(transform.position, Vector3.up, -50 * Time.deltaTime);
	else
	transform.RotateAround(transform.position, Vector3.up, 50 * Time.deltaTime);
	}
}
