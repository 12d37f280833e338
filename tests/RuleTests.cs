/*
 * Checks the game rules one by one, either by setting the static fields of Utils, Counter,
 * danmaku, GirlListScript and DailyScript directly and reading them back, or by starting a Host
 * with Game.Start on fresh PlayerPrefs from Game.NewPrefs and running its commands. The static
 * state is shared, so each test first sets every field it reads.
 */
using UnityEngine;
using Xunit;

// the rules that the jobs rest on
public class RuleTests {
	[Fact]
	public void The_black_out_lasts_half_a_second_after_the_scene_changes(){
		// The panel starts hidden, so the checks that it is shown come from black_out_start.
		Utils.BlackOutPanel = new GameObject("Layout_BlackOut");
		Utils.BlackOutPanel.SetActive(false);
		Utils.black_out_start();
		Assert.True(Utils.BlackOutPanel.activeSelf);
		Assert.True(Utils.black_outing);
		Utils.black_out();
		Assert.False(Utils.black_outing);
		// Each is_black_out call takes 0.3 s: the first reaches 0.3, still under half a second,
		// and the second reaches 0.6, which ends the black out and hides the panel.
		Time.deltaTime = 0.3f;
		Assert.True(Utils.is_black_out());
		Assert.True(Utils.BlackOutPanel.activeSelf);
		Assert.False(Utils.is_black_out());
		Assert.False(Utils.BlackOutPanel.activeSelf);
		Assert.False(Utils.black_now);
	}

