using UnityEngine;

public class Rotate : MonoBehaviour
{
	public int rotatespeed;
	// Use this for initialization
	public void Start () 
	{
	}
	
	
	// Update is called once per frame
	public void Update ()
	{
	transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + rotatespeed * Time.deltaTime, transform.eulerAngles.z);
	}
}
