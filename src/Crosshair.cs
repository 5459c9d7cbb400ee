/*
 * Draws a crosshair texture at the center of the screen, working out its rectangle once in Start.
 */
using UnityEngine;

[System.Serializable]
public class Crosshair : MonoBehaviour
{
	public Texture2D crosshairTexture;
	public Rect position;
	
	public virtual void Start()
	{
		// Example: a 1024x768 screen and a 32x32 texture give a rect at (496, 368); the position
		// is not recomputed if the screen is later resized.
		position= new Rect((Screen.width-crosshairTexture.width)/2, (Screen.height-crosshairTexture.height)/2, crosshairTexture.width, crosshairTexture.height);
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(position, crosshairTexture);
	}
}
