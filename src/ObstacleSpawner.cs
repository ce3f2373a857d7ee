/*
 * Places at most one obstacle formation at this spawn point, once, when the object starts, and
 * only if the point lies past x = 100 along the track. A number drawn from 1 to 14 picks one of
 * fourteen formation prefabs, each with equal odds. The formation is created at the spawner's x so
 * that it lines up with this point on the track. Nothing is kept afterward: the formation is
 * created without a parent, and the spawner holds no reference to it.
 */
using UnityEngine;
using System;

[Serializable]
public class ObstacleSpawner : MonoBehaviour
{
    public GameObject Pillar;

    public GameObject Medkit;

    public GameObject BombPickup;

    public float ObstacleAmmount;

    /// <summary>
    /// The formation prefabs from here down are matched to draws 1 through 14 in Start, and each
    /// must be assigned for its draw to place anything.
    /// </summary>
    public GameObject Circular_minefield;

    public GameObject Loose_Pillar_field;

    public GameObject Archway;

    public GameObject Double_Archway;

    public GameObject Staggered_Pillar_field;

    public GameObject Swinging_arm;

    public GameObject Mined_Archway;

    public GameObject Mine_field_with_health;

    public GameObject Outer_walls;

    public GameObject Center_wall;

    public GameObject Mined_swinging_arm;

    public GameObject Spinner_arrow_formation;

    public GameObject slider;

    public GameObject Spinner_archway_with_shield;

    public virtual void Start()
    {
        int RanNum;
        // Circular_minefield
        if (transform.position.x > 100)
        {
            // Unity's integer Range excludes its upper bound, so this yields 1 to 14, exactly one
            // value per branch below. For example, a draw of 9 places Swinging_arm. Adding a
            // formation means raising 15 and adding a matching branch.
            RanNum = UnityEngine.Random.Range(1, 15);
            if (RanNum == 1)
            {
                // Like draws 6 to 9, this formation is placed at the spawner's full position but
                // keeps the prefab's own rotation.
                UnityEngine.Object.Instantiate(Circular_minefield, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Circular_minefield.transform.rotation);
            } // Loose_Pillar_field
            else if (RanNum == 2)
            {
                // Draws 2 to 5 take only x from the spawner. Their y and z come from the prefab's
                // stored position, so each keeps its designed height and z offset, and they take
                // the spawner's rotation.
                UnityEngine.Object.Instantiate(Loose_Pillar_field, new Vector3(transform.localPosition.x, Loose_Pillar_field.transform.localPosition.y, Loose_Pillar_field.transform.localPosition.z), transform.rotation);
            } // Archway
            else if (RanNum == 3)
            {
                UnityEngine.Object.Instantiate(Archway, new Vector3(transform.localPosition.x, Archway.transform.localPosition.y, Archway.transform.localPosition.z), transform.rotation);
            } // Double_Archway
            else if (RanNum == 4)
            {
                UnityEngine.Object.Instantiate(Double_Archway, new Vector3(transform.localPosition.x, Double_Archway.transform.localPosition.y, Double_Archway.transform.localPosition.z), transform.rotation);
            } // Staggered_Pillar_field
            else if (RanNum == 5)
            {
                UnityEngine.Object.Instantiate(Staggered_Pillar_field, new Vector3(transform.localPosition.x, Staggered_Pillar_field.transform.localPosition.y, Staggered_Pillar_field.transform.localPosition.z), transform.rotation);
            } // Mine_field_with_health
            else if (RanNum == 6)
            {
                UnityEngine.Object.Instantiate(Mine_field_with_health, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Mine_field_with_health.transform.rotation);
            } // Outer_walls
            else if (RanNum == 7)
            {
                UnityEngine.Object.Instantiate(Outer_walls, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Outer_walls.transform.rotation);
            } // Center_wall
            else if (RanNum == 8)
            {
                UnityEngine.Object.Instantiate(Center_wall, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Center_wall.transform.rotation);
            } // Swinging_arm
            else if (RanNum == 9)
            {
                UnityEngine.Object.Instantiate(Swinging_arm, new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z), Swinging_arm.transform.rotation);
            } // Mined_Archway
            else if (RanNum == 10)
            {
                // Draws 10 to 14 mix the two rules: x comes from the spawner, while y, z and
                // rotation come from the prefab.
                UnityEngine.Object.Instantiate(Mined_Archway, new Vector3(transform.localPosition.x, Mined_Archway.transform.localPosition.y, Mined_Archway.transform.localPosition.z), Mined_Archway.transform.rotation);
            } // Mined_swinging_arm
            else if (RanNum == 11)
            {
                UnityEngine.Object.Instantiate(Mined_swinging_arm, new Vector3(transform.localPosition.x, Mined_swinging_arm.transform.localPosition.y, Mined_swinging_arm.transform.localPosition.z), Mined_swinging_arm.transform.rotation);
            } // Spinner_arrow_formation
            else if (RanNum == 12)
            {
                UnityEngine.Object.Instantiate(Spinner_arrow_formation, new Vector3(transform.localPosition.x, Spinner_arrow_formation.transform.localPosition.y, Spinner_arrow_formation.transform.localPosition.z), Spinner_arrow_formation.transform.rotation);
            } // slider
            else if (RanNum == 13)
            {
                UnityEngine.Object.Instantiate(slider, new Vector3(transform.localPosition.x, slider.transform.localPosition.y, slider.transform.localPosition.z), slider.transform.rotation);
            } // Spinner_archway_with_shield
            else if (RanNum == 14)
            {
                UnityEngine.Object.Instantiate(Spinner_archway_with_shield, new Vector3(transform.localPosition.x, Spinner_archway_with_shield.transform.localPosition.y, Spinner_archway_with_shield.transform.localPosition.z), Spinner_archway_with_shield.transform.rotation);
            }
        }
    }
    /// <summary>
    /// Update does nothing, because all placement happens once in Start.
    /// </summary>
    public virtual void Update()
    {
    }
}
