using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on a random monster: when it has come out, one of its skills (nSkillIds) is picked at
/// random and used once the given clip has played.
/// </summary>
public class randomMonSetting : MonoBehaviour
{
	public int[] nSkillIds;

	public void randomResultSkill(AnimationClip clip)
	{
		if (nSkillIds == null || nSkillIds.Length == 0)
			return;

		int skillId = nSkillIds[Utils.Random(nSkillIds.Length)];
		StartCoroutine(_CoSkill(skillId, clip ? clip.length : 0f));
	}

	IEnumerator _CoSkill(int skillId, float delay)
	{
		yield return new WaitForSeconds(delay);
		SendMessage("SmRandomMonSkill", skillId);
	}
}
