/*
 * Tells the game GUI when this renderer becomes visible or invisible, passing the owning Actor
 * found in Awake.
 */
using UnityEngine;

public class CBecameVisibleActor : MonoBehaviour
{
	private Actor m_myActor;

	void Awake()
	{
		Transform t = transform;

		// Walks upward to the first Actor; if none exists, messages carry null.
		while (true)
		{
			m_myActor = t.GetComponent<Actor>();

			if (t.parent == null)
				break;

			t = t.parent;

			if (m_myActor)
				break;
		}
	}

	void OnBecameInvisible()
	{
		if (PlayMode.GetGUI() != null)
			PlayMode.GetGUI().SendMessage("SmInVisibleActor", m_myActor);
	}

	void OnBecameVisible()
	{
		if (PlayMode.GetGUI() != null)
			PlayMode.GetGUI().SendMessage("SmVisibleActor", m_myActor);
	}
}
