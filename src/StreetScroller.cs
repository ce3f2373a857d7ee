/*
 * Recycles road: once a piece falls more than Max_distance behind the car along x, a new Street
 * piece appears 500 units further ahead and this one is destroyed.
 */
using UnityEngine;
using System;

[Serializable]
public class StreetScroller : MonoBehaviour
{
    public GameObject Street;

    public GameObject Car;

    public int Max_distance;

    public virtual void Update()
    {
        // With Max_distance 200 and the car at x 450, a piece at 240 is recycled, since 240 < 250,
        // and its replacement appears at 740.
        if (transform.position.x < Car.transform.position.x - Max_distance)
        {
            UnityEngine.Object.Instantiate(Street, new Vector3(transform.position.x + 500, transform.position.y, transform.position.z), transform.rotation);
            Destroy(gameObject);
        }
    }
    public virtual void Main()
    {
        // Car must be set, either here or in the inspector, before Update reads its position.
        Car = GameObject.Find("Car");
    }
}
