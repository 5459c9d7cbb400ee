/*
 * Explosion effect identical to Explosion: it destroys itself after explosionTime, applies
 * explosion force to rigidbodies within explosionRadius, then emits particles for half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExplosionTorped : MonoBehaviour
{
	public float explosionTime;
	[System.NonSerialized]
	public static int T;
	public float explosionRadius;
	public float explosionPower;
	
	public ExplosionTorped() {
		explosionTime = 1.0f;
		explosionRadius = 5.0f;
		explosionPower = 2000.0f;
	}
	
	/// <summary>
	/// Start is a coroutine; Unity resumes it after the wait only if the object has not been
	/// destroyed by then.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// Очищаем развалины взрыва
		Destroy(gameObject, explosionTime);
		// Отталкиваем физические объекты поблизости
		Collider[] colliders = Physics.OverlapSphere(transform.position, explosionRadius);
		
		int i = 0;
		// If the overlap returns no colliders, the loop body never runs and no force is applied.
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
