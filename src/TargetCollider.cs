/*
 * A trigger for a monster actor. When a collider on the MON or P_MON layer enters, it saves its
 * color, switches the RGB to red and sends sendmgrAiAfterAttack with true to owner.
 */
using UnityEngine;

public class TargetCollider : MonoBehaviour
{

	public bool bColor;

    public Color   color = new Color(251,255,0,73);
    private Color teampColor = new Color(251, 255, 0, 73);

	private SphereCollider _sphere;

	[HideInInspector]
	public ActorType	actorType;
	[HideInInspector]
	public GameObject	owner;
	
	private void Awake()
	{
		UnityEngine.Gizmos.color = color;
		_sphere = collider as SphereCollider;
	} // Awake

	private void OnTriggerEnter(Collider other)
	{
		if(owner == null)
		{
			return;
		}// if end

		if(actorType != ActorType.MON)
		{
			return;
		}// if end

		//╚Ù║¾═¢╠ý║═╬´╬│╚²╠ý═³╝«║══¢╠ý║═╬´╬│╚²╠ý─Îâó
		if(other.gameObject.layer != (int)LAYER.MON &&
		   other.gameObject.layer != (int)LAYER.P_MON)
		{
			return;
		}// if end

        teampColor.r = color.r;
        teampColor.g = color.g;
        teampColor.b = color.b;
        teampColor.a = color.a;

        color.r = 255; 
        color.g = 0;
        color.b = 0;
		owner.SendMessage("sendmgrAiAfterAttack", true);
	}// OnTriggerEnter end

    /// <summary>
    /// Any exiting collider restores the saved RGB, including colliders the enter check ignored;
    /// alpha is left unchanged.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        color.r = teampColor.r;
        color.g = teampColor.g;
        color.b = teampColor.b;
    }
}
