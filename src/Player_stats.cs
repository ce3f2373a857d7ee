/*
 * Keeps health and the invulnerability timer as statics that pickups and obstacles change. It ends
 * the run, saving the car's x position as the score and loading Score, once health is gone or
 * forward speed drops to minspeed, and it drives the hit blink.
 */
using UnityEngine;
using System.Collections;

public class Player_stats : MonoBehaviour
{
public int minspeed;
[System.NonSerialized]
public static int Health;
public GameObject car_model;
[System.NonSerialized]
public static float invulnerable;
[System.NonSerialized]
public static int Score;

	// Use this for initialization
	public void Start ()
	{
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(Time.timeSinceLevelLoad>0.1f)
	{
	
	if(Health<=0)
	{
	PlayerPrefs.SetInt("Player Score",(int) transform.position.x);
	Application.LoadLevel("Score");
	}
		
	if(rigidbody.velocity.x<=minspeed)
	{
	PlayerPrefs.SetInt("Player Score", (int) transform.position.x);
	Application.LoadLevel("Score");
	}

	}
	


	// The timer keeps falling below zero; at or below zero the model is forced visible, clearing a
	// blink left mid-hide.
	invulnerable = invulnerable-Time.deltaTime;
	
	if(invulnerable <= 0)	
	car_model.renderer.enabled = true;
	}
	
	public void Start_blinking(float time) 
	{
	StartCoroutine(Blink(time));
	}
	
	public IEnumerator Blink(float waitTime) 
	{
	GameObject car_model = GameObject.Find("Car/Car_Model");
	
    // Each loop hides the model and then shows it, 0.1 s each, so a 1.25 s blink runs 7 cycles and
    // ends about 1.4 s after it starts.
    var endTime = Time.time + waitTime;
    
    while(Time.time < endTime)
    {
        car_model.renderer.enabled = false;
        yield return new WaitForSeconds(0.1f);
        car_model.renderer.enabled = true;
        yield return new WaitForSeconds(0.1f);
    }
	}
	
// this acts as an Awake
public void Main ()
	{
    Health = 3;
	car_model = GameObject.Find("Car/Car_Model");
	}
}
