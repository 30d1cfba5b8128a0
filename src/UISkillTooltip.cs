/*
 * Shows a skill title and description in a popup placed beside a target widget. GetObject loads
 * the prefab, adds a scale-in tween and parents the tooltip to the target's parent. It measures
 * the screen's right-middle point in that local space and picks one of four corner pivots from it,
 * then sets the panel depth above the target's panel. Clicking the tooltip destroys it.
 */
using UnityEngine;

public class UISkillTooltip : BaseBehaviour
{
	/// <summary>
	/// Shift applied on both axes after the pivot is placed on the target; the signs follow the
	/// pivot corner, so BottomLeft moves 25 left and 25 down.
	/// </summary>
	private const int GRADATION_SIZE = 25;

	private UIWidget wPopup;
	private UILabel lbSkillTitle;
	private UILabel lbSkillDesc;

	#region UIV3
	/// <summary>
	/// Reports 0 before onCreate has found the popup widget; the placement checks in GetObject then
	/// use the target position alone.
	/// </summary>
	public int iPopupWidth
	{
		get {
			return null == wPopup ? 0 : wPopup.width;
		}
	}
	
	public int iPopupHeight
	{
		get {
			return null == wPopup ? 0 : wPopup.height;
		}
	}
	#endregion

	protected override void onCreate ()
	{
		base.onCreate ();

		wPopup		= ObjectUtils.GetChild<UIWidget>(this, "Popup");
		lbSkillTitle= ObjectUtils.GetChild<UILabel>(wPopup, "lb_title");
		lbSkillDesc	= ObjectUtils.GetChild<UILabel>(wPopup, "lb_desc");
	}
	
	public void show(string title, string desc)
	{
		lbSkillTitle.text = title;
		lbSkillDesc.text = desc;
	}

	public void setPopupPosition(UIWidget.Pivot pivot, Transform target)
	{
		wPopup.pivot = pivot;
		// The pivot corner is placed at the target's world position before the local offset is
		// applied.
		wPopup.transform.position = target.position;

		Vector3 pos = wPopup.transform.localPosition;

		switch(pivot)
		{
		case UIWidget.Pivot.BottomLeft:
			pos.x -= GRADATION_SIZE;
			pos.y -= GRADATION_SIZE;
			break;
		case UIWidget.Pivot.BottomRight:
			pos.x += GRADATION_SIZE;
			pos.y -= GRADATION_SIZE;
			break;
		case UIWidget.Pivot.TopLeft:
			pos.x -= GRADATION_SIZE;
			pos.y += GRADATION_SIZE;
			break;
		case UIWidget.Pivot.TopRight:
			pos.x += GRADATION_SIZE;
			pos.y += GRADATION_SIZE;
			break;
		}

		wPopup.transform.localPosition = pos;
	}

	private void OnClick()
	{
		// NGUI sends OnClick to the object under the pointer, so a click on the tooltip removes
		// it.
		Destroy(obj);
	}

	public static UISkillTooltip GetObject(Transform target)
	{
		const string PREFAB_PATH = "Prefab/UINew/UISkillTooltip";

		GameObject go = ResourceMgr.PTR.LoadUIGo(PREFAB_PATH);

		UISkillTooltip ui = go.GetComponent<UISkillTooltip>();
		if(null == ui)
		{
			ui = ObjectUtils.AddComponent<UISkillTooltip>(go);
		}
		
		TweenScale tp = ui.gameObject.AddComponent<TweenScale>();
		tp.from = new Vector3(0, 0, 0);
		tp.to = new Vector3(1, 1, 1);
		tp.duration = 0.05f;
		
		// Sharing the target's parent makes target.localPosition comparable with the right and
		// center points measured below.
		ui.trf.parent = target.parent;
		ui.trf.localScale = Vector3.one;
		
		Camera cam = ui.GetComponentInParent<Camera>();
		Vector3 sideRightPoint = cam.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height / 2, 0) ); //화면 가장 오른쪽 중앙 포인트
		Vector3 sideCenterPoint = cam.ScreenToWorldPoint( new Vector3(Screen.width / 2, Screen.height / 2, 0) ); //화면 중앙 포인트
		
		// The transform is moved to each world point only to read it back in local coordinates;
		// the tooltip then sits at the screen center with z at -100.
		ui.trf.position = sideRightPoint;
		Vector3 right = ui.trf.localPosition;
		ui.trf.position = sideCenterPoint;
		Vector3 center = ui.trf.localPosition;
		center.z = -100f;
		ui.trf.localPosition = center;
		
		bool _rightPostion = false;
		bool _toggle = false;
		
		// If the target's x plus the popup width passes the right edge, a right-side pivot is
		// used, otherwise a left-side one; an exact tie leaves the flag false, like the overflow
		// case.
		if( target.localPosition.x + ui.iPopupWidth > right.x ) //이넘이 끝쪽에 걸리면 팝업윗치를 바꿔준다.
		{
			_rightPostion = false;
		}
		else if( target.localPosition.x + ui.iPopupWidth < right.x )
		{
			_rightPostion = true;
		}
		
		// The same test on y, against the right-middle point's height, chooses between top and
		// bottom pivots.
		if( target.localPosition.y + ui.iPopupHeight > right.y )
		{
			_toggle = false;
		}
		else if( target.localPosition.y + ui.iPopupHeight < right.y )
		{
			_toggle = true;
		}
		
		if(!_toggle && !_rightPostion)
		{
			ui.setPopupPosition(UIWidget.Pivot.TopRight, target);
		}
		else if(!_toggle && _rightPostion)
		{
			ui.setPopupPosition(UIWidget.Pivot.TopLeft, target);
		}
		else if(_toggle && !_rightPostion)
		{
			ui.setPopupPosition(UIWidget.Pivot.BottomRight, target);
		}
		else if(_toggle && _rightPostion )
		{
			ui.setPopupPosition(UIWidget.Pivot.BottomLeft, target);
		}
		
		//Panel 셋팅
		UIPanel panel = ui.GetComponent<UIPanel>();
		UIPanel parentPanel = target.GetComponentInParent<UIPanel>();
		// Two above the target's panel, so the tooltip draws over it.
		panel.depth = parentPanel.depth + 2; //약간 부족한 느낌이 들면 2 ~ 3정도까지
		
		return ui;
	}
}
