/*
 * Grows the object uniformly until its x scale passes MaxSize, then shrinks it ten times faster
 * and destroys it once its x scale drops below 1.
 */
using UnityEngine;

public class ScaleGrower : MonoBehaviour {
	public int growspeed;
	
    public float MaxSize;
   	public bool IsGrowing;
	
	// Use this for initialization
	public void Start () 
	{

    }
    // Update is called once per frame
    public void Update () {
       
		if(IsGrowing==true)
		{
        // With growspeed 2 at 0.02 s per frame, each axis grows 0.04 a frame and later shrinks 0.4
        // a frame.
        transform.localScale = new Vector3(transform.localScale.x + growspeed * Time.deltaTime, transform.localScale.y, transform.localScale.z);
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y + growspeed * Time.deltaTime, transform.localScale.z); 
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z + growspeed * Time.deltaTime);
		}
		
		else
        {
       transform.localScale = new Vector3(transform.localScale.x - growspeed * Time.deltaTime * 10, transform.localScale.y, transform.localScale.z); 
       transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y - growspeed * Time.deltaTime * 10, transform.localScale.z); 
       transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z - growspeed * Time.deltaTime * 10);
		}
		
        // Only x is tested, but all three axes change by the same amount each frame.
        if(transform.localScale.x > MaxSize)
        IsGrowing = false;

        // This also runs while growing, so an object starting below 1 that doesn't pass 1 in its
        // first frame is destroyed at once.
        if (transform.localScale.x < 1)
		Destroy(gameObject);
    }
	
	// Use this for initialization
	public void Main () {
	IsGrowing = true;
    }
}
