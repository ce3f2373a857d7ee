/*
 * Sets a default volume of 0.5 on first run, when PlayedBefore is unset and reads as 0.
 */
using UnityEngine;

public class Initialization : MonoBehaviour
{
	public void Awake()
	{
	if(PlayerPrefs.GetInt("PlayedBefore") == 0)
	{
	PlayerPrefs.SetFloat("Sound volume", 0.5f);
	PlayerPrefs.SetInt("PlayedBefore", 1);
	}
	}
	
	public void Update()
	{
	}
	
	public void Main ()
	{
	}
}
