using UnityEngine;

public class Rotate_spinner : MonoBehaviour
{
	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	transform.Rotate(Vector3.up * Time.deltaTime*120);
	}
}
