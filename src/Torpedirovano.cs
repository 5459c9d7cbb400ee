/*
 * Shows a hit-count texture, choosing Texture1 through Texture10 from ExplosionShip.K every frame.
 */
using UnityEngine;

[System.Serializable]
public class Torpedirovano : MonoBehaviour
{
	public Texture2D Texture0;
	public Texture2D Texture1;
	public Texture2D Texture2;
	public Texture2D Texture3;
	public Texture2D Texture4;
	public Texture2D Texture5;
	public Texture2D Texture6;
	public Texture2D Texture7;
	public Texture2D Texture8;
	public Texture2D Texture9;
	public Texture2D Texture10;
	
	public virtual void Update()
	{
		// A K of 0 or above 10 matches no branch, so the previous texture stays; Texture0 is never
		// assigned here.
		if (ExplosionShip.K==1) GetComponent<Renderer>().material.mainTexture=Texture1;
		if (ExplosionShip.K==2) GetComponent<Renderer>().material.mainTexture=Texture2;
		if (ExplosionShip.K==3) GetComponent<Renderer>().material.mainTexture=Texture3;
		if (ExplosionShip.K==4) GetComponent<Renderer>().material.mainTexture=Texture4;
		if (ExplosionShip.K==5) GetComponent<Renderer>().material.mainTexture=Texture5;
		if (ExplosionShip.K==6) GetComponent<Renderer>().material.mainTexture=Texture6;
		if (ExplosionShip.K==7) GetComponent<Renderer>().material.mainTexture=Texture7;
		if (ExplosionShip.K==8) GetComponent<Renderer>().material.mainTexture=Texture8;
		if (ExplosionShip.K==9) GetComponent<Renderer>().material.mainTexture=Texture9;
		// At 10 the last texture appears. After MissileLauncher1 resets K to 0, Texture10 still
		// stays until K reaches 1.
		if (ExplosionShip.K==10) GetComponent<Renderer>().material.mainTexture=Texture10;
	}
}
