/*
 * Draws the end-of-run screen: a centered box sized as fractions of the screen, the distance saved
 * under "Player Score", and buttons to replay or go to the menu.
 */
using UnityEngine;

public class Display_Score : MonoBehaviour
{
public float box_width;
public float box_height;
public float vertical_offset;
//-------

public GUISkin GUI_Skin;
public float button_width;
public float button_height;
public float button_spacing;
public float button_offset;
//------

    public void OnGUI()
	{
	GUI.skin = GUI_Skin;
	
	GUI.Box(new Rect(Screen.width/2-Screen.width*box_width/2, Screen.height/2-Screen.height*box_height/2,Screen.width*box_width,Screen.height*box_height), " ");
		
	GUI.Label(new Rect(0, Screen.height*0.1f, Screen.width, Screen.height*0.1f), "You drove " + PlayerPrefs.GetInt("Player Score") + " meters.");
		
	// Buttons stack by index, each step being (button_spacing+button_height)*Screen.height; with
	// height 1000, spacing 0.02, button 0.1 and offset 0.05, New Game's top is at 550 and Main
	// Menu's at 670.
	if (GUI.Button (new Rect (Screen.width/2-(Screen.width*button_width)/2,Screen.height/2+(0*(button_spacing*Screen.height+Screen.height*button_height))+(Screen.height*button_offset),Screen.width*button_width,Screen.height*button_height), "New Game"))
	Application.LoadLevel("Game");
	
	if (GUI.Button (new Rect (Screen.width/2-(Screen.width*button_width)/2,Screen.height/2+(1*(button_spacing*Screen.height+Screen.height*button_height))+(Screen.height*button_offset),Screen.width*button_width,Screen.height*button_height), "Main Menu"))
	Application.LoadLevel("Menu");
	}
	
	public void Main ()
	{
	vertical_offset = Screen.width*0.15f;
	}
}
