/*
 * Base for trigger-driven colliders. Unity's trigger callbacks become OnCollider* virtuals that
 * subclasses override, receiving the other side's ColliderBase. Objects without one are ignored,
 * except on enter, where a collider whose name contains Spot is passed as the raw Collider
 * instead.
 */
using UnityEngine;

public abstract class ColliderBase : MonoBehaviour
{
	public				COLLIDERTYPE	TypeID;
	public				Transform		Appearance;
	
	protected virtual void OnColliderEnter(ColliderBase other){}
	protected virtual void OnColliderEnter(Collider other){}
	protected virtual void OnColliderStay(ColliderBase other){}
	protected virtual void OnColliderExit(ColliderBase other){}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.name.Contains("Spot") == true)
		{
			OnColliderEnter(other);
			return;
		}

		ColliderBase temp = other.GetComponent<ColliderBase>();
		if (temp == null)
			return;
		
		OnColliderEnter(temp);
	}
	
	private void OnTriggerStay(Collider other)
	{
		ColliderBase temp = other.GetComponent<ColliderBase>();
		
		if (temp == null)
			return;
		
		OnColliderStay(temp);
	}
	
	private void OnTriggerExit(Collider other)
	{
		ColliderBase temp = other.GetComponent<ColliderBase>();
		
		if (temp == null)
			return;
		
		OnColliderExit(temp);
	}
}
