using UnityEngine;

public class DropBomb : MonoBehaviour
{
    public bool Can_Drop;
	public GameObject Bomb;
	public GameObject Car;
	public float Drop_Distance;

    // Update is called once per frame
    public void Update()
    {
	

	if(transform.position.x > Car.transform.position.x + Drop_Distance)
	if(Can_Drop == true)
	{
	Instantiate(Bomb, transform.position, Bomb.transform.rotation);
    Can_Drop = false;
	}
    }
	
	// this serves as an Awake
	public void Main ()
	{
	Can_Drop = true;
	Car = GameObject.Find("Car");
	}
}
