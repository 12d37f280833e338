/*
 * Runs the game from one MonoBehaviour. Start loads saved progress from PlayerPrefs into static
 * fields of Counter, GirlListScript, ResetItemScript and DailyScript, sets up ads and analytics
 * through the plugin, and may open a rating dialog. Update then advances the counter every frame
 * and, unless a black-out fade is running, calls the Loop of the scene script that scene_mode
 * selects. ChangeSceneScript switches scenes by clearing that scene's script_inited flag, so its
 * Loop rebuilds the screen on the next frame; scene ids also serve as indexes into LayoutsRef and
 * script_inited. ResetItemScript runs the reset screen, which trades income rate for reset money
 * that buys reset items that AllReset does not clear.
 */
using System;
using UnityEngine;

public class MainScript : MonoBehaviour {
	public static string UUID = ""; //素のもの

	public static string APP_ID = "30077"; //素のもの

	/// <summary>
	/// Update dispatches on this value each frame; a mode with no case there, such as
	/// SCENEMODE_HYOUKA, runs no scene Loop.
	/// </summary>
	public static int scene_mode = Consts.SCENEMODE_TOP; //1:TOP, 2:item, 3:girl, 4:ダイヤ交換, 5:日替わり

	/// <summary>
	/// Inspector-assigned screens indexed by scene id; index 0 is the black-out panel, which
	/// SetActiveLayout never turns off.
	/// </summary>
	public GameObject[] Layouts;
	/// <summary>
	/// Static copy of Layouts so static scene scripts can switch screens without a MainScript
	/// instance.
	/// </summary>
	public static GameObject[] LayoutsRef;
	/// <summary>
	/// Overlay dialogs; index 1 is the reset confirmation and index 8 the rating prompt, and
	/// SetActiveLayout hides all of them.
	/// </summary>
	public GameObject[] subLayouts;
	public static GameObject[] subLayoutsRef;

	public static int girl_number = 1;
	/// <summary>
	/// One flag per layout index; false makes that scene's Loop call its Initialize once, then the
	/// flag is set true.
	/// </summary>
	public static bool[] script_inited;
    
