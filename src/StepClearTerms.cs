using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One clear condition of a stage step: its type, the object to move, protect or remove (gObj,
/// lsGos), the spot to reach (tPos) and the seconds for the timed kinds (iTime).
/// </summary>
public class StepClearTerms
{
	public StepClearType	eType;
	public int				iHp;
	public int				iTime;
	public GameObject		gObj;
	public Transform		tPos;
	public List<GameObject>	lsGos = new List<GameObject>();
}
