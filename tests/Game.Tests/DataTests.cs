/*
 * Checks that the data tables load every row from their tab-separated files, that localized and
 * system strings resolve for the chosen language, that chat filtering masks words, and that the
 * option popup's sound and language choices persist across a simulated restart. The constructor
 * initialises the resource loader, string manager and localisation, and xUnit runs it for each
 * test. The option tests click through the lobby UI with Program.Command and check the results in
 * the Program.Show listing and in the saved option file. They delete that file to start from
 * defaults or to clean up afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>J4 tables and strings, J5 options and sound.</summary>
	public class DataTests : GameTest
	{
		public DataTests(GameFixture fx) : base(fx)
		{
			ResLoadMgr.PTR.Init();
			StringMgr.PTR.Init();
			Localize.Load();
		}

		static string OptionFile { get { return Application.persistentDataPath + "/Option.json"; } }

		static string TableDir()
		{
			DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory);
			while (!File.Exists(Path.Combine(d.FullName, "Game.sln"))) d = d.Parent;
			return Path.Combine(d.FullName, "Resources", "TblBytes");
		}

		[Fact]
		public void J4_TablesStringsFilterAndLanguage()
		{
			Assert.Equal("Hero_Noo", HeroTblMgr.PTR.Find(1).srPrefab);
			Assert.Equal(101, MercenaryTblMgr.PTR.Find(101).i_id);
			Assert.Equal(1, TransformerTblMgr.PTR.Find(1).i_id);
			Assert.Equal(21130362, ItemTblMgr.PTR.Find(21130362).i_id);
			Assert.Equal(10001, SkillTblMgr.PTR.Find(10001).i_id);
			Assert.Equal("Stage_1", StageTblMgr.PTR.Find(1).srMonsterAllocate);
			Assert.NotNull(ExpTblMgr.PTR.Find(10));
			// There is no hero 999, so Find returns null rather than throwing.
			Assert.Null(HeroTblMgr.PTR.Find(999));

			string name;
			Localize.SelectLanguage("English");
			StringMgr.PTR.GetHeroStr(1, out name);
			Assert.Equal("Noo", name);
			Assert.Equal("Gold", Localize.Get("txt_gold"));
			// An unknown key comes back as the key itself.
			Assert.Equal("no_such_key", Localize.Get("no_such_key"));
			Localize.SelectLanguage("Korean");
			Assert.Equal("골드", Localize.Get("txt_gold"));
			Assert.Equal("PvP 오픈", StringMgr.PTR.GetSystemMsgstr(6));
			// An unknown system message is null, unlike Localize.Get.
			Assert.Null(StringMgr.PTR.GetSystemMsgstr(999));

			string said;
			// False means a word was filtered, and the whole word becomes "**", not one star per
			// letter.
			Assert.False(StringMgr.PTR.CheckFilteringText("you idiot", out said));
			Assert.Equal("you **", said);
			Assert.True(StringMgr.PTR.CheckFilteringText("hello", out said));
			Assert.Equal("hello", said);
		}

		[Fact]
		public void J4_EveryTableReadsBackItsRowsColumnByColumn()
		{
			foreach (string tsv in Directory.GetFiles(TableDir(), "*.tsv"))
			{
				// Blank and #-prefixed lines are dropped, so lines[0] is the header, where each
				// cell is "name:type", for example a field name followed by ':' and "i".
				string[] lines = File.ReadAllLines(tsv).Where(l => l.Trim() != "" && !l.StartsWith("#")).ToArray();
				string[][] cols = lines[0].Split('\t').Select(c => c.Split(':')).ToArray();
				// The manager is found by file name, for example Hero.tsv gives HeroTblMgr.
				Type mgr = typeof(StringMgr).Assembly.GetType(Path.GetFileNameWithoutExtension(tsv) + "TblMgr");
				object list = mgr.GetProperty("LISTS").GetValue(mgr.GetProperty("PTR").GetValue(null));
				// LISTS is read from the PTR singleton and its Values enumerated as the loaded
				// rows.
				List<object> rows = ((IEnumerable)list.GetType().GetProperty("Values").GetValue(list)).Cast<object>().ToList();
				// One row per data line, so a dropped or duplicate-keyed line fails here.
				Assert.Equal(lines.Length - 1, rows.Count);
				// When a line is shorter than the header or a cell is empty, the field is expected
				// to hold 0 for an int column or "" for a string column.
				foreach (string[] cells in lines.Skip(1).Select(l => l.Split('\t')))
				{
					// Rows are matched on the first column's value as text, and Single needs
					// exactly one match.
					object row = rows.Single(r => r.GetType().GetField(cols[0][0]).GetValue(r).ToString() == cells[0]);
					// Ints and strings by name; floats after byte columns sit unaligned in a packed row.
					for (int c = 1; c < cols.Length; c++)
						if (cols[c][1] == "i" || cols[c][1] == "s")
							Assert.Equal(c < cells.Length && cells[c] != "" ? cells[c] : cols[c][1] == "i" ? "0" : "",
								row.GetType().GetField(cols[c][0]).GetValue(row).ToString());
				}
			}
		}

		const string OPTION = "LobbyNGUIRoot/Cam03.UI/optionpopup/";

		// The popup's opening sound, at the volume the options give the UI sounds.
		static float OpenOptionPopup()
		{
			Program.Command("click LobbyNGUIRoot/Cam03.UI/00.LobbyPanel/Anchor_TopRight/btn_option");
			// First throws if no AudioSource plays this clip.
			return SoundSpeaker.Inst.GetComponents<AudioSource>().First(a => a.clip.name == "sound_popup_open_close").volume;
		}

		[Fact]
		public void J5_OptionPopupSavesTheSoundChoiceAndTheSavedOptionsHoldOnTheNextStart()
		{
			// With no option file, the UI sound volume starts at 1.
			File.Delete(OptionFile);
			EnterLobby();
			Assert.Equal(1f, OpenOptionPopup());
			// The popup hides its language picker as it is made.
			Assert.DoesNotContain(OPTION + "Language", Program.Show());
			Program.Command("click " + OPTION + "Tabs/tabGameSetting");
			Assert.Contains(OPTION + "GameSetting/Sound [on]", Program.Show());
			Program.Command("click " + OPTION + "GameSetting/Sound");
			// The click turns sound off and the popup writes the file at once, storing the flag as
			// the string "False".
			Assert.Contains("\"sound\":\"False\"", File.ReadAllText(OptionFile));
			// Clicking the fade closes the popup, so none of its paths remain.
			Program.Command("click " + OPTION + "Base/spFade");
			Assert.DoesNotContain(OPTION, Program.Show());

			// A language saved as the popup saves a change, and music turned off in the stage's sound
			// file, then the next start: all hold.
			OptionMgr.PTR.eLanguage = Language.English;
			OptionMgr.PTR.Save();
			JsonLoader.SetSoundOption(false, true);
			// Releasing the network instance and resetting the host stand for a restart before
			// EnterLobby loads again.
			NetworkMain.ReleaseInstance();
			Host.Reset();
			EnterLobby();
			Assert.Equal("Gold", Localize.Get("txt_gold"));
			Assert.Equal(0f, SoundMgr.PTR.BgmVolume);
			// 0 because the sound choice saved from the popup is off.
			Assert.Equal(0f, OpenOptionPopup());
			Program.Command("click " + OPTION + "Tabs/tabGameSetting");
			Assert.Contains(OPTION + "GameSetting/Sound [off]", Program.Show());
			// Removes both files and sets music back to 1 for the tests that follow.
			File.Delete(OptionFile);
			File.Delete(JsonLoader.GetFilePath());
			SoundMgr.PTR.BgmVolume = 1f;
		}

		[Fact]
		public void J5_OptionFileWithoutVersionOrLanguageFallsBackToDefaults()
		{
			// Neither file has a language, and the second also has version 1 with bgm_volume 0.2,
			// yet the expected volume stays at the default of 1.
			foreach (string data in new[] { "{}", "{\"version\":\"1\",\"bgm_volume\":\"0.2\"}" })
			{
				File.WriteAllText(OptionFile, data);
				OptionMgr.PTR.Clear();
				Assert.Equal(Language.Chinese, OptionMgr.PTR.eLanguage);
				Assert.Equal(1f, OptionMgr.PTR.fBgmVolume);
				Assert.True(OptionMgr.PTR._bActiveSound);
			}

			// After the fallback from a file without a version, sound turned off in the popup, then the
			// next start: the choice holds.
			File.WriteAllText(OptionFile, "{}");
			OptionMgr.PTR.Clear();
			EnterLobby();
			Assert.Equal(1f, OpenOptionPopup());
			Program.Command("click " + OPTION + "Tabs/tabGameSetting");
			Program.Command("click " + OPTION + "GameSetting/Sound");
			NetworkMain.ReleaseInstance();
			Host.Reset();
			EnterLobby();
			// 0 shows the sound choice was saved even though the test began from an empty file.
			Assert.Equal(0f, OpenOptionPopup());
			Program.Command("click " + OPTION + "Tabs/tabGameSetting");
			Assert.Contains(OPTION + "GameSetting/Sound [off]", Program.Show());
			File.Delete(OptionFile);
		}
	}
}
