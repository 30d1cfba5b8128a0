using UnityEngine;

/// <summary>
/// The draw-rate popup inside the shop prefab. It is only switched on and off.
/// </summary>
public class SummonProbabilityPopup : BaseBehaviour
{
	public bool isActive { get { return obj.activeSelf; } }

	public void Show()
	{
		ObjectUtils.SetActive(obj, true);
	}

	public void Hide()
	{
		ObjectUtils.SetActive(obj, false);
	}
}
