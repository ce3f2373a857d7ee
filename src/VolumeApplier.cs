using UnityEngine;

public class VolumeApplier : MonoBehaviour
{
	// Use this for initialization
	public void Start () 
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
	AudioListener.volume = PlayerPrefs.GetFloat("Sound volume");
	}
	
	public void Main ()
	{
	
	}
}
