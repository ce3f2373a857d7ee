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
        Vector3 temp = transform.localScale;
        float Ypos;
        transform.localScale = temp = new Vector3(temp.x, temp.y = RanNum, temp.z);
        Ypos = transform.localScale.y / 2;
        Vector3 temp2 = transform.position;
        transform.position = temp2 = new Vector3(temp2.x, temp2.y = Ypos, temp2.z);
    }
}
