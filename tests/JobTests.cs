/*
 * Drives the game through the example host, one xUnit fact for each job. Each test first gives
 * itself an empty PlayerPrefs file with Game.NewPrefs and seeds the keys it needs. It then calls
 * Game.Start, which clears the scene and the game's statics and runs the host's first second.
 * Commands go through host.run or through SendMessage on the main object. Results come back from
 * the status line, sprite names and positions through Game's regex helpers, from PlayerPrefs, and
 * from the console log that Game.Start captures. Game.Start leaves the PlayerPrefs file in place,
 * so a second Start in the same test reads what the first one saved.
 */
using System;
using UnityEngine;
using Xunit;

// one test for each job of the game, through the example host's scene and frames
public class JobTests {
	[Fact]
	public void Start_restores_the_saved_game_and_adds_the_points_earned_while_away(){
		// The seeds must follow NewPrefs: PlayerPrefs reloads whenever the PLAYERPREFS path
		// changes, so each set below writes into this test's fresh file.
		Game.NewPrefs();
		PlayerPrefs.SetInt("item_level_1", 10);
		PlayerPrefs.SetInt("reset_item_1", 1);
		PlayerPrefs.SetInt("girls_scouted_2", 1);
		PlayerPrefs.SetInt("selected_girl", 2);
		PlayerPrefs.SetString("reset_money", "5");
		PlayerPrefs.SetInt("antiResetOpenLevel", 4);
		PlayerPrefs.SetString("total_point", "100");
		// The last-run stamp is put 100000 below the current reading of the clock the game uses,
		// so the start sees a long absence.
		PlayerPrefs.SetString("befor_time", (Counter.get_unix_microtime() - 100000).ToString());
		Host host = Game.Start();
		string status = host.status();
		// 10 a second from the items, +100 % from reset item 1; away for 100000 s, counted up to girls 1 and 2's 1800 s each
		Assert.Equal(20ul, Game.Number(status, "pps"));
		// 3600 s at 20 is 72000 on top of the saved 100; the 40 of slack covers the first second
		// that Game.Start runs, and the carried fractions.
		Assert.InRange(Game.Number(status, "total"), 100ul + 20 * 3600, 100ul + 20 * 3600 + 40);
		Assert.Contains("screen: Layout_Top ", status);
		Assert.Equal("cloth_2", Game.Sprite(host, "cloth"));
		Assert.Equal(5ul, ResetItemScript.reset_money);
		Assert.Equal(4, DailyScript.antiResetOpenLevel);
		// Layouts[0] is the black-out layer, and it is already down once the first second has run.
		Assert.False(host.main.GetComponent<MainScript>().Layouts[0].activeSelf);
		string log = Game.log.ToString();
		// CallStatic logs class.method(args) and writes a null argument as null, so these lines
		// record the native calls made during the first second.
		Assert.Contains("addIMobileIcon(null, 89475, 191876,", log);
		Assert.Contains("addWebview(null, 0, http://banners.example/", log);
		Assert.Contains("sendGoogleAnalyticsEvent(null, application, start, mainScript)", log);
	}

