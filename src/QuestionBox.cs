/*
 * A reusable confirmation popup that shows a message in a two-button layout (yes/no, ok/cancel or
 * custom labels) or a one-button layout. It reports the pressed button to a callback as a Select
 * value. onCreate wires all three buttons to onClickEvent, which passes the choice through
 * dispatchSelect and then hides the box unless the callback opened it again. Copies made with
 * CopyObject are destroyed when hidden, while the original is only hidden.
 */
using System;
using UnityEngine;

public class QuestionBox : BaseAlert
{
	public enum Select
	{
		Positive,
		Negative,
		Cancel,
		Ok
	}

	public enum Type
	{
		YesNo,
		OkCancel,
		Ok
	}

	private UILabel lbMsg;

	private EpicButton btnPositive;

	private EpicButton btnNegative;

	private GameObject twoButtonContainer;

	private GameObject oneButtonContainer;

	private EpicButton btnOk;

	private Action<Select> mCallback;

	/// <summary>
	/// Children are found by fixed paths in the prefab, so renaming TwoButtonContainer,
	/// OneButtonContainer or the buttons breaks these lookups.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();
		lbMsg = ObjectUtils.GetChild<UILabel>(this, "lb_msg");
		twoButtonContainer = Utils.GetGameObject(base.gameObject, "TwoButtonContainer");
		oneButtonContainer = Utils.GetGameObject(base.gameObject, "OneButtonContainer");
		btnPositive = ObjectUtils.GetChild<EpicButton>(this, "TwoButtonContainer/btn_positive");
		btnNegative = ObjectUtils.GetChild<EpicButton>(this, "TwoButtonContainer/btn_negative");
		btnOk = ObjectUtils.GetChild<EpicButton>(this, "OneButtonContainer/btn_ok");
		btnPositive.onClick = onClickEvent;
		btnNegative.onClick = onClickEvent;
		btnOk.onClick = onClickEvent;
	}

	public override void hide()
	{
		base.hide();
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		// Only instances made by CopyObject carry this name, so the shared box is just hidden
		// while its copies are removed.
		if (obj.name == "CopyQuestionBox")
		{
			UnityEngine.Object.Destroy(obj);
		}
	}

	public void show(string msg, Type type, Action<Select> cb)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, _on: true);
		mCallback = cb;
		lbMsg.text = msg;
		ObjectUtils.SetActive(oneButtonContainer, _on: false);
		ObjectUtils.SetActive(twoButtonContainer, _on: true);
		switch (type)
		{
		case Type.YesNo:
			btnPositive.label.text = Localize.Get("btn_yes");
			btnNegative.label.text = Localize.Get("btn_no");
			break;
		case Type.OkCancel:
			btnPositive.label.text = Localize.Get("btn_ok");
			btnNegative.label.text = Localize.Get("btn_cancel");
			break;
		case Type.Ok:
			break;
		}
	}

	/// <summary>
	/// Switches to the one-button layout. If either container was not found, it returns before
	/// showing anything and leaves the earlier callback in place.
	/// </summary>
	public void show(string msg, Action<Select> cb)
	{
		if (twoButtonContainer == null)
		{
			return;
		}
		twoButtonContainer.SetActive(value: false);
		if (oneButtonContainer == null)
		{
			return;
		}
		oneButtonContainer.SetActive(value: true);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, _on: true);
		mCallback = cb;
		lbMsg.text = msg;
	}

	/// <summary>
	/// Always uses the two-button layout with the given labels.
	/// </summary>
	public void show(string msg, string positiveTxt, string negativeTxt, Action<Select> cb)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		ObjectUtils.SetActive(obj, _on: true);
		ObjectUtils.SetActive(oneButtonContainer, _on: false);
		ObjectUtils.SetActive(twoButtonContainer, _on: true);
		mCallback = cb;
		lbMsg.text = msg;
		btnPositive.label.text = positiveTxt;
		btnNegative.label.text = negativeTxt;
	}

	private void dispatchSelect(Select select)
	{
		if (mCallback != null)
		{
			Action<Select> callback = mCallback;
			// Cleared before the call, so a second click before hiding does not fire the callback
			// again, and a show made by the callback keeps its own callback.
			mCallback = null;
			callback(select);
		}
	}

	public override void onClickEvent(GameObject btn)
	{
		base.onClickEvent(btn);
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch (btn.name)
		{
		case "btn_positive":
			dispatchSelect(Select.Positive);
			// dispatchSelect has already cleared mCallback, so it is non-null here only if the
			// callback showed the box again. In that case the box stays open for the new question,
			// and the other two cases work the same way.
			if (mCallback == null)
			{
				hide();
			}
			break;
		case "btn_negative":
			dispatchSelect(Select.Negative);
			if (mCallback == null)
			{
				hide();
			}
			break;
		case "btn_ok":
			dispatchSelect(Select.Ok);
			if (mCallback == null)
			{
				hide();
			}
			break;
		}
	}

	/// <summary>
	/// Clones this box under the same parent at the local origin and unit scale. The name marks the
	/// clone so that hide destroys it.
	/// </summary>
	public QuestionBox CopyObject()
	{
		QuestionBox component = base.gameObject.GetComponent<QuestionBox>();
		QuestionBox questionBox = UnityEngine.Object.Instantiate(component) as QuestionBox;
		questionBox.transform.parent = base.gameObject.transform.parent;
		questionBox.transform.localPosition = Vector3.zero;
		questionBox.transform.localScale = Vector3.one;
		questionBox.name = "CopyQuestionBox";
		return questionBox;
	}
}