	void Start () {

		// The plugin is initialised before anything else calls it, and both cameras are fitted to
		// the screen width.
		dornetroUnityPlugin.init ();
		dornetroUnityPlugin.setStageSizeFitWidth (GameObject.Find ("Camera1").transform);
		dornetroUnityPlugin.setStageSizeFitWidth (GameObject.Find ("Camera2").transform);
		
		Application.targetFrameRate = 30;
		
		// LayoutsRef must be set before Utils.BlackOutPanel and script_inited, which both read it.
		LayoutsRef = Layouts;
		LayoutsRef [1].SetActive (true);
		subLayoutsRef = subLayouts;
		Utils.Initialize();
		Utils.BlackOutPanel = LayoutsRef[0];

		dornetroUnityPlugin.startGoogleAnalytics ("UA-XXXXXXXX-X"); //プロダクト
		dornetroUnityPlugin.sendGoogleAnalyticsEvent("application", "start", "mainScript");

		// The game starts covered by the black-out panel, with black_now set and a 0.5 wait handed
		// to Utils.
		LayoutsRef [0].SetActive (true);
		Utils.black_now = true;
		Utils.black_out_wait = 0.5f;
		// Sized to the layout count, so every scene id passed to ChangeSceneScript must be below
		// LayoutsRef.Length.
		script_inited = new bool[LayoutsRef.Length];

		// Arrays are one longer than the settings tables and slot 0 is unused; only indexes 1 to
		// Length-1 are loaded from "item_level_i", stored as int and widened to ulong.
		Counter.item_lv = new ulong[Setting.ITEM_EFFECTIVE.Length+1];
		Counter.reset_item_get_flags = new bool[Setting.RESET_ITEM_EFFECTIVE.Length+1];
		for(int i=1; i<=Setting.ITEM_EFFECTIVE.Length-1; i++){
			Counter.item_lv[i] = (ulong)PlayerPrefs.GetInt("item_level_" + i, 0);
		}
		// Large values are saved as strings because PlayerPrefs only stores int, float and string;
		// a missing key parses the default "0".
		Counter.befor_time = double.Parse(PlayerPrefs.GetString("befor_time", "0"));
		Counter.total_point = ulong.Parse(PlayerPrefs.GetString("total_point", "0"));
		ResetItemScript.reset_money = ulong.Parse(PlayerPrefs.GetString("reset_money", "0"));
		for(int i=1; i<=Setting.RESET_ITEM_EFFECTIVE.Length-1; i++){
			if(PlayerPrefs.GetInt("reset_item_" + i, 0) == 1){
				Counter.reset_item_get_flags[i] = true;
			}
		}
		// Girls 2 to 15 are loaded from prefs; girl 1 is not read here, matching RealAllReset,
		// which marks index 1 as always scouted.
		for(int i=2; i<=15; i++){
			if(PlayerPrefs.GetInt("girls_scouted_" + i, 0) == 1){
				GirlListScript.girls_scouted_flag[i] = true;
			}
		}
		MainScript.girl_number = PlayerPrefs.GetInt("selected_girl", 1);
		int daily_new_flag = PlayerPrefs.GetInt("daily_new_flag", 0);
		DailyScript.antiResetOpenLevel = PlayerPrefs.GetInt("antiResetOpenLevel", 1);

		// A stored time below 100 (the default "0" on first run) is replaced by the current time,
		// so no offline gain is granted.
		if(Counter.befor_time < 100){ Counter.befor_time = Counter.get_unix_microtime(); }
		double now_time = Counter.get_unix_microtime();
		// Offline time is capped at get_auto_time_by_girls(): with now 1000 and a cap of 600, a
		// saved 100 becomes 400.
		if(Counter.befor_time < now_time - GirlListScript.get_auto_time_by_girls()){
			Counter.befor_time = now_time - GirlListScript.get_auto_time_by_girls();
		}
		// pps must be recalculated from the loaded item levels before the zero check and the
		// counter images use it.
		Counter.re_calculation_pps();
		// A brand-new save (no rate, no points) starts with Setting.INITIAL_POINT.
		if(Counter.pps == 0 && Counter.total_point == 0){ Counter.total_point = Setting.INITIAL_POINT; }
		Counter.set_total_counter_image();
		Counter.set_pps_image();

		Consts.set_expression_list();

		// When the daily flag was never set and the player already earns points, the "daily_new"
		// marker is moved to x 800, the same position this code uses to park hidden markers.
		if(daily_new_flag == 0 && Counter.pps != 0){
			GameObject.Find("daily_new").transform.localPosition = new Vector3(800f, 0f, 0f);
		}

		dornetroUnityPlugin.setIMobilePublisherId(21888);
		dornetroUnityPlugin.setIMobileIconBanner_Size(70);
		dornetroUnityPlugin.setIMobileIconBanner_Number(5);
		dornetroUnityPlugin.setIMobileIconBanner_TitleEnable(true);
		// The icon banner starts at the same rectangle that move_in_iMobile uses: centred
		// horizontally, width 720 and height 190, with each size converted by
		// getRatioCalculatedSize.
		dornetroUnityPlugin.setIMobileIconBanner(
			89475, 191876, //クリア
			90380, 193984, //スカート
			dornetroUnityPlugin.getScreenWidth()/2-dornetroUnityPlugin.getRatioCalculatedSize(360),
			dornetroUnityPlugin.getScreenHeight()/2+dornetroUnityPlugin.getRatioCalculatedSize(265),
			dornetroUnityPlugin.getRatioCalculatedSize(720),dornetroUnityPlugin.getRatioCalculatedSize(190)
		);

		// Webview 0 is created at the y offset 1500 used by move_out_selfBanner, so it starts in
		// its moved-out position.
		dornetroUnityPlugin.setWebview (
			0, "http://banners.example/banner3/banner_icon.php?developer=moe&app_id=" + "30072" + "&background=f7f6f6&lang=ja&height=" + 58 + "&x=2&y=1",
			dornetroUnityPlugin.getScreenWidth()/2-dornetroUnityPlugin.getRatioCalculatedSize(360),
			dornetroUnityPlugin.getScreenHeight()/2+dornetroUnityPlugin.getRatioCalculatedSize(1500),
			dornetroUnityPlugin.getRatioCalculatedSize(720),dornetroUnityPlugin.getRatioCalculatedSize(190),
			0,0,0,0
		);

		InstantLS.Initialize();
		InstantLS.dornetroAppId = "30077";
		// The rating prompt below depends on appStartRectangleDisplaying, so it must be read after
		// this call.
		InstantLS.CheckAndAddAppStartRectangle();

		// Launches are counted only when the app-start rectangle is not shown; every third counted
		// launch (3, 6, 9...) opens the rating dialog unless "hyouka_never_view" is set.
		if(InstantLS.appStartRectangleDisplaying == false){
			int tmpAppRunCount = PlayerPrefs.GetInt("appRunCount", 0);
			tmpAppRunCount += 1;
			PlayerPrefs.SetInt("appRunCount", tmpAppRunCount);
			if(tmpAppRunCount % 3 == 0){
				int tmpHyoukaNeverView = PlayerPrefs.GetInt("hyouka_never_view", 0);
				if(tmpHyoukaNeverView == 0){
					// The black-out panel is turned off so the rating dialog is visible, and
					// scene_mode is set to the rating mode, which Update does not dispatch.
					LayoutsRef[0].SetActive(false);
					MainScript.scene_mode = Consts.SCENEMODE_HYOUKA;
					subLayoutsRef[8].SetActive(true);
				}
			}
		}
	}
	
