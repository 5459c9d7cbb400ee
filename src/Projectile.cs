/*
 * On its first collision, spawns the explosion prefab at the first contact point, oriented along
 * the surface normal, then destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Projectile : MonoBehaviour
{
	public GameObject explosion;
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		ContactPoint contact = collision.contacts[0];
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Instantiate(explosion, contact.point, rot);
		Destroy(gameObject);
	}
}
