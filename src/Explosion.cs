/*
 * Runs an explosion effect when spawned: it schedules its own destruction, pushes nearby
 * rigidbodies outward and emits particles for a short time. Start runs as a coroutine so the
 * emitter can be switched off after a half-second wait.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Explosion : MonoBehaviour
{
	public float explosionTime;
	public float explosionRadius;
	public float explosionPower;
	
	/// <summary>
	/// These are constructor defaults; values serialized on the component in the inspector replace
	/// them.
	/// </summary>
	public Explosion() {
		explosionTime = 1.0f;
		explosionRadius = 5.0f;
		explosionPower = 2000.0f;
	}
	
	public virtual IEnumerator Start()
	{
		// Очищаем развалины взрыва
		Destroy(gameObject, explosionTime);
		// Отталкиваем физические объекты поблизости
		Collider[] colliders = Physics.OverlapSphere(transform.position, explosionRadius);
		
		int i = 0;
		while (i < colliders.Length) {
			Collider hit = colliders[i];
			// Colliders without a Rigidbody are skipped, since only rigidbodies can take the
			// force.
			if (hit.GetComponent<Rigidbody>()) {
				// The force weakens with distance from the center and reaches zero at
				// explosionRadius.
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
