using UnityEngine;

/// <summary>
/// Lobby tutorial holder. Its children carry one TutorialController each, and PlayTutorial starts
/// the one for the current group.
/// </summary>
public class TutorialPanel : BaseBehaviour
{
	public void PlayTutorial()
	{
		TutorialOrder group = TutorialMgr.PTR.GetTutorialGroup();
		System.Type type = null;
		switch (group)
		{
			case TutorialOrder.Gacha:		type = typeof(TutorialGacha);		break;
			case TutorialOrder.Hero:		type = typeof(TutorialHero);		break;
			case TutorialOrder.Merc:		type = typeof(TutorialMerc);		break;
			case TutorialOrder.Inven:		type = typeof(TutorialInven);		break;
			case TutorialOrder.FARM:		type = typeof(TutorialFarm);		break;
			case TutorialOrder.INFINITE:	type = typeof(TutorialInfinite);	break;
		}

		foreach (TutorialController controller in GetComponentsInChildren<TutorialController>(true))
		{
			if (controller.GetType() != type)
				continue;

			ObjectUtils.SetActive(obj, true);
			controller.showTutorial(group);
			return;
		}
	}
}
