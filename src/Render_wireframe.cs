/*
 * Renders this camera in wireframe, switching it back off after its render.
 */
using UnityEngine;

public class Render_wireframe : MonoBehaviour
{
public void OnPreRender() 
{
	GL.wireframe = true;
}

public void OnPostRender() 
{
	GL.wireframe = false;
}	
}
