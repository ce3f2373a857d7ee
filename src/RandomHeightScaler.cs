/*
 * Gives the object a random height of 25 to 124 on its y scale, then sets y position to half that.
 * For a unit-tall centred mesh, a draw of 60 gives position 30 and spans 0 to 60.
 */
using UnityEngine;
using System;

[Serializable]
public class RandomHeightScaler : MonoBehaviour
{
    public virtual void Start()
    {
        int RanNum;
        RanNum = UnityEngine.Random.Range(25, 125);
        float Ypos;
        transform.localScale = new Vector3(transform.localScale.x, RanNum, transform.localScale.z);
        Ypos = transform.localScale.y / 2;
        transform.position = new Vector3(transform.position.x, Ypos, transform.position.z);
    }
}
