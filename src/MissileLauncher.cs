/*
 * Fires a rigidbody projectile forward on each Fire1 press, with a random chance of misfiring,
 * until this instance's own supply P runs out.
 */
using UnityEngine;

[System.Serializable]
public class MissileLauncher : MonoBehaviour
{
	public Rigidbody projectile;
	public int speed;
	public int P;
	
	public MissileLauncher() {
		speed = 20;
		P = 11;
	}
	
	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire1")) {
			// Integer Random.Range excludes the upper bound, so i is 1 to 99, and i<65 fires on 64
			// of those 99 values.
			int i = Random.Range(1, 100);
			if (i<65 && P>0) { P = P-1;
				Rigidbody missile = (Rigidbody) Instantiate(projectile, transform.position, transform.rotation);
				missile.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
				
				// Stops the missile from colliding with the launcher's root collider as it spawns.
				Physics.IgnoreCollision(missile.GetComponent<Collider>(), transform.root.GetComponent<Collider>());
			}
		}
	}
}
