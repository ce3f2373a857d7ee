/*
 * Switches to fullscreen at the monitor's current resolution when the scene starts.
 */
using UnityEngine;

public class ResolutionSetter : MonoBehaviour 
{
	public void Start () 
	{
	Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
	}
	
	public void Update () 
	{	
	}
	
	// this is an Awake
	public void Main () 
	{	
	}
}
