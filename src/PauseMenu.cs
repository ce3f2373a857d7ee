/*
 * Shows the health counter in the top-left corner and toggles pause on P by setting Time.timeScale
 * to 0 or 1.
 */
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
public bool paused; 
public GUISkin GUI_Skin;

public void OnGUI ()
	{
	GUI.skin = GUI_Skin;
	
	GUI.Box(new Rect(0,(Screen.height*0.05f)/2-(Screen.height*0.01f),Screen.width*0.12f,Screen.height*0.05f), " ");
	GUI.Label(new Rect(Screen.width*0.01f,(Screen.height*0.05f)/2-(Screen.height*0.01f),Screen.width*0.1f,Screen.height*0.05f), "Health: "+Player_stats.Health);
	
	if(paused == true)
	GUI.Label(new Rect(0,Screen.height/2,Screen.width,Screen.height*0.1f), "Press P to unpause the game");
	}

	public void Update()
	{
	//Pause/unpauze
   if (Input.GetKeyDown(KeyCode.P))
   	if(!paused)
   	{
 	// Update keeps running at timeScale 0, so the next P press can still unpause.
 	Time.timeScale = 0;
    paused = true;
    } 
   else if (paused == true)
    {
	
   	Time.timeScale = 1;
    paused = false;
    }
	}
}
