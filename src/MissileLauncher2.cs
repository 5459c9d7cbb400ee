/*
 * Fires automatically while Fire1 is held, shows an on-screen ammo counter, and quits on Fire3.
 */
using UnityEngine;

[System.Serializable]
public class MissileLauncher2 : MonoBehaviour
{
	public Rigidbody projectile;
	public int speed;
	/// <summary>
	/// Frame counter: ammo drops every frame, but a bullet spawns only every third frame.
	/// </summary>
	public int i;
	public int P;
	
	public MissileLauncher2() {
		speed = 2000;
		P = 600;
	}
	
	public virtual void OnGUI()
	{
		GUI.Box(new Rect(500, 680, 622, 20), "Патроны :" + P);
		GUI.Box(new Rect(500, 660, 644, 20), "выход из игры НАЖАТЬ колёсико мыши! ");
	}
	
	public virtual void Update()
	{
		if (Input.GetButton("Fire3")) Application.Quit(); 
		if (Input.GetButton("Fire1")) {
			if (P<0) P = 0;
			if (P>0) {
				i++; 
				P = P-1;
				// Example: holding Fire1 for 9 frames takes 9 rounds from P and spawns 3 bullets,
				// on frames 3, 6 and 9.
				if (i>2) {  
					i = 0;
					Rigidbody bullet = (Rigidbody) Instantiate(projectile, 
						transform.position, transform.rotation);
					bullet.velocity = transform.TransformDirection(
						new Vector3(0, 0, speed));
				}
			}
		}
	}
}
