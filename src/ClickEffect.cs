/*
 * Plays a touch effect where the primary mouse button goes down, reusing a fixed pool of five
 * effect objects in round-robin order.
 */
using UnityEngine;

public class ClickEffect : MonoBehaviour
{
	private const int MAX_EFFECTS = 5;

	private GameObject[] _arrEffects = new GameObject[MAX_EFFECTS];

	private int iEffIdx = 0;

	private void Awake()
	{
		for(int i=0; i<MAX_EFFECTS; i++)
		{
			GameObject eff = ResourceMgr.PTR.GetEffect("eff_touch",gameObject);
			_arrEffects[i] = eff;
		}
	}

	private void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 mousepos = Input.mousePosition;
			Vector3 orgwpos = UICamera.mainCamera.ScreenToWorldPoint(mousepos);
			// 변경한 값을 mousePos에 넣어준다.
			orgwpos.z = 2.77777777f;
			
			// Wraps back to slot 0 after the fifth click, so the sixth click reuses the first
			// effect.
			if( _arrEffects.Length <= iEffIdx)
			{
				iEffIdx = 0;
			}
			
			// A null slot is skipped without advancing the index, so that click shows nothing.
			if(_arrEffects[iEffIdx] != null)
			{
				_arrEffects[iEffIdx].transform.position = orgwpos;
				// Turning the effect off before on makes one that is still active go through
				// activation again.
				ObjectUtils.SetActive( _arrEffects[iEffIdx], false);
				ObjectUtils.SetActive( _arrEffects[iEffIdx], true);
				iEffIdx++;
			}
		}
    }
}
