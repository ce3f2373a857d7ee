using UnityEngine;

public class NoSleep : MonoBehaviour
{
    // Update is called once per frame
  public void Update ()

	{
	if(rigidbody.IsSleeping())
	rigidbody.WakeUp();
	}
}
