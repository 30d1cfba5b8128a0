/*
 * Drives the asset bundle patch screen. When bundles are the load mode, it looks up its progress,
 * popup, question, message and loading widgets, subscribes to the patcher's error, has-patch and
 * complete events, and asks the manager to start patching. In any other load mode, or when
 * patching cannot start, it goes straight to the MainTitle scene. A non-empty has-patch value
 * shows a popup: Ok starts the download and a polling coroutine that feeds the count and gauges,
 * while Cancel passes false to the patcher. Errors hide the checking indicator and either quit or
 * let the user pick how the patcher cancels.
 */
using UnityEngine;
using System.Collections;

public class AssetBundlePanel : MonoBehaviour
{
	private GameObject _goAssetBundle;
	private UILabel _lbCount;
	private UISlider _slTotalGauge;
	private UISlider _slPartGauge;
	private UILabel _lbTotalGaugeRate;
	private UILabel _lbPartGaugeRate;


	private GameObject _goNotificationPopup;
	private UILabel _lbPopupMessage;

	QuestionBox _pQuestionBox;
	MessageBox _pMessageBox;
	UILoadingPanel _pLoading;

    private void Awake()
	{
		// The do/while(false) runs once, and break leaves it at once, skipping every widget
		// lookup; in that case all UI fields stay null, which is why the setters below check for
		// null first.
		do{
			if( AssetBundleManager.instance.m_eLoadType != AssetBundleManager.LOADTYPE.BUNDLE )
			{
				LoadMainTitleSecene();
				break;
			}
			
			_goAssetBundle = Utils.GetGameObject(gameObject, "assetBundle/Progress");
			_lbCount = Utils.GetGameObject(_goAssetBundle, "bundleCount/lbCount").GetComponent<UILabel>();
			_slTotalGauge = Utils.GetGameObject(_goAssetBundle, "totalGauge").GetComponent<UISlider>();
			_slPartGauge = Utils.GetGameObject(_goAssetBundle, "partGauge").GetComponent<UISlider>();
			_lbTotalGaugeRate = Utils.GetGameObject(_slTotalGauge.gameObject, "lbValue").GetComponent<UILabel>();
			_lbPartGaugeRate = Utils.GetGameObject(_slPartGauge.gameObject, "lbValue").GetComponent<UILabel>();
			
			_goNotificationPopup = Utils.GetGameObject(gameObject, "notificationPopup");
			_lbPopupMessage = Utils.GetGameObject(_goNotificationPopup, "lbMessage").GetComponent<UILabel>();
			
			GameObject _cancle = Utils.GetGameObject(_goNotificationPopup, "Buttons/btnCancel");
			UIEventListener.Get(_cancle).onClick = OnClickButton;
			
			GameObject _ok = Utils.GetGameObject(_goNotificationPopup, "Buttons/btnOk");
			UIEventListener.Get(_ok).onClick = OnClickButton;
			
			// The popup and the progress block both start hidden; ShowPatchPopup turns them on
			// together.
			ObjectUtils.SetActive( _goNotificationPopup, false);
			ObjectUtils.SetActive( _goAssetBundle, false );


			_pQuestionBox = Utils.GetGameObject( gameObject, "QuestionBox" ).GetComponent<QuestionBox>();
			ObjectUtils.SetActive( _pQuestionBox,false );

			_pMessageBox = Utils.GetGameObject( gameObject, "MessageBox" ).GetComponent<MessageBox>();
			ObjectUtils.SetActive(_pMessageBox,false);

			_pLoading = Utils.GetGameObject( gameObject, "UILoadingPanel" ).GetComponent<UILoadingPanel>();
			_pLoading.hide();
			
			// With no patcher, none of these three callbacks is wired, so only the StartPatch
			// result in Start can move the screen on.
			if( AssetBundleManager.instance.Patcher != null )
			{
				AssetBundleManager.instance.Patcher.m_ErrorListener+= ErrorListener;
				AssetBundleManager.instance.Patcher.m_HasPatchListener += ShowPatchPopup;
				AssetBundleManager.instance.Patcher.m_CompletePatchListener += LoadMainTitleSecene;
			}
			//체크중 메세지.
			ShowCheckingPatch( true );
		}while(false);
	}

	private void Start () 
	{
		// Start runs even after Awake took the early exit, so StartPatch is still called then; a
		// false return sends the player to MainTitle.
		if(!AssetBundleManager.instance.StartPatch())
		{
			LoadMainTitleSecene();
        }
    }

    //에러 리스너
    void ErrorListener( string Msg, int Code )
    {
        Debug.Log(Msg + " " + Code);

        // Cases are checked in order: code -1, then a message containing enetunreach (matched
        // case-insensitively through ToLower), both end in a message box whose button quits the
        // application; every other error becomes a yes/no question.
        ShowCheckingPatch( false );
        if( Code == -1 )
		{
			_pMessageBox.showWithButton( "msg_patchfail_2",()=>{
				Application.Quit();
			});
		}
		else if( Msg != null && Msg.ToLower().Contains("enetunreach"))
		{
			_pMessageBox.showWithButton( "msg_patchfail_1",()=>{
				Application.Quit();
			});
		}
		else
		{
	        string strMsg = string.Empty;
	        // Only 404 gets its own text; any other code falls to the generic message.
	        switch(Code)
	        {
	            case 404:
	                strMsg = Localize.Get("msg_patchfail_3");
	                break;
	            default: 
	                strMsg = Localize.Get("msg_patchfail_0");
	                break;
	        }
	        
	        // A Positive selection passes false to Cancel, and any other selection passes true.
	        _pQuestionBox.show(strMsg, QuestionBox.Type.YesNo, (sel)=> {
	            if (sel == QuestionBox.Select.Positive)
	            {
	                AssetBundleManager.instance.Patcher.Cancel(false);
	            }
	            else
	            {
	                AssetBundleManager.instance.Patcher.Cancel(true);
	            }
	        });
	    }
    }

