/*
 * Destroys whatever leaves this trigger volume, climbing to the topmost parent first so the whole
 * hierarchy is removed.
 */
using UnityEngine;

public class Done_DestroyByBoundary : MonoBehaviour
{
	private GameObject ToBeDestroyed;
	void OnTriggerExit(Collider other)
	{
		
		ToBeDestroyed = other.gameObject;
		while (ToBeDestroyed.transform.parent != null) {
			ToBeDestroyed = ToBeDestroyed.transform.parent.gameObject;
		}
		Destroy(ToBeDestroyed);
	}
}