	[Fact]
	public void Points_grow_by_pps_each_second_with_the_fractions_carried(){
		Game.NewPrefs();
		// Item 2 at level 25 makes 100 a second, 4 a level.
		PlayerPrefs.SetInt("item_level_2", 25);
		Host host = Game.Start();
		ulong before = Game.Number(host.status(), "total");
		string status = host.run("wait 2");
		Assert.Equal(100ul, Game.Number(status, "pps"));
		// The bounds allow about one second more than the wait: 290 to 320 for a wait of 2 here,
		// and 190 to 220 for a wait of 1 below.
		Assert.InRange(Game.Number(status, "total") - before, 290ul, 320ul);
		// on a device whose locale writes a decimal comma, a second is still a second
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// The culture is set for this thread; the finally restores it even when an assertion
		// fails, so later tests run under the old culture.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try{
			before = Game.Number(status, "total");
			Assert.InRange(Game.Number(host.run("wait 1"), "total") - before, 190ul, 220ul);
		}finally{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void Tapping_the_girl_earns_points_and_serves_a_stage_each_tap(){
		Game.NewPrefs();
		Host host = Game.Start();
		// With pps at zero the total counts taps only, one point for the first.
		Assert.Equal(1ul, Game.Number(host.run("Top_TapMainArea"), "total"));
		Assert.Matches("^danmaku_[1-5]$", danmaku.danmaku_list[0].GetComponent<UISprite>().spriteName);
		Assert.StartsWith("goods_", Game.Sprite(host, "Goods"));
		Assert.Equal("(50, -42, 0)", Game.Position(host, "Goods"));
		// x 800 is where a hidden widget is parked, as the help window's on and off checks show;
		// the bag starts there.
		Assert.Equal("(800, 0, 0)", Game.Position(host, "fukuro"));
		host.run("Top_TapMainArea");
		// a tap while a stage still runs is not taken
		host.run("wait 0.2");
		// A total of 3 after three taps shows that each tap still earned its point.
		Assert.Equal(3ul, Game.Number(host.run("Top_TapMainArea"), "total"));
		// the third stage hands over the bag
		Assert.Equal("(-39, -96, 0)", Game.Position(host, "fukuro"));
		Assert.StartsWith("e_etc_", Game.Sprite(host, "face_e_etc"));
	}

	[Fact]
	public void The_sound_button_toggles_the_sound_and_is_kept_across_starts(){
		Game.NewPrefs();
		Host host = Game.Start();
		Assert.Equal("sound_on", Game.Sprite(host, "button_sound"));
		host.run("Top_SoundButton");
		Assert.Equal("sound_off", Game.Sprite(host, "button_sound"));
		// A second Start keeps this test's PlayerPrefs file, so the toggled setting is read back
		// from it.
		host = Game.Start();
		Assert.False(Utils.sound_flag);
		Assert.Equal("sound_off", Game.Sprite(host, "button_sound"));
		host.run("Top_SoundButton");
		Assert.True(Utils.sound_flag);
	}

	[Fact]
	public void Screens_change_after_a_black_out_and_back_returns_to_the_top(){
		Game.NewPrefs();
		Host host = Game.Start();
		GameObject black_out = host.main.GetComponent<MainScript>().Layouts[0];
		host.main.SendMessage("ChangeSceneToItemList");
		// 0.2 s into the change the black-out is up, and the screen has already switched.
		host.frames(0.2f);
		Assert.True(black_out.activeSelf);
		Assert.Contains("screen: Layout_Item_List ", host.status());
		host.frames(0.5f);
		Assert.False(black_out.activeSelf);
		Assert.Contains("screen: Layout_Top ", host.run("ChangeSceneToTop"));
		string[] messages = {"ChangeSceneToItemList", "ChangeSceneToGirlList", "ChangeSceneToResetItem", "ChangeSceneToDaily"};
		for(int i=0; i<messages.Length; i++){
			// The four messages lead to Host.layout_names 2 to 5 in order, and back returns to the
			// top from each of them.
			Assert.Contains("screen: " + Host.layout_names[i + 2] + " ", host.run(messages[i]));
			Assert.Contains("screen: Layout_Top ", host.run("back"));
		}
	}

	[Fact]
	public void Buying_an_item_pays_its_cost_and_levels_it_up(){
		Game.NewPrefs();
		PlayerPrefs.SetInt("item_level_4", 4);
		PlayerPrefs.SetString("total_point", "8000");
		Host host = Game.Start();
		host.run("ChangeSceneToItemList");
		// 4000 + 15 % a level: 6995, 60 a second a level
		Assert.Equal("item_number_5", Game.Sprite(host, "Item_List_Scroll/item_4/item_cost_folder/item_cost_1"));
		// Digits are counted from the right: item_cost_1 is the 5 of 6,995, item_cost_4 is its 6,
		// and item_cost_comma_1 is the thousands comma.
		Assert.Equal("item_number_6", Game.Sprite(host, "Item_List_Scroll/item_4/item_cost_folder/item_cost_4"));
		Assert.Equal("item_number_comma", Game.Sprite(host, "Item_List_Scroll/item_4/item_cost_folder/item_cost_comma_1"));
		// item_pps_2 is the tens digit of 60, the gain that one more level brings.
		Assert.Equal("item_number_6", Game.Sprite(host, "Item_List_Scroll/item_4/item_pps_folder/item_pps_2"));
		// Item 4 can be afforded, so its gray cover is parked at x 800; item 5 cannot, so its
		// cover stays at the origin.
		Assert.Equal("(800, 0, 0)", Game.Position(host, "Item_List_Scroll/item_4/gray"));
		Assert.Equal("(0, 0, 0)", Game.Position(host, "Item_List_Scroll/item_5/gray"));
		// too few points for item 5: nothing
		ulong total = Game.Number(host.run("ItemList_BuyItem5"), "total");
		Assert.Equal("item_lv_0", Game.Sprite(host, "Item_List_Scroll/item_5/item_lv_1"));
		Assert.True(total > 8000);
		// Moving moji_5 aside first means the later origin check proves the purchase put it back.
		GameObject.Find("moji_5").transform.localPosition = new Vector3(800f, 0f, 0f);
		string status = host.run("ItemList_BuyItem4");
		// Level 5 at 60 a level gives 300; the total loses 6995 and gains about one second at 300.
		Assert.Equal(300ul, Game.Number(status, "pps"));
		Assert.InRange(Game.Number(status, "total"), total - 6995 + 250, total - 6995 + 350);
		Assert.Equal("item_lv_5", Game.Sprite(host, "Item_List_Scroll/item_4/item_lv_1"));
		Assert.Equal(5, PlayerPrefs.GetInt("item_level_4", 0));
		// diary level 2 opens; the background text
		Assert.Equal("(290, -461, 0)", Game.Position(host, "daily_new"));
		Assert.Equal("(0, 0, 0)", Game.Position(host, "moji_5"));
		host.run("ItemList_help_on");
		Assert.Equal("(0, -8, 0)", Game.Position(host, "item_list_help"));
		host.run("ItemList_help_off");
		Assert.Equal("(800, 0, 0)", Game.Position(host, "item_list_help"));
	}

	[Fact]
	public void Scouting_a_girl_pays_her_price_adds_her_pps_and_selects_her(){
		Game.NewPrefs();
		PlayerPrefs.SetInt("item_level_1", 100);
		PlayerPrefs.SetString("total_point", "10000000");
		Host host = Game.Start();
		host.run("ChangeSceneToGirlList");
		// With 10000000 points girl 4's gray cover is parked, while girl 7's stays in place, so
		// girl 7 is still out of reach.
		Assert.Equal("(800, 0, 0)", Game.Position(host, "Girl_List_Scroll/girl_4/gray"));
		Assert.Equal("(0, 0, 0)", Game.Position(host, "Girl_List_Scroll/girl_7/gray"));
		Assert.Equal("selected", Game.Sprite(host, "Girl_List_Scroll/girl_1/selected"));
		// not scouted yet: she can't be chosen
		Assert.Contains("screen: Layout_Girl_List ", host.run("GirlList_ChangeGirl4"));
		string status = host.run("GirlList_ScourGirl4");
		Assert.Contains("screen: Layout_Top ", status);
		// pps rises from 100 to 105, and the price brings the total down to at most 1000.
		Assert.Equal(105ul, Game.Number(status, "pps"));
		Assert.InRange(Game.Number(status, "total"), 0ul, 1000ul);
		Assert.Equal(1, PlayerPrefs.GetInt("girls_scouted_4", 0));
		Assert.Equal(4, PlayerPrefs.GetInt("selected_girl", 0));
		Assert.Contains("sendGoogleAnalyticsEvent(null, GirlListScript, scoutGirl, seifuku_imouto)", Game.log.ToString());
		host.run("ChangeSceneToGirlList");
		Assert.Equal("button_got", Game.Sprite(host, "Girl_List_Scroll/girl_4/button_scout"));
		Assert.Equal("selected", Game.Sprite(host, "Girl_List_Scroll/girl_4/selected"));
		Assert.Equal("selected_dummy", Game.Sprite(host, "Girl_List_Scroll/girl_1/selected"));
		// Choosing a girl already scouted goes straight back to the top and saves her as
		// selected_girl.
		Assert.Contains("screen: Layout_Top ", host.run("GirlList_ChangeGirl1"));
		Assert.Equal(1, PlayerPrefs.GetInt("selected_girl", 0));
	}

	[Fact]
	public void Reset_turns_pps_into_reset_money_that_buys_each_reset_item_once(){
		Game.NewPrefs();
		// Item 7 at level 10 makes 64000 a second.
		PlayerPrefs.SetInt("item_level_7", 10);
		PlayerPrefs.SetString("reset_money", "999999999998");
		Host host = Game.Start();
		host.run("ChangeSceneToResetItem");
		Assert.Contains("open: SubLayout_1", host.run("Reset_ResetButton"));
		// 64000 a second: 6
		Assert.Equal("reset_take_6", Game.Sprite(host, "reset_take_1"));
		// reset_take_2 shows the dummy, so the count takes a single digit.
		Assert.Equal("trophy_number_dummy", Game.Sprite(host, "reset_take_2"));
		string status = host.run("Reset_ResetButtonCancel");
		Assert.DoesNotContain("SubLayout_1", status);
		Assert.Equal(64000ul, Game.Number(status, "pps"));
		host.run("Reset_ResetButton");
		status = host.run("Reset_ResetButtonOK");
		Assert.DoesNotContain("SubLayout_1", status);
		Assert.Equal(0ul, Game.Number(status, "pps"));
		Assert.Equal(0ul, Game.Number(status, "total"));
		Assert.Equal(0, PlayerPrefs.GetInt("item_level_7", -1));
		Assert.Equal("999999999999", PlayerPrefs.GetString("reset_money", ""));
		// cracker_number_12 is the leading digit of the twelve-digit money.
		Assert.Equal("reset_point_number_9", Game.Sprite(host, "cracker_number_12"));
		host.run("Record_BuyResetItem1");
		Assert.Equal("(0, 0, 0)", Game.Position(host, "Reset_Item_Scroll/item_1/buyed"));
		Assert.Equal(1, PlayerPrefs.GetInt("reset_item_1", 0));
		// Reset item 1 costs 5: 999999999999 becomes 999999999994, and cracker_number_1 shows its
		// last digit.
		Assert.Equal("reset_point_number_4", Game.Sprite(host, "cracker_number_1"));
		// bought already: nothing
		host.run("Record_BuyResetItem1");
		// The second buy is refused, so the money stays at 999999999994.
		Assert.Equal("999999999994", PlayerPrefs.GetString("reset_money", ""));
	}

	[Fact]
	public void The_diary_opens_to_the_level_the_items_reach(){
		Game.NewPrefs();
		PlayerPrefs.SetInt("item_level_4", 5);
		PlayerPrefs.SetInt("daily_new_flag", 1);
		Host host = Game.Start();
		host.run("ChangeSceneToDaily");
		// level 2 of 29: 6 %
		Assert.Equal("diary_2", Game.Sprite(host, "diary_body"));
		// 2 of 29 is 6.9 %, shown cut to 6 in percent_1, with the tens digit percent_10 blank.
		Assert.Equal("daily_percent_6", Game.Sprite(host, "percent_1"));
		Assert.Equal("daily_percent_dummy", Game.Sprite(host, "percent_10"));
		// On the highest open page the right arrow is parked and the left one shown; after paging
		// left the reverse holds.
		Assert.Equal("(800, 0, 0)", Game.Position(host, "paging_right"));
		Assert.Equal("(-136, -175, 0)", Game.Position(host, "paging_left"));
		Assert.Equal("(800, 0, 0)", Game.Position(host, "daily_new"));
		// Opening the diary clears daily_new_flag in PlayerPrefs and parks the badge.
		Assert.Equal(0, PlayerPrefs.GetInt("daily_new_flag", 1));
		host.run("DailyPagingLeft");
		Assert.Equal("diary_1", Game.Sprite(host, "diary_body"));
		Assert.Equal("(800, 0, 0)", Game.Position(host, "paging_left"));
		Assert.Equal("(136, -175, 0)", Game.Position(host, "paging_right"));
		host.run("DailyPagingRight");
		Assert.Equal("diary_2", Game.Sprite(host, "diary_body"));
	}

	[Fact]
	public void Back_on_the_top_screen_opens_the_quit_window(){
		Game.NewPrefs();
		Host host = Game.Start();
		Assert.Contains("open: SubLayout_2 GameQuitAd", host.run("back"));
		Assert.Contains("addWebview(null, 7,", Game.log.ToString());
		Assert.DoesNotContain("GameQuitAd", host.run("tap gameQuitAd_button_no"));
		// No closes the window and logs a removeWebview call for the ad view.
		Assert.Contains("removeWebview(null, 6)", Game.log.ToString());
		host.run("back");
		// The first back reopens the window without quitting; a back while the window is open asks
		// to quit.
		Assert.False(Application.quit_requested);
		host.run("back");
		Assert.True(Application.quit_requested);
		// A new Start clears quit_requested before yes is tried.
		host = Game.Start();
		host.run("back");
		host.run("tap gameQuitAd_button_yes");
		Assert.True(Application.quit_requested);
	}

	[Fact]
	public void The_debug_buttons_add_points_levels_and_reset_the_game(){
		Game.NewPrefs();
		PlayerPrefs.SetInt("item_level_1", 10);
		PlayerPrefs.SetInt("girls_scouted_2", 1);
		PlayerPrefs.SetString("reset_money", "5000");
		PlayerPrefs.SetInt("antiResetOpenLevel", 2);
		Host host = Game.Start();
		ulong total = Game.Number(host.status(), "total");
		ulong after = Game.Number(host.run("Debug_1000000"), "total");
		// Debug_1000000 adds 10^18 points; the 20 of slack is what pps earns while the command
		// runs.
		Assert.InRange(after - total, 1000000000000000000ul, 1000000000000000020ul);
		// 3600 s at 10 a second is 36000.
		Assert.InRange(Game.Number(host.run("debug_3600second"), "total") - after, 36000ul, 36020ul);
		// debug_itemLV lifts pps from 10 to 1000000010 and saves item 16 at level 1.
		Assert.Equal(1000000010ul, Game.Number(host.run("debug_itemLV"), "pps"));
		Assert.Equal(1, PlayerPrefs.GetInt("item_level_16", 0));
		host.run("Top_TapMainArea");
		SsSprite girl = GameObject.Find("SS_Girl").GetComponent<SsSprite>();
		// SsSprite.Update adds 30 frames a second while the sprite plays, so more than 20 frames
		// means the tap started the animation.
		Assert.True(girl.AnimFrame > 20);
		host.main.SendMessage("debug_SS_Reset");
		Assert.Equal(0f, girl.AnimFrame);
		string status = host.run("Debug_AllReset");
		Assert.Equal(0ul, Game.Number(status, "pps"));
		Assert.Equal(0ul, Game.Number(status, "total"));
		// AllReset clears the scouted flag both in the static array and in PlayerPrefs.
		Assert.False(GirlListScript.girls_scouted_flag[2]);
		Assert.Equal(0, PlayerPrefs.GetInt("girls_scouted_2", 0));
		// the reset money and the diary level are gone in this start too
		host.run("ChangeSceneToDaily");
		Assert.Equal("diary_1", Game.Sprite(host, "diary_body"));
		host.run("ChangeSceneToResetItem");
		host.run("Reset_ResetButton");
		// At zero pps the reset adds nothing, so the saved money reads 0 instead of the seeded
		// 5000.
		host.run("Reset_ResetButtonOK");
		Assert.Equal("0", PlayerPrefs.GetString("reset_money", ""));
	}

	[Fact]
	public void Plugin_calls_reach_the_native_side_and_its_answers_fire_the_events(){
		Game.NewPrefs();
		Host host = Game.Start();
		Assert.Equal(1f, GameObject.Find("Camera1").transform.localScale.x);
		// Camera1 keeps scale 1 and Screen stays at 720 by 1120, and at these values the size
		// helper returns 360 unchanged.
		Assert.Equal(360, dornetroUnityPlugin.getRatioCalculatedSize(360));
		int got = 0, use_errors = 0, ups = 0;
		// Each handler counts its own event; assigning a handler replaces any handler set before.
		dornetroUnityPlugin.currentPointWithServerSuccessfulEvent = delegate(object sender, EventArgs e){ got++; };
		dornetroUnityPlugin.pointUseWithServerErrorEvent = delegate(object sender, EventArgs e){ use_errors++; };
		dornetroUnityPlugin.pointUpWithServerSuccessfulEvent = delegate(object sender, EventArgs e){ ups++; };
		dornetroUnityPlugin.getCurrentPointWithServer("uuid-1");
		dornetroUnityPlugin.pointUseWithServer("uuid-1", 10, "item", "url", "extra");
		dornetroUnityPlugin.pointUpWithServer("uuid-1", 5, "extra");
		Assert.Contains("getCurrentPointWithServer(null, uuid-1)", Game.log.ToString());
		Assert.Contains("pointUseWithServer(null, uuid-1, 10, item, url, extra)", Game.log.ToString());
		// the native side has not answered yet
		host.frames(0.1f);
		Assert.Equal(0, got + use_errors + ups);
		// These flags act as the native side's answers: AndroidJavaClass keeps static fields per
		// class name, so a later GetStatic on that class reads them.
		dornetroUnityPlugin.plugin.SetStatic<bool>("getCurrentPointWithServer_successful", true);
		dornetroUnityPlugin.plugin.SetStatic<bool>("pointUseWithServer_error", true);
		dornetroUnityPlugin.plugin.SetStatic<bool>("pointUpWithServer_successful", true);
		host.frames(0.1f);
		host.frames(0.1f);
		// Two frames after the flags are set, each event has fired exactly once.
		Assert.Equal(1, got);
		Assert.Equal(1, use_errors);
		Assert.Equal(1, ups);
		dornetroUnityPlugin.setPointUpCheckFlagToFalse();
		Assert.False(dornetroUnityPlugin.isPointUpWithServer_successful());
	}

	[Fact]
	public void A_click_event_runs_its_action_on_a_tap_and_its_collider_is_scaled(){
		Game.NewPrefs();
		Host host = Game.Start();
		// GameObject.Find returns Layout_LS, or makes it on first use; the button is a new child
		// sprite of it, sized 100 by 40.
		UISprite button = NGUITools.AddSprite(GameObject.Find("Layout_LS"), null, "test_button");
		button.width = 100;
		button.height = 40;
		int taps = 0;
		// set again and again, on this button and on buttons destroyed since: the slots are used again
		for(int i = 0; i < LS_ClickEventReceiver.maxEventCount; i++){
			InstantLSClickEvent.SetClickEvent(button, delegate(){ taps--; });
			UISprite gone = NGUITools.AddSprite(GameObject.Find("Layout_LS"), null, "gone");
			InstantLSClickEvent.SetClickEvent(gone, delegate(){});
			// Destroy takes the sprite out of the scene and marks it destroyed, so afterwards it
			// equals null.
			UnityEngine.Object.Destroy(gone.gameObject);
		}
		// Only this last action runs on the tap, so taps ends at 1: setting a button's event again
		// replaces its earlier action.
		InstantLSClickEvent.SetClickEvent(button, delegate(){ taps++; });
		host.run("tap test_button");
		Assert.Equal(1, taps);
		InstantLSClickEvent.ModificationColliderSize(button, 2f, 0.5f);
		// Width 100 times 2 and height 40 times 0.5 give a collider of 200 by 20.
		Assert.Equal("(200, 20, 0)", button.GetComponent<BoxCollider>().size.ToString());
	}
}
