/*
 * Shows Texture1 once MissileLauncher1.P reaches zero or below, and Texture0 while any shots
 * remain; it checks every frame.
 */
using UnityEngine;

[System.Serializable]
public class Konec : MonoBehaviour
{
	public Texture2D Texture0;
	public Texture2D Texture1;
	
	public virtual void Update()
	{
		if (MissileLauncher1.P<=0) GetComponent<Renderer>().material.mainTexture=Texture1;
		if (MissileLauncher1.P>=1) GetComponent<Renderer>().material.mainTexture=Texture0;
	}
}
