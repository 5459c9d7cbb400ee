/*
 * Swaps this object's texture every frame: Texture1 while ExplosionShip.K equals 10, Texture0 for
 * any other count.
 */
using UnityEngine;

[System.Serializable]
public class Bonus : MonoBehaviour
{
	public Texture2D Texture0;
	public Texture2D Texture1;
	
	public virtual void Update()
	{
		if (ExplosionShip.K==10) GetComponent<Renderer>().material.mainTexture=Texture1;
		if (ExplosionShip.K!=10) GetComponent<Renderer>().material.mainTexture=Texture0;
	}
}
