/*
 * Sets up the lobby's top bar. It publishes itself in Inst, takes the MoneyInfoUpdater on the same
 * object, registers that updater's stamina display with Timer, and wires the back, friend, chat
 * and shop buttons to onClickEvent. show refreshes the money labels. Clicks play a sound, handle
 * back, friends and chat here, then pass every button to the base handler.
 */
using System;
using UnityEngine;

public class TopBarMgr : UIBase.BaseSubPanel
{
	public static TopBarMgr Inst;

	/// <summary>
	/// Lobby keys by what stands at the top of the screen. ONLYMONEY: Home, where no top bar is
	/// shown and the lobby panel shows the money.
	/// </summary>
	public static class Key
	{
		public const UIKey ONLYMONEY = UIKey.Home;
	}

	private MoneyInfoUpdater mInfoUpdater;

	protected override void onCreate()
	{
		base.onCreate();
		Inst = this;
		enabled = false;
		// The updater must sit on this same GameObject; the next line uses it straight away.
		this.mInfoUpdater = base.GetComponent<MoneyInfoUpdater>();
		// Registered once at creation, so the timer keeps feeding DisplayStaminaTime under
		// STAMINA_TOPBAR_SUB.
		Timer.PTR.Register(new Action<int>(this.mInfoUpdater.DisplayStaminaTime), Timer.TimerType.STAMINA_TOPBAR_SUB);

		GameObject go = null;

		// 좌측 버튼
		go = Utils.GetGameObject(obj, "Anchor_TopLeft/btn_back");
		UIEventListener.Get(go).onClick = onClickEvent;
		
		// 우측 버튼
		go = Utils.GetGameObject(obj, "Anchor_TopRight/btnFriend");
		UIEventListener.Get(go).onClick = onClickEvent;
		
		go = Utils.GetGameObject(obj, "Anchor_TopRight/btnChat");
		UIEventListener.Get(go).onClick = onClickEvent;

		go = Utils.GetGameObject(obj, "Anchor_TopRight/1.Key/btn_keyShop");
		UIEventListener.Get(go).onClick = onClickEvent;

		go = Utils.GetGameObject(obj, "Anchor_TopRight/2.Gold/btn_goldShop");
		UIEventListener.Get(go).onClick = onClickEvent;
		
		go = Utils.GetGameObject(obj, "Anchor_TopRight/3.Jewelry/btn_jwShop");
		UIEventListener.Get(go).onClick = onClickEvent;

		go = Utils.GetGameObject(obj, "Anchor_TopRight/4.PlayPoint/btn_playPoint");
		UIEventListener.Get(go).onClick = onClickEvent;
		
		go = Utils.GetGameObject(obj, "Anchor_TopRight/4.PlayPoint");
		UIEventListener.Get(go).onPress = onPressedEvent;

		// ChatMgr receives the chat button's alarm sprite.
		ChatMgr.PTR._goNewAlarmIcon2 = Utils.GetGameObject(obj, "Anchor_TopRight/btnChat/spAlarm");
	}

	private void onPressedEvent(GameObject go, bool isPressed)
	{
	}

	public override void show()
	{
		base.show();
		this.updateMoneyInfo();
	}

	public void updateMoneyInfo()
	{
		this.mInfoUpdater.UpdateUserInfo();
	}

	public override void onClickEvent(GameObject btn)
	{
		Dbg.Log(2, "TopBarMgr$onClickEvent " + btn.name);

		SoundSpeaker.Inst.Play("Sound/UI/sound_lobby_quic_icon");
		switch (btn.name)
		{
			case "btn_back":
				// 뒤로가기 버튼
				LobbyUIController.Inst.onBackPressed();
				break;

			case "btnFriend":
				// 친구 버튼. 클릭 시 팝업이 뜹니다.
				LobbyUIController.Inst.ShowFriendsPopup();
				break;

			case "btnChat":
				// 채팅 버튼
				LobbyUIController.Inst.ShowChattingPopup(mInfoUpdater.UpdateUserInfo);
				break;
		}

		base.onClickEvent(btn);
	}
}