	/// <summary>
	/// 다운로드중인 번들 개수와 최대 개수
	/// </summary>
	/// <param name="currentCount">다운로드중인 번들 개수</param>
	/// <param name="maxCount">최대 번들 개수</param>
	public void SetBundleCount(int currentCount, int maxCount)
	{
		// Returns silently when Awake took the early exit. Example: currentCount 3 and maxCount 10
		// give the localized downloading text followed by " 3/10".
		if(_lbCount == null)
		{
			return;
		}

		string strDownloadMagin = Localize.Get ("msg_downloading");

		_lbCount.text = string.Format("{0} {1:0}/{2:0}", strDownloadMagin, currentCount, maxCount);
	}
	/// <summary>
	/// Sets the total gauge.
	/// </summary>
	/// <param name="rate">Rate.</param>
	private void SetTotalGauge(float rate)
	{
		if(_slTotalGauge == null || _lbTotalGaugeRate == null)
		{
			return;
		}

		_slTotalGauge.value = rate;
		// rate is a 0 to 1 fraction; "##0.#" keeps at most one decimal, so 0.375 shows as 37.5%
		// and 1 as 100%.
		_lbTotalGaugeRate.text = string.Format("{0:##0.#}%", rate * 100f);
	}
	
	private void SetPartGauge(float rate)
	{
		if(_slPartGauge == null || _lbPartGaugeRate == null)
		{
			return;
		}

		_slPartGauge.value = rate;
		_lbPartGaugeRate.text = string.Format("{0:##0.#}%", rate * 100f);
	}

	/// <summary>
	/// Also registered as the patcher's complete listener, so a finished patch loads MainTitle
	/// through this method.
	/// </summary>
	private void LoadMainTitleSecene()
	{
		Application.LoadLevel ("MainTitle");
	}

	public void ShowPatchPopup( string p_strValue )
	{
		if( _goNotificationPopup == null || _goAssetBundle == null )
		{
			return;
		}
		
		// Any value other than the empty string, null included, counts as a pending patch; an
		// empty value leaves the checking indicator up.
		if( p_strValue != string.Empty )
		{
			ShowCheckingPatch( false );

			ObjectUtils.SetActive( _goNotificationPopup, true);
			ObjectUtils.SetActive( _goAssetBundle, true );
			SetPopupMessage(Localize.Get("txt_notification_content"));
		}
	}

	private void OnClickButton(GameObject btn)
	{
		// Buttons are told apart by their GameObject names; a name matching neither case only
		// closes the popup.
		switch(btn.name)
		{
		case "btnCancel":
			AssetBundleManager.instance.Patcher.ProcessPatch( false );
			break;
		case "btnOk":
			AssetBundleManager.instance.Patcher.ProcessPatch( true );	//다운로드 시작
			// Polling starts only after Ok; Cancel never starts the coroutine.
			StartCoroutine(GuageProcess());
            break;
		}

		ObjectUtils.SetActive(_goNotificationPopup, false);
    }

    IEnumerator GuageProcess()
    {
        while ( true )
        {
            yield return new WaitForSeconds(0.033f);

            // This check also keeps the divisions below from dividing by zero.
            if (AssetBundleManager.instance.Patcher.TotalDownloadFile > 0)
            {
                SetBundleCount(AssetBundleManager.instance.Patcher.DownloadFile, AssetBundleManager.instance.Patcher.TotalDownloadFile);
                float oneFileperProgress = 1f / (float)AssetBundleManager.instance.Patcher.TotalDownloadFile;
                // Finished files plus the current file's fraction of one file's share. Example: 4
                // files, 1 done, CurProcess 0.5 gives 0.25 + 0.5 × 0.25 = 0.375.
                SetTotalGauge(((float)AssetBundleManager.instance.Patcher.DownloadFile / (float)AssetBundleManager.instance.Patcher.TotalDownloadFile) + (AssetBundleManager.instance.Patcher.CurProcess * oneFileperProgress));
                SetPartGauge(AssetBundleManager.instance.Patcher.CurProcess);
            }
        }
    }

    private void SetPopupMessage(string msg)
	{
		if(_lbPopupMessage == null)
		{
			return;
		}
		
		string strLineBreak = Localize.Get(string.Empty);	//줄바꿈

		_lbPopupMessage.text = string.Format("{0}{1}", msg, strLineBreak);
	}

	/// <summary>
	/// Shows the loading panel with the localized checking text, or hides it; called with true at
	/// the end of Awake and with false when a patch is found or an error arrives.
	/// </summary>
	private void ShowCheckingPatch(bool isActive)
	{
		if (isActive)
		{
			_pLoading.show ();
			string msg = Localize.Get ("msg_checking_patch");
			_pLoading.SetText (msg);
		}
		else
		{
			_pLoading.hide ();
		}
	}

}
