/*
 * Draws the main menu with immediate-mode GUI, switching between a main page and a credits page by
 * the Menu_layer string, which Start sets to the main page. The main page's volume slider writes
 * straight into the "Sound volume" preference, and its buttons load the Game or Score scene or
 * open the credits page.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
//internal vars
public float button_width;
public float button_height;
public float button_x;
public float button_y;
public float button_spacing;
//-------

public GUISkin GUI_Skin;
public float box_width;
public float box_height;
public float box_offset; 
public string Menu_layer;
//-------

// Use this for initialization
    public void Start()
    {
        Menu_layer = "Main Menu";
    }

    public void OnGUI()
	{
	GUI.skin = GUI_Skin;
	
	switch(Menu_layer)
		{
		case "Main Menu":
		
		// The slider reads the stored volume and writes the result back on every GUI call, kept in
		// the range 0 to 1.
		PlayerPrefs.SetFloat("Sound volume", GUI.HorizontalSlider(new Rect(Screen.width/10*7.8f,Screen.height/10*9,Screen.width*0.2f,Screen.height*0.05f),PlayerPrefs.GetFloat("Sound volume"),0.0f,1.0f));
		GUI.Label(new Rect(Screen.width/10*7.8f,Screen.height/10*9,Screen.width*0.2f,Screen.height*0.05f), "Volume");
		
		GUI.Box(new Rect(Screen.width/2-Screen.width*box_width/2,Screen.height/2-Screen.height*box_height/2-Screen.height*box_offset,Screen.width*box_width,Screen.height*box_height), " ");
		
		// button_x is the column's center, and rows 1 to 3 step down by button_spacing pixels plus
		// button_height of the screen; with height 1000, button_y 245, spacing 20 and
		// button_height 0.1, rows start at 365, 485 and 605.
		if (GUI.Button (new Rect (button_x-(Screen.width*button_width)/2,button_y+(1*(button_spacing+Screen.height*button_height)),Screen.width*button_width,Screen.height*button_height), "New Game"))
		Application.LoadLevel("Game");
		
		if (GUI.Button (new Rect (button_x-(Screen.width*button_width)/2,button_y+(2*(button_spacing+Screen.height*button_height)),Screen.width*button_width,Screen.height*button_height), "Score"))
		Application.LoadLevel("Score");
		
		if (GUI.Button (new Rect (button_x-(Screen.width*button_width)/2,button_y+(3*(button_spacing+Screen.height*button_height)),Screen.width*button_width,Screen.height*button_height), "Credits"))
		Menu_layer = "Credits";
		
		break;
		
		case "Credits":
		
		// The credits panel is 40% by 60% of the screen, centered and shifted down by 15% of the
		// screen height.
		GUI.Box(new Rect(Screen.width/2-(Screen.width*0.4f)/2,Screen.height/2-(Screen.height*0.6f)/2+Screen.height*0.15f,Screen.width*0.4f,Screen.height*0.6f), " ");
		// Credit lines sit 0.1 of the screen height apart, from -0.1 to 0.2 around the center,
		// inset by 1.2% of the width.
		GUI.Label(new Rect(Screen.width/2-(Screen.width*0.4f)/2+Screen.width*0.012f, Screen.height/2-(Screen.height*0.15f)/2+Screen.height*-0.1f+Screen.height*0.075f, Screen.width*0.4f, Screen.height*0.1f), "Game design by Jordan Hale");
		GUI.Label(new Rect(Screen.width/2-(Screen.width*0.4f)/2+Screen.width*0.012f, Screen.height/2-(Screen.height*0.15f)/2+Screen.height*0+Screen.height*0.075f, Screen.width*0.4f, Screen.height*0.1f), "Music by KLM www.music-studio.example");
		GUI.Label(new Rect(Screen.width/2-(Screen.width*0.4f)/2+Screen.width*0.012f, Screen.height/2-(Screen.height*0.15f)/2+Screen.height*0.1f+Screen.height*0.075f, Screen.width*0.4f, Screen.height*0.1f), "Crash sound effect by SoundFan");
		GUI.Label(new Rect(Screen.width/2-(Screen.width*0.4f)/2+Screen.width*0.012f, Screen.height/2-(Screen.height*0.15f)/2+Screen.height*0.2f+Screen.height*0.075f, Screen.width*0.4f, Screen.height*0.1f), "Health sound effect by AudioMaker");
		
		if (GUI.Button (new Rect (Screen.width/2-(Screen.width*0.35f)/2,Screen.height/2-(Screen.height*0.15f)/2+Screen.height*0.3f+Screen.height*0.1f,Screen.width*0.35f,Screen.height*0.1f), "Back"))
		Menu_layer = "Main Menu";
		
		break;	
		}
	}
	
	public void Main ()
	{
	// Screen.width is an int, so the halving truncates; a width of 1025 gives 512.
	button_x = Screen.width/2;
	button_y = Screen.height*0.245f;
	}
}
