using UnityEngine;

/// <summary>The views of the start: the title's sign-up form, the lobby scene's roots and the lobby's prefabs.</summary>
public static partial class Views
{
	static partial void Start()
	{
		Title();
		Lobby();
		Worldmap();
	}

	/// <summary>Scene "MainTitle": the sign-up form that MainTitle shows when no login is stored, and the
	/// LobbyUIController whose message box and loading panel (hidden until shown) the form's ID check and
	/// MainTitle's refused replies and lost connection show their messages in.</summary>
	static void Title()
	{
		Scene("MainTitle", () => Root("TitleNGUIRoot", root =>
		{
			root.AddComponent<UIRoot>();
			GameObject form = Part(root, "MembershipPopup");
			Part(form, "Input/InputID", typeof(UIInput));
			Part(form, "Input/InputPW", typeof(UIInput));
			Part(form, "Input/InputReconfirmPW", typeof(UIInput));
			Part(form, "Buttons/btnCancel");
			Part(form, "Buttons/btnRegister");
			Script<MembershipPopup>(form);

			GameObject box = Part(root, "MessageBox");
			Part(box, "lb_msg", typeof(UILabel));
			Part(box, "btn_ok");
			box.SetActive(false);
			GameObject loading = Part(root, "UILoadingPanel");
			Part(loading, "lbCount", typeof(UILabel));
			loading.SetActive(false);
			LobbyUIController ui = Part<LobbyUIController>(root, "LobbyUIController");
			Set(ui, "mMessageView", Script<MessageBox>(box));
			ui.mLoading = Script<UILoadingPanel>(loading);
		}));
	}

	/// <summary>Scene "Lobby" and the lobby's prefabs.</summary>
	static void Lobby()
	{
	}

	/// <summary>The option popup, the developer views, the world map, the team check popup and the stage
	/// rewards' popups.</summary>
	static void Worldmap()
	{
	}
}