	void Update () {
		// InstantLS and the point counter advance every frame, even during a fade; only the scene
		// Loops pause.
		InstantLS.Loop();
		Counter.auto_counter_up();
		if(Utils.black_outing){
			Utils.black_out();
			return;
		}
		switch(scene_mode){
		case Consts.SCENEMODE_TOP:
			TopScript.Loop();
			break;
		case Consts.SCENEMODE_ITEM_LIST:
			ItemListScript.Loop();
			break;
		case Consts.SCENEMODE_GIRL_LIST:
			GirlListScript.Loop();
			break;
		case Consts.SCENEMODE_RESET_ITEM:
			ResetItemScript.Loop();
			break;
		case Consts.SCENEMODE_DAILY:
			DailyScript.Loop();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Button-bound wrappers take no arguments and always fade; the one-argument static overload
	/// below switches scenes without a fade.
	/// </summary>
	public void ChangeSceneToTop(){ ChangeSceneScript(Consts.SCENEMODE_TOP,true); }
	public void ChangeSceneToItemList(){ ChangeSceneScript(Consts.SCENEMODE_ITEM_LIST,true); }
	public void ChangeSceneToGirlList(){ ChangeSceneScript(Consts.SCENEMODE_GIRL_LIST,true); }
	public void ChangeSceneToResetItem(){ ChangeSceneScript(Consts.SCENEMODE_RESET_ITEM,true); }
	public void ChangeSceneToDaily(){ ChangeSceneScript(Consts.SCENEMODE_DAILY,true); }
	public static void ChangeSceneScript(int sceneId){ ChangeSceneScript(sceneId, false); }
	public static void ChangeSceneScript(int sceneId, bool black_out_flag){
		// Switching to the scene already shown does nothing: no fade and no rebuild.
		if(scene_mode == sceneId){ return; }
		if(black_out_flag){
			Utils.black_out_start();
		}
		// Clearing the flag makes the target Loop call its Initialize on the next frame, which
		// also activates its layout.
		script_inited[sceneId] = false;
		scene_mode = sceneId;
	}

	/// <summary>
	/// Shows exactly one screen: LayoutId is activated, then every other non-null layout from index
	/// 1 up and every sub-layout is turned off, which also closes any open dialog.
	/// </summary>
	public static void SetActiveLayout(int LayoutId){
		LayoutsRef[LayoutId].SetActive(true);
		for(int i=1; i<LayoutsRef.Length; i++){
			if(LayoutsRef[i] == null){ continue; }
			if(i == LayoutId){ continue; }
			LayoutsRef[i].SetActive(false);
		}
		for (int i=0; i<=subLayoutsRef.Length-1; i++) {
			if(subLayoutsRef[i] == null){ continue; }
			subLayoutsRef[i].SetActive(false);
		}
	}

	/// <summary>
	/// Same x and size as move_in_iMobile; only the y offset changes from 265 to 1500.
	/// </summary>
	public static void move_out_iMobile(){
		dornetroUnityPlugin.moveIMobileIconBanner (
			dornetroUnityPlugin.getScreenWidth()/2-dornetroUnityPlugin.getRatioCalculatedSize(360),
			dornetroUnityPlugin.getScreenHeight()/2+dornetroUnityPlugin.getRatioCalculatedSize(1500),
			dornetroUnityPlugin.getRatioCalculatedSize(720),dornetroUnityPlugin.getRatioCalculatedSize(190)
		);
	}

	public static void move_in_iMobile(){
		dornetroUnityPlugin.moveIMobileIconBanner (
			dornetroUnityPlugin.getScreenWidth()/2-dornetroUnityPlugin.getRatioCalculatedSize(360),
			dornetroUnityPlugin.getScreenHeight()/2+dornetroUnityPlugin.getRatioCalculatedSize(265),
			dornetroUnityPlugin.getRatioCalculatedSize(720),dornetroUnityPlugin.getRatioCalculatedSize(190)
		);
	}

	public static void move_out_selfBanner(){
		dornetroUnityPlugin.moveWebview (0
			,dornetroUnityPlugin.getScreenWidth()/2-dornetroUnityPlugin.getRatioCalculatedSize(360)
			,dornetroUnityPlugin.getScreenHeight()/2+dornetroUnityPlugin.getRatioCalculatedSize(1500)
			,dornetroUnityPlugin.getRatioCalculatedSize(720),dornetroUnityPlugin.getRatioCalculatedSize(190)
		);
	}
	
	/// <summary>
	/// The moved-in self banner uses its own smaller rectangle (300 by 140) to the right of centre,
	/// unlike the 720 by 190 rectangle used by the other moves.
	/// </summary>
	public static void move_in_selfBanner(){
		dornetroUnityPlugin.moveWebview (
			0,
			dornetroUnityPlugin.getScreenWidth()/2 + dornetroUnityPlugin.getRatioCalculatedSize(31),
			dornetroUnityPlugin.getScreenHeight()/2+dornetroUnityPlugin.getRatioCalculatedSize(275),
			dornetroUnityPlugin.getRatioCalculatedSize(300),dornetroUnityPlugin.getRatioCalculatedSize(140)
		);
	}
	

	/// <summary>
	/// Parameterless wrappers exist because UIButtonMessage calls a method by name with no
	/// arguments.
	/// </summary>
	public void Top_TapMainArea(){ TopScript.TapMainArea(); }
	public void Top_SoundButton(){ TopScript.sound_on_off(); }
    
	public void ItemList_BuyItem1(){ ItemListScript.BuyItem(1); }
	public void ItemList_BuyItem2(){ ItemListScript.BuyItem(2); }
	public void ItemList_BuyItem3(){ ItemListScript.BuyItem(3); }
	public void ItemList_BuyItem4(){ ItemListScript.BuyItem(4); }
	public void ItemList_BuyItem5(){ ItemListScript.BuyItem(5); }
	public void ItemList_BuyItem6(){ ItemListScript.BuyItem(6); }
	public void ItemList_BuyItem7(){ ItemListScript.BuyItem(7); }
	public void ItemList_BuyItem8(){ ItemListScript.BuyItem(8); }
	public void ItemList_BuyItem9(){ ItemListScript.BuyItem(9); }
	public void ItemList_BuyItem10(){ ItemListScript.BuyItem(10); }
	public void ItemList_BuyItem11(){ ItemListScript.BuyItem(11); }
	public void ItemList_BuyItem12(){ ItemListScript.BuyItem(12); }
	public void ItemList_BuyItem13(){ ItemListScript.BuyItem(13); }
	public void ItemList_BuyItem14(){ ItemListScript.BuyItem(14); }
	public void ItemList_BuyItem15(){ ItemListScript.BuyItem(15); }
	public void ItemList_BuyItem16(){ ItemListScript.BuyItem(16); }
	public void ItemList_help_on(){ ItemListScript.help_on(); }
	public void ItemList_help_off(){ ItemListScript.help_off(); }
 
	public void GirlList_ChangeGirl1(){ GirlListScript.ChangeGirl(1); }
	public void GirlList_ChangeGirl2(){ GirlListScript.ChangeGirl(2); }
	public void GirlList_ChangeGirl3(){ GirlListScript.ChangeGirl(3); }
	public void GirlList_ChangeGirl4(){ GirlListScript.ChangeGirl(4); }
	public void GirlList_ChangeGirl5(){ GirlListScript.ChangeGirl(5); }
	public void GirlList_ChangeGirl6(){ GirlListScript.ChangeGirl(6); }
	public void GirlList_ChangeGirl7(){ GirlListScript.ChangeGirl(7); }
	public void GirlList_ChangeGirl8(){ GirlListScript.ChangeGirl(8); }
	public void GirlList_ChangeGirl9(){ GirlListScript.ChangeGirl(9); }
	public void GirlList_ChangeGirl10(){ GirlListScript.ChangeGirl(10); }
	public void GirlList_ChangeGirl11(){ GirlListScript.ChangeGirl(11); }
	public void GirlList_ChangeGirl12(){ GirlListScript.ChangeGirl(12); }
	public void GirlList_ChangeGirl13(){ GirlListScript.ChangeGirl(13); }
	public void GirlList_ChangeGirl14(){ GirlListScript.ChangeGirl(14); }
	public void GirlList_ChangeGirl15(){ GirlListScript.ChangeGirl(15); }
	public void GirlList_ScourGirl1(){ GirlListScript.ScoutGirl(1); }
	public void GirlList_ScourGirl2(){ GirlListScript.ScoutGirl(2); }
	public void GirlList_ScourGirl3(){ GirlListScript.ScoutGirl(3); }
	public void GirlList_ScourGirl4(){ GirlListScript.ScoutGirl(4); }
	public void GirlList_ScourGirl5(){ GirlListScript.ScoutGirl(5); }
	public void GirlList_ScourGirl6(){ GirlListScript.ScoutGirl(6); }
	public void GirlList_ScourGirl7(){ GirlListScript.ScoutGirl(7); }
	public void GirlList_ScourGirl8(){ GirlListScript.ScoutGirl(8); }
	public void GirlList_ScourGirl9(){ GirlListScript.ScoutGirl(9); }
	public void GirlList_ScourGirl10(){ GirlListScript.ScoutGirl(10); }
	public void GirlList_ScourGirl11(){ GirlListScript.ScoutGirl(11); }
	public void GirlList_ScourGirl12(){ GirlListScript.ScoutGirl(12); }
	public void GirlList_ScourGirl13(){ GirlListScript.ScoutGirl(13); }
	public void GirlList_ScourGirl14(){ GirlListScript.ScoutGirl(14); }
	public void GirlList_ScourGirl15(){ GirlListScript.ScoutGirl(15); }
    
	public void Reset_ResetButton(){ ResetItemScript.ResetButton(); }
	public void Reset_ResetButtonOK(){ ResetItemScript.ResetButtonOK(); }
	public void Reset_ResetButtonCancel(){ ResetItemScript.ResetButtonCancel(); }
	/// <summary>
	/// These names must match the string built in ResetItemScript.Initialize ("Record_BuyResetItem"
	/// + i); renaming one unbinds that row's button.
	/// </summary>
	public void Record_BuyResetItem1(){ ResetItemScript.BuyResetItem(1); }
	public void Record_BuyResetItem2(){ ResetItemScript.BuyResetItem(2); }
	public void Record_BuyResetItem3(){ ResetItemScript.BuyResetItem(3); }
	public void Record_BuyResetItem4(){ ResetItemScript.BuyResetItem(4); }
	public void Record_BuyResetItem5(){ ResetItemScript.BuyResetItem(5); }
	public void Record_BuyResetItem6(){ ResetItemScript.BuyResetItem(6); }
	public void Record_BuyResetItem7(){ ResetItemScript.BuyResetItem(7); }
	public void Record_BuyResetItem8(){ ResetItemScript.BuyResetItem(8); }
	public void Record_BuyResetItem9(){ ResetItemScript.BuyResetItem(9); }
	public void Record_BuyResetItem10(){ ResetItemScript.BuyResetItem(10); }
	public void Record_BuyResetItem11(){ ResetItemScript.BuyResetItem(11); }
	public void Record_BuyResetItem12(){ ResetItemScript.BuyResetItem(12); }
	public void Record_BuyResetItem13(){ ResetItemScript.BuyResetItem(13); }
	public void Record_BuyResetItem14(){ ResetItemScript.BuyResetItem(14); }
	public void Record_BuyResetItem15(){ ResetItemScript.BuyResetItem(15); }
	public void Record_BuyResetItem16(){ ResetItemScript.BuyResetItem(16); }
	public void Record_BuyResetItem17(){ ResetItemScript.BuyResetItem(17); }
	public void Record_BuyResetItem18(){ ResetItemScript.BuyResetItem(18); }
	public void Record_BuyResetItem19(){ ResetItemScript.BuyResetItem(19); }
	public void Record_BuyResetItem20(){ ResetItemScript.BuyResetItem(20); }
    
	public void DailyPagingLeft(){ DailyScript.PagingLeft(); }
	public void DailyPagingRight(){ DailyScript.PagingRight(); }
    
	public void Hyouka_OnclickGooglePlay(){ HyoukaScript.OnclickGooglePlay(); }
	public void Hyouka_OnclickNeverView(){ HyoukaScript.OnclickNeverView(); }
	public void Hyouka_OnclickAfter(){ HyoukaScript.OnclickAfter(); }

	public void Debug_AllReset(){
		RealAllReset();
	}
	public void Debug_1000000(){
		// Adds 10^18 points directly to the in-memory total.
		Counter.total_point += 1000000000000000000ul;
	}
	public void debug_3600second(){
		// Grants one hour of income at the current rate.
		Counter.total_point += Counter.pps * 3600ul;
	}
	public void debug_itemLV(){
		// Raises only item 16 by one, refreshes the rate and its image, and saves the level as
		// int.
		Counter.item_lv[16]++;
		Counter.re_calculation_pps();
		Counter.set_pps_image();
		PlayerPrefs.SetInt("item_level_"+16, (int)Counter.item_lv[16]);
	}
	public void debug_SS_Reset(){
		GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;

	}
	
	/// <summary>
	/// Wipes reset-level progress as well: item levels and points through ResetItemScript.AllReset,
	/// plus reset items, reset money, antiResetOpenLevel and scouted girls. selected_girl and
	/// befor_time are left alone.
	/// </summary>
	public static void RealAllReset(){
		Counter.item_lv = new ulong[Setting.ITEM_EFFECTIVE.Length+1];
		Counter.reset_item_get_flags = new bool[Setting.RESET_ITEM_EFFECTIVE.Length+1];
		// Sixteen slots with index 0 unused and index 1 true, so girl 1 stays scouted after a full
		// reset.
		GirlListScript.girls_scouted_flag = new bool[]{false,true,false,false,false,false,false,false,false,false,false,false,false,false,false,false};
		ResetItemScript.AllReset();
		PlayerPrefs.DeleteKey ("reset_money");
		ResetItemScript.reset_money = 0;
		PlayerPrefs.DeleteKey ("antiResetOpenLevel");
		DailyScript.antiResetOpenLevel = 1;
		for(int i=1; i<=Setting.RESET_ITEM_EFFECTIVE.Length-1; i++){
			PlayerPrefs.DeleteKey ("reset_item_"+i);
		}
		for(int i=2; i<=15; i++){
			PlayerPrefs.DeleteKey ("girls_scouted_"+i);
		}
	}
}

/// <summary>
/// Static scene script for the reset screen; MainScript.Update calls Loop while scene_mode is
/// SCENEMODE_RESET_ITEM.
/// </summary>
public class ResetItemScript {
	/// <summary>
	/// Used both as the script_inited index and as the LayoutsRef index passed to SetActiveLayout.
	/// </summary>
	public static int scene_id = Consts.SCENEMODE_RESET_ITEM;
	/// <summary>
	/// Persisted as a string under "reset_money"; ResetButtonOK caps it at 999999999999 so it fits
	/// the 12 digit slots of set_reset_money_image.
	/// </summary>
	public static ulong reset_money = 0;

	/// <summary>
	/// Starts with length 2 and a null slot 1, which Initialize reads as "rows not built yet".
	/// </summary>
	public static GameObject[] item_list = new GameObject[2];
	
	public static void Loop(){
		// The first frame after a scene change rebuilds the screen before input is read.
		if(MainScript.script_inited[scene_id] == false){ Initialize(); }
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			MainScript.ChangeSceneScript(Consts.SCENEMODE_TOP,true);
			return;
		}
		
		if(Utils.is_black_out()){ return; }

	}
	
	/// <summary>
	/// Runs once per visit. The row objects are cloned only on the first visit, because item_list
	/// is static and keeps them afterwards.
	/// </summary>
	private static void Initialize(){
		MainScript.script_inited[scene_id] = true; MainScript.SetActiveLayout(scene_id);

		MainScript.move_in_iMobile();
		MainScript.move_out_selfBanner();

		set_reset_money_image();

		// Each row is a clone of "Reset_item_list_base", placed 146 units below the previous one
		// starting at -548; item 3 lands at -548 - 2*146 = -840.
		if(item_list[1] == null){
			item_list = new GameObject[Setting.RESET_ITEM_EFFECTIVE.Length + 1];
			for(int i=1; i<=Setting.RESET_ITEM_EFFECTIVE.Length-1; i++){
				item_list[i] = GameObject.Instantiate(GameObject.Find("Reset_item_list_base")) as GameObject;
				item_list[i].transform.parent = GameObject.Find("Layout_Reset_Item").transform.Find("Reset_Item_Scroll");
				item_list[i].name = "item_" + i;
				item_list[i].transform.localPosition = new Vector3(0f, -548f - (i-1) * 146, 0f);
				item_list[i].transform.localScale = new Vector3(1f, 1f, 1f);
				// Binds the row's button to the matching MainScript.Record_BuyResetItem wrapper by
				// name.
				item_list[i].GetComponent<UIButtonMessage>().functionName = "Record_BuyResetItem" + i;
				item_list[i].transform.Find("icon").GetComponent<UISprite>().spriteName = "reset_item_icon_" + i;
				item_list[i].transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				item_list[i].transform.Find("item_title").GetComponent<UISprite>().spriteName = "reset_item_title_" + i;
				item_list[i].transform.Find("item_title").GetComponent<UISprite>().MakePixelPerfect();
			}
		}

		GameObject.Find("dummy_for_banner").transform.localPosition = new Vector3(0f, -3480f, 0f);

		// Rows are refreshed on every visit, because ownership and affordability may have changed
		// since they were built.
		for(int i=1; i<=Setting.RESET_ITEM_EFFECTIVE.Length-1; i++){
			set_item_list_image(i);
		}
	}

	/// <summary>
	/// Updates one row: the owned marker is at 0 when bought and parked at 800 otherwise, and the
	/// gray overlay shows only when the item is unowned and costs more than reset_money.
	/// </summary>
	public static void set_item_list_image(int number){
		item_list[number].transform.Find("item_title").GetComponent<UISprite>().spriteName = "reset_item_title_" + number;
		item_list[number].transform.Find("item_title").GetComponent<UISprite>().MakePixelPerfect();

		if(Counter.reset_item_get_flags[number]){
			item_list[number].transform.Find("buyed").transform.localPosition = new Vector3(0f, 0f, 0f);
		}else{
			item_list[number].transform.Find("buyed").transform.localPosition = new Vector3(800f, 0f, 0f);
		}
		if(Counter.reset_item_get_flags[number] == false && reset_money < Setting.RESET_ITEM_COST[number]){
			item_list[number].transform.Find("gray").transform.localPosition = new Vector3(0f, 0f, 0f);
		}else{
			item_list[number].transform.Find("gray").transform.localPosition = new Vector3(800f, 0f, 0f);
		}
		
		string cost_string = Setting.RESET_ITEM_COST[number].ToString();
		// Reversed so slot 1 holds the units digit. Cost 12345 becomes "54321": slots 1-5 show
		// 5,4,3,2,1, slots 6-7 get the dummy sprite, comma 1 shows (length 5 > 3) and comma 2 does
		// not. Only the lowest seven digits fit.
		cost_string = Counter.Reverse(cost_string);
		for(int i=1; i<=7; i++){
			if(i > cost_string.Length){
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
			}else{
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().spriteName = "item_number_" + cost_string.Substring(i-1, 1);
			}
			item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().MakePixelPerfect();
		}
		for(int i=1; i<=2; i++){
			if(cost_string.Length > i * 3){
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_comma";
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}else{
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		
		// Same reversed-digit scheme, with five slots and one comma that appears above three
		// digits.
		string effective_string = Setting.RESET_ITEM_EFFECTIVE[number].ToString();
		effective_string = Counter.Reverse(effective_string);
		for(int i=1; i<=5; i++){
			if(i > effective_string.Length){
				item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
			}else{
				item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_" + i).GetComponent<UISprite>().spriteName = "item_number_" + effective_string.Substring(i-1, 1);
			}
			item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_" + i).GetComponent<UISprite>().MakePixelPerfect();
		}
		for(int i=1; i<=1; i++){
			if(effective_string.Length > i * 3){
				item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_comma";
				item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}else{
				item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
				item_list[number].transform.Find("item_effective_folder").transform.Find("item_effective_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}
	}

	/// <summary>
	/// Draws reset_money into 12 digit slots and 3 commas, units first, then shifts the whole group
	/// by digit count.
	/// </summary>
	public static void set_reset_money_image(){
		string money_string = reset_money.ToString();
		money_string = Counter.Reverse(money_string);
		for(var i=1; i<=12; i++){
			if(i > money_string.Length){
				GameObject.Find("cracker_number_" + i).GetComponent<UISprite>().spriteName = "reset_point_number_dummy";
				GameObject.Find("cracker_number_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}else{
				GameObject.Find("cracker_number_" + i).GetComponent<UISprite>().spriteName = "reset_point_number_" + money_string.Substring(i-1, 1);
				GameObject.Find("cracker_number_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		
		for(var i=1; i<=3; i++){
			if(money_string.Length > i * 3){
				GameObject.Find("cracker_number_comma_" + i).GetComponent<UISprite>().spriteName = "reset_point_number_comma";
				GameObject.Find("cracker_number_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}else{
				GameObject.Find("cracker_number_comma_" + i).GetComponent<UISprite>().spriteName = "reset_point_number_dummy";
				GameObject.Find("cracker_number_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}

		// Indexed by digit count; 4 digits moves the folder to x -574. Index 0 is never used
		// because a ulong prints at least one digit.
		float[] money_pos = new float[]{0.0f,-707.0f,-668.0f,-629.0f,-574.0f,-535.0f,-496.0f,-441.0f,-402.0f,-363.0f,-308.0f,-269.0f,-230.0f};
		GameObject.Find("point_folder").transform.localPosition = new Vector3(money_pos[money_string.Length], -335.0f, GameObject.Find("point_folder").transform.localPosition.z);

	}
	
	/// <summary>
	/// Opens confirmation dialog 1 and previews the reward pps/10000, the amount ResetButtonOK
	/// adds; pps 1234567 previews 123.
	/// </summary>
	public static void ResetButton(){
		MainScript.subLayoutsRef[1].SetActive(true);
		string score_string = (Counter.pps/10000).ToString();
		score_string = Counter.Reverse(score_string);
		for(var i=1; i<=9; i++){
			if(i > score_string.Length){
				GameObject.Find("reset_take_" + i).GetComponent<UISprite>().spriteName = "trophy_number_dummy";
				GameObject.Find("reset_take_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}else{
				GameObject.Find("reset_take_" + i).GetComponent<UISprite>().spriteName = "reset_take_" + score_string.Substring(i-1, 1);
				GameObject.Find("reset_take_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		
		for(var i=1; i<=2; i++){
			if(score_string.Length > i * 3){
				GameObject.Find("reset_take_comma_" + i).GetComponent<UISprite>().spriteName = "reset_take_comma";
				GameObject.Find("reset_take_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}else{
				GameObject.Find("reset_take_comma_" + i).GetComponent<UISprite>().spriteName = "cracker_number_dummy";
				GameObject.Find("reset_take_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}
	}
	
	public static void ResetButtonOK(){
		// The reward must be read before AllReset, which zeroes item levels and recalculates pps.
		reset_money += (Counter.pps/10000);
		if(reset_money >= 999999999999){ reset_money = 999999999999; }
		PlayerPrefs.SetString("reset_money", reset_money.ToString());
		// Reset items and their flags survive this reset; only points and item levels are cleared.
		AllReset();
		for(var i=1; i<=Setting.RESET_ITEM_EFFECTIVE.Length-1; i++){
			set_item_list_image(i);
		}
		set_reset_money_image();
		MainScript.subLayoutsRef[1].SetActive(false);
	}
	
	/// <summary>
	/// Zeroes points and every item level and saves the levels, but total_point is changed only in
	/// memory here. The rate and its image are then recalculated from the zero levels.
	/// </summary>
	public static void AllReset(){
		Counter.total_point = 0;
		for(var i=1; i<=Counter.item_lv.Length-1; i++){
			Counter.item_lv[i] = 0;
			PlayerPrefs.SetInt("item_level_"+i, 0);
		}
		Counter.re_calculation_pps();
		Counter.set_pps_image();
	}
	
	public static void ResetButtonCancel(){
		MainScript.subLayoutsRef[1].SetActive(false);
	}
	
	/// <summary>
	/// Does nothing if the item is already owned or reset_money is below its cost; otherwise it
	/// marks the item owned, deducts the cost and saves both.
	/// </summary>
	public static void BuyResetItem(int item_number){
		if(Counter.reset_item_get_flags[item_number]){ return; }
		if(Setting.RESET_ITEM_COST[item_number] > reset_money){ return; }
		
		Counter.reset_item_get_flags[item_number] = true;
		PlayerPrefs.SetInt("reset_item_"+item_number, 1);
		reset_money -= Setting.RESET_ITEM_COST[item_number];
		PlayerPrefs.SetString("reset_money", reset_money.ToString());
		
		// Every row is refreshed, not just this one, because lower money can gray out other items.
		for(var i=1; i<=Setting.RESET_ITEM_EFFECTIVE.Length-1; i++){
			set_item_list_image(i);
		}
		// The rate is recalculated after the flag is set so the new item counts toward pps.
		Counter.re_calculation_pps();
		Counter.set_pps_image();
		set_reset_money_image();
		dornetroUnityPlugin.sendGoogleAnalyticsEvent("reset_item", "buy", item_number.ToString());
	}
}
