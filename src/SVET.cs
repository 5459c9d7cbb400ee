/*
 * Hides the mouse cursor once, when this object starts.
 */
using UnityEngine;

[System.Serializable]
public class SVET : MonoBehaviour
{
	public virtual void Start()
	{
		Screen.showCursor = false;
	}
}
