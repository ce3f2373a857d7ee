/*
 * Turns wireframe off before this camera renders, so its view draws solid.
 */
using UnityEngine;

public class Stop_wireframe : MonoBehaviour
{
public void OnPreRender() 
{
	GL.wireframe = false;
}
}
