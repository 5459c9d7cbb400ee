/*
 * Same explosion behaviour as Explosion, but each spawn also increments the shared static counter
 * K. Bonus, Pusk, Torpedirovano and MissileLauncher1 read K to react to ship hits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExplosionShip : MonoBehaviour
{
	public float explosionTime;
	/// <summary>
	/// K is static, so every instance shares one count, and that count outlives each destroyed
	/// explosion.
	/// </summary>
	[System.NonSerialized]
	public static int K;
	public float explosionRadius;
	public float explosionPower;
	
	public ExplosionShip() {
		explosionTime = 1.0f;
		explosionRadius = 5.0f;
		explosionPower = 2000.0f;
	}
	
	public virtual IEnumerator Start()
	{
		// K is incremented before anything else. MissileLauncher1 resets it to 0 when it has
		// reached 10 and the player fires.
		K=K+1;
		// Очищаем развалины взрыва
		Destroy(gameObject, explosionTime);
		// Отталкиваем физические объекты поблизости
		Collider[] colliders = Physics.OverlapSphere(transform.position, explosionRadius);
		
		int i = 0;
		while (i < colliders.Length) {
			Collider hit = colliders[i];
			if (hit.GetComponent<Rigidbody>()) {
				hit.GetComponent<Rigidbody>().AddExplosionForce(explosionPower, transform.position, explosionRadius);
			}
			i++;
		}
		
		// Проигрываем частицы взрыва в течении 0.5 секунды
		if (GetComponent<ParticleEmitter>()) {
			GetComponent<ParticleEmitter>().emit = true;
			yield return new WaitForSeconds(0.5f);
			GetComponent<ParticleEmitter>().emit = false;
		}
	}
}
