/*
 * List row for a post entry, with a name label and a description label. Setting nameText writes
 * the name and rebuilds the description from it. onClickEvent asks a yes/no question, with no
 * callback, when the object named "bg_2" is clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using Epic;
/// <summary>
/// 우편 아이템
/// </summary>
public class PostItem : BaseBehaviour
{
    UILabel mLbName;

    UILabel mLbDescription;

    static Dictionary<string, int> s_testCounter;

	protected override void onCreate()
	{
		base.onCreate();

        mLbName         = ObjectUtils.GetChild<UILabel>(this, "lb_name");
        mLbDescription  = ObjectUtils.GetChild<UILabel>(this, "lb_description");
	}
    public string nameText
    {
        get { return mLbName.text; }
        set
        {
            mLbName.text = value;
            // The description is always rebuilt from the name, so it can't be set separately.
            mLbDescription.text = mLbName.text+" description\nmax 2 line";
        }
    }
    private void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "bg_2":
                LobbyUIController.Inst.showYesNoQuestion(Localize.Get("ask_receive_post_msg"), null);
                break;
        }
    }
}
