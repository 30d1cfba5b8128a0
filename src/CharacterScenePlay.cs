using UnityEngine;

#if UNITY_EDITOR
using UnityEditor;
#endif

[System.Serializable]
public class CSkillPlayInfo
{
	public int 			nId = 0;
	public string 		skillName;
	public bool 		SkillFoldout = false;
	public bool 		AniFoldout = false;
	public GameObject 	gCharacterObj = null;
	public HeroClass 	heroClass = HeroClass.CLASS_NONE;
	public Animation 	Ani;
	public AnimationClip IdleClip;
	
	public itemEquip	itemEquip;
	public int			WeaponR;
	public int			WeaponL;
	public int			Armor;
	
	public bool 		AniListLoopSetting = false;
	public bool[] 		bLoop;
}

public class CharacterScenePlay : MonoBehaviour
{
	void Awake()
	{
		if( !Application.isPlaying )
			return;
		
		GameObject[] obj_all = FindObjectsOfType(typeof(GameObject)) as GameObject[];
		int cnt = obj_all.Length;
		for(int i =0; i < cnt; ++i)
		{
			GameObject charactor = obj_all[i];
			if( charactor.activeSelf == false || charactor.activeInHierarchy == false )
				continue;
			
			if( charactor.transform.parent != null )
				continue;

			if( charactor.transform.childCount == 0 )
				continue;

			Transform skillTransfrom = charactor.transform.Find("Skill");
			if( skillTransfrom == null )
				continue;
			
			InspectorPlay skillEdit = charactor.AddComponent<InspectorPlay>();
			if(skillEdit)
			{
				skillEdit.heroClass = HeroClass.CLASS_NONE;

				if( charactor.name.ToLower().Contains("noo") )
				{
					skillEdit.heroClass = HeroClass.CLASS_NOO;
				}
				if( charactor.name.ToLower().Contains("coon") )
				{
					skillEdit.heroClass = HeroClass.CLASS_COON;
				}
				if( charactor.name.ToLower().Contains("xiana") )
				{
					skillEdit.heroClass = HeroClass.CLASS_XIANA;
				}
								
				skillEdit.gCharactorObj = charactor.gameObject;
			}
		}
	}
}
