using UnityEngine;

/// <summary>
/// The skill preview on a character of the character test scene (CharacterScenePlay adds it to
/// each root object that has a "Skill" child): the character's class and its object.
/// </summary>
public class InspectorPlay : MonoBehaviour
{
	public HeroClass	heroClass = HeroClass.CLASS_NONE;
	public GameObject	gCharactorObj;
}
