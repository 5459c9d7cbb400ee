/*
 * Shows a texture for the shots remaining, moving one texture forward on each Fire1 press from its
 * own count P. When ExplosionShip.K is 10, the count resets to 11.
 */
using UnityEngine;

[System.Serializable]
public class Pusk : MonoBehaviour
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
	public int P;
	
	public Pusk() {
		P = 11;
	}
	
	public virtual void Update() {
		if (ExplosionShip.K==10) P = 11;
		if (Input.GetButtonDown("Fire1")) {
			// P drops on every press with no lower bound, so once it passes 1 the texture stays at
			// Texture10.
			P = P-1;
			// Example: the first press takes P from 11 to 10 and shows Texture1; the tenth press
			// reaches 1 and shows Texture10.
			if (P==10) GetComponent<Renderer>().material.mainTexture=Texture1;
			if (P==9) GetComponent<Renderer>().material.mainTexture=Texture2;
			if (P==8) GetComponent<Renderer>().material.mainTexture=Texture3;
			if (P==7) GetComponent<Renderer>().material.mainTexture=Texture4;
			if (P==6) GetComponent<Renderer>().material.mainTexture=Texture5;
			if (P==5) GetComponent<Renderer>().material.mainTexture=Texture6;
			if (P==4) GetComponent<Renderer>().material.mainTexture=Texture7;
			if (P==3) GetComponent<Renderer>().material.mainTexture=Texture8;
			if (P==2) GetComponent<Renderer>().material.mainTexture=Texture9;
			if (P==1) GetComponent<Renderer>().material.mainTexture=Texture10;
		}
	}
}
