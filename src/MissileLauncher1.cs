using UnityEngine;

[System.Serializable]
public class MissileLauncher1 : MonoBehaviour
{
	public Rigidbody projectile;
	public int speed;
	public Light svet;
	[System.NonSerialized]
	public static int P = 10;
	
	public MissileLauncher1() {
		speed = 10;
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit(); 
		if ((P>0 || ExplosionShip.K==10) && Input.GetButtonDown("Fire1")) {
			// After ten ship hits the supply refills, even when empty: P becomes 11, then this shot leaves 10.
			if (ExplosionShip.K==10) { P = 11; ExplosionShip.K=0; svet.enabled=true; }
			P = P-1;
			Rigidbody missile = (Rigidbody) Instantiate(projectile, transform.position, transform.rotation);
			missile.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
		}
		// The light goes off once no shots remain, and comes back with the refill.
		if (P<=0) svet.enabled=false;
	}
}
