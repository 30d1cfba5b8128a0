using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One respawn rule of a stage step: when its condition (eType, with the HP, count or seconds in
/// iHp, the target gObj, the spot tPos) is met, MonMgr switches on lsMons and the stage its
/// mercenaries.
/// </summary>
public class RespawnRules
{
	public RespawnType		eType = RespawnType.NONE;
	public int				iHp;
	public GameObject		gObj;
	public Transform		tPos;
	public List<GameObject>	lsMons = new List<GameObject>();
	public List<GameObject>	lsMercenary = new List<GameObject>();
}