	[Fact]
	public void Digit_images_show_each_place_and_dummy_above_the_number(){
		// 7 fills only the ones place; the tens and hundreds show the dummy. 100 then fills all
		// three places as 0, 0 and 1.
		Utils.setNumberImagesWithDummy(7, "percent_", "daily_percent_");
		Assert.Equal("daily_percent_7", GameObject.Find("percent_1").GetComponent<UISprite>().spriteName);
		Assert.Equal("daily_percent_dummy", GameObject.Find("percent_10").GetComponent<UISprite>().spriteName);
		Assert.Equal("daily_percent_dummy", GameObject.Find("percent_100").GetComponent<UISprite>().spriteName);
		Utils.setNumberImagesWithDummy(100, "percent_", "daily_percent_");
		Assert.Equal("daily_percent_0", GameObject.Find("percent_1").GetComponent<UISprite>().spriteName);
		Assert.Equal("daily_percent_0", GameObject.Find("percent_10").GetComponent<UISprite>().spriteName);
		Assert.Equal("daily_percent_1", GameObject.Find("percent_100").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void Comments_start_with_the_help_and_are_removed_past_the_left_edge(){
		// A help count of 1 makes the first added comment the help and the second a random one,
		// leaving the count at 0.
		danmaku.danmaku_list.Clear();
		danmaku.help_danmaku_count = 1;
		danmaku.add_danmaku();
		danmaku.add_danmaku();
		Assert.Equal(0, danmaku.help_danmaku_count);
		Assert.Equal("danmaku_help", danmaku.danmaku_list[0].GetComponent<UISprite>().spriteName);
		Assert.Matches("^danmaku_[1-5]$", danmaku.danmaku_list[1].GetComponent<UISprite>().spriteName);
		Assert.Equal(400f, danmaku.danmaku_list[0].transform.localPosition.x);
		Assert.InRange(danmaku.danmaku_list[0].transform.localPosition.y, -300f, 300f);
		GameObject first = danmaku.danmaku_list[0];
		Time.deltaTime = 1f;
		// Two one-second loops take the first comment from 400 to -200, 300 a loop. The third loop
		// takes both comments past the left edge, removes them from the list and from the scene.
		danmaku.Loop();
		danmaku.Loop();
		Assert.Equal(-200f, first.transform.localPosition.x);
		Assert.Equal(2, danmaku.danmaku_list.Count);
		danmaku.Loop();
		Assert.Empty(danmaku.danmaku_list);
		Assert.DoesNotContain(first, GameObject.scene);
	}

	[Fact]
	public void Pps_counts_levels_past_100_tenfold_then_the_girls_and_reset_items_percent_up_to_the_cap(){
		// The array sizes cover the indices used below: items up to 16, reset items up to 20,
		// girls up to 15.
		Game.NewPrefs();
		Counter.item_lv = new ulong[18];
		Counter.reset_item_get_flags = new bool[22];
		GirlListScript.girls_scouted_flag = new bool[16];
		// item 1 at 150: 100 levels of 1, 50 of 10; item 2 at 250: 100 of 4, 100 of 40, 50 of 400
		Counter.item_lv[1] = 150;
		Counter.item_lv[2] = 250;
		// 100 + 500 for item 1 and 400 + 4000 + 20000 for item 2 make 25000.
		Counter.re_calculation_pps();
		Assert.Equal(25000ul, Counter.pps);
		// girl 15: +100 %; reset item 20: +10000 %
		GirlListScript.girls_scouted_flag[15] = true;
		Counter.reset_item_get_flags[20] = true;
		Counter.re_calculation_pps();
		// The girl doubles the base and the reset item adds a hundredfold: 50000 + 2500000.
		Assert.Equal(25000ul * 2 + 25000ul * 100, Counter.pps);
		// Item 16 at 999 takes pps past the cap, so it stops there.
		Counter.item_lv[16] = 999;
		Counter.re_calculation_pps();
		Assert.Equal(9999999999999999999ul, Counter.pps);
	}

	[Fact]
	public void The_total_stops_at_the_cap_from_time_and_from_taps(){
		Counter.pps = 100;
		Counter.total_point = 9999999999999999950;
		Counter.befor_time = Counter.get_unix_microtime() - 10;
		// The total is only 49 below the cap, so the points from the passing time must stop at it.
		Counter.auto_counter_up();
		Assert.Equal(9999999999999999999ul, Counter.total_point);
		Counter.total_point = 0;
		Counter.pps = 7;
		// A tap adds pps once: 0 + 7 is 7, while 9999999999999999995 + 7 would pass the cap.
		TopScript.TapMainArea();
		Assert.Equal(7ul, Counter.total_point);
		Counter.total_point = 9999999999999999995;
		TopScript.TapMainArea();
		Assert.Equal(9999999999999999999ul, Counter.total_point);
	}

	[Fact]
	public void Item_costs_go_tenfold_each_100_levels_and_level_999_is_the_last(){
		Game.NewPrefs();
		PlayerPrefs.SetInt("item_level_3", 101);
		PlayerPrefs.SetInt("item_level_2", 999);
		PlayerPrefs.SetString("total_point", "100000000000000000");
		Host host = Game.Start();
		host.run("ChangeSceneToItemList");
		// item 3 at 101: 500 x 10 + 15 % = 5750, 100 a second a level, the second title
		Assert.Equal("item3_title2", Game.Sprite(host, "Item_List_Scroll/item_3/item_version"));
		Assert.Equal("item_lv_1", Game.Sprite(host, "Item_List_Scroll/item_3/item_lv_1"));
		// 5750 puts 0 in the ones place and 7 in the hundreds; the pps of 100 puts 1 in the
		// hundreds.
		Assert.Equal("item_number_0", Game.Sprite(host, "Item_List_Scroll/item_3/item_cost_folder/item_cost_1"));
		Assert.Equal("item_number_7", Game.Sprite(host, "Item_List_Scroll/item_3/item_cost_folder/item_cost_3"));
		Assert.Equal("item_number_1", Game.Sprite(host, "Item_List_Scroll/item_3/item_pps_folder/item_pps_3"));
		// At level 999 the cost shows the max level text in place of digits.
		Assert.Equal("text_max_lv", Game.Sprite(host, "Item_List_Scroll/item_2/item_cost_folder/item_cost_19"));
		ulong total = Game.Number(host.status(), "total");
		// Buying item 2 at level 999 takes no points and leaves its level at 999.
		Assert.True(Game.Number(host.run("ItemList_BuyItem2"), "total") > total);
		Assert.Equal(999, PlayerPrefs.GetInt("item_level_2", 0));
	}

	[Fact]
	public void The_first_item_bought_brings_the_help_comment_to_the_next_tap(){
		Game.NewPrefs();
		PlayerPrefs.SetString("total_point", "30");
		Host host = Game.Start();
		host.run("ChangeSceneToItemList");
		// 30 points are the budget for the first item, which sets up the help comment for the next
		// tap on the top screen.
		host.run("ItemList_BuyItem1");
		host.run("ChangeSceneToTop");
		host.run("Top_TapMainArea");
		Assert.Equal("danmaku_help", danmaku.danmaku_list[0].GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void The_diary_level_comes_from_the_item_levels_and_never_falls_below_the_saved_one(){
		Counter.item_lv = new ulong[18];
		DailyScript.antiResetOpenLevel = 1;
		// With no item levels the saved level 1 stands; items 4 and 5 at 5 and 3 give 3, and a
		// saved 7 stays 7.
		Assert.Equal(1, DailyScript.getOpenLevel());
		Counter.item_lv[4] = 5;
		Counter.item_lv[5] = 3;
		Assert.Equal(3, DailyScript.getOpenLevel());
		Counter.item_lv = new ulong[18];
		DailyScript.antiResetOpenLevel = 7;
		Assert.Equal(7, DailyScript.getOpenLevel());
	}

	[Fact]
	public void The_review_requests_store_button_opens_the_store_and_never_asks_again(){
		Game.NewPrefs();
		// A run count of 2 makes this start the third, which opens the review request.
		PlayerPrefs.SetInt("appRunCount", 2);
		Host host = Game.Start();
		Assert.Contains("open: SubLayout_8", host.status());
		// The store button returns to SubLayout_2, opens the store page and sets
		// hyouka_never_view, so the request stays closed from then on.
		Assert.Contains("open: SubLayout_2", host.run("Hyouka_OnclickGooglePlay"));
		Assert.Contains("Application.OpenURL: market://details?id=com.example.clicker", Game.log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("hyouka_never_view", 0));
	}
}
