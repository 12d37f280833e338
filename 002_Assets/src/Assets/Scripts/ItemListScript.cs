/*
 * Runs the item shop screen, where the player spends points to raise item levels and see each
 * item's cost and per-second effect. Loop is called every frame: it builds the screen once per
 * entry through Initialize, then refreshes the gray overlays and the background text animation.
 * set_item_list_image fills item_real_cost and item_real_effective for one item and draws its
 * digits. set_item_buyable and BuyItem depend on those cached values. Items are indexed from 1 up
 * to ITEM_EFFECTIVE.Length - 1, and slot 0 of every array is left unfilled.
 */
using UnityEngine;

public class ItemListScript
{
	/**
	  * シーン
	  */
	public static int scene_id = Consts.SCENEMODE_ITEM_LIST;

	/**
	  * アイテムリスト
	  */
	public static GameObject[] item_list = new GameObject[2];

	/**
	  * アイテム現在のコスト
	  */
	public static ulong[] item_real_cost;

	/**
	  * アイテム有効度
	  */
	public static ulong[] item_real_effective;
	
	/**
	  * スクラッチリセット時に足りないぶんを支払うおかね
	  */
	public static ulong reset_money = 0;

	/**
	  * BG点滅フラグ
	  */
	public static bool animation_flag = false;

	/**
	  * アニメーション時間
	  */
	public static float animation_time = 0.0f;
	
	/**
	  * ループ
	  */
	public static void Loop()
	{
		// Initialize runs on the first frame after script_inited[scene_id] is cleared, so the
		// layout and cost caches exist before anything below reads them.
		if(!MainScript.script_inited[scene_id]){ Initialize(); }
		
		// 戻るキーで前の画面へ
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Leaving for the top scene returns at once, so this frame's overlay and animation
			// updates are skipped.
			MainScript.ChangeSceneScript(Consts.SCENEMODE_TOP, true);
			return;
		}
		
		// While the screen is blacked out, the per-frame updates below are skipped.
		if(Utils.is_black_out()){ return; }
		
		// This runs every frame so the gray overlays follow point changes that happen outside this
		// screen.
		set_item_buyable();
		background_animation();
		
		FaceAnimation.face_number_e = 1;
		FaceAnimation.face_number_f = 1;
		FaceAnimation.Loop();
	}

	/**
	  * 初期化
	  */
	private static void Initialize()
	{
		// The flag is set first so later frames in this scene skip Initialize.
		MainScript.script_inited[scene_id] = true;

		// レイアウトセット
		MainScript.SetActiveLayout(scene_id);
		MainScript.subLayoutsRef[0].SetActive(true);

		// 広告微妙に戻す
		MainScript.move_in_iMobile();
		MainScript.move_out_selfBanner();

		// 現在有効度の変数確保
		item_real_cost = new ulong[Setting.ITEM_EFFECTIVE.Length + 1];
		// The cost and effect caches are rebuilt on each entry and then refilled by
		// set_item_list_image below.
		item_real_effective = new ulong[Setting.ITEM_EFFECTIVE.Length + 1];

		// 1回目なら、
		if(item_list[1] == null)
		{
			// item_list starts with two empty slots, so a null at index 1 means the rows were
			// never cloned. Once the array is replaced here, later entries reuse the existing
			// rows.
			item_list = new GameObject[Setting.ITEM_EFFECTIVE.Length + 1];
			for(int i = 1; i <= Setting.ITEM_EFFECTIVE.Length - 1; i++)
			{
				item_list[i] = Object.Instantiate(GameObject.Find("item_list_base")) as GameObject;
				item_list[i].transform.parent = GameObject.Find("Layout_Item_List").transform.Find("Item_List_Scroll");
				item_list[i].name = "item_" + i;
				// Rows are 146 units apart, starting at y=145 for item 1: item 2 sits at -1 and
				// item 3 at -147.
				item_list[i].transform.localPosition = new Vector3(0, 145 - (i-1) * 146, 0);
				item_list[i].transform.localScale = new Vector3(1, 1, 1);
				item_list[i].GetComponent<UIButtonMessage>().functionName = "ItemList_BuyItem" + i;
				
				// アイテム絵
				item_list[i].transform.Find("icon").GetComponent<UISprite>().spriteName = "item" + i + "_icon";
				item_list[i].transform.Find("icon").GetComponent<UISprite>().MakePixelPerfect();
				
				// アイテムタイトルLv1
				item_list[i].transform.Find("item_title").GetComponent<UISprite>().spriteName = "item" + i + "_title";
				item_list[i].transform.Find("item_title").GetComponent<UISprite>().MakePixelPerfect();
				
				// バージョン
				item_list[i].transform.Find("item_version").GetComponent<UISprite>().spriteName = "item" + i + "_title1";
				item_list[i].transform.Find("item_version").GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		
		// 上に移動した広告の代わりの空間を作る
		GameObject.Find("dummy_for_banner").transform.localPosition = new Vector3(0, -2203, 0);
		
		// アイテムリストの画像を作る
		for(int i = 1; i <= Setting.ITEM_EFFECTIVE.Length - 1; i++)
		{
			set_item_list_image(i);
		}
		
		// 残り時間
		int remain_time = GirlListScript.get_auto_time_by_girls() / 360;
		Utils.setNumberImagesWithDummy(remain_time, "time_number_", "time_number_");
		// Below 10, the tens slot is forced to a zero sprite so the value shows as two digits, for
		// example 7 as "07".
		if(remain_time < 10){ GameObject.Find("time_number_10").GetComponent<UISprite>().spriteName = "time_number_0"; }

		// This runs after the costs above are filled, because the comparison reads item_real_cost.
		set_item_buyable();
	}

	/**
	  * 買うボタンの画像を変える
	  */
	public static void set_item_buyable()
	{
		for(int i = 1; i <= Setting.ITEM_EFFECTIVE.Length - 1; i++)
		{
			// The overlay is moved to the origin to cover an unaffordable row and to x=800 to
			// uncover it. A cost exactly equal to total_point counts as affordable, which matches
			// the check in BuyItem.
			if(item_real_cost[i] > Counter.total_point)
			{
				item_list[i].transform.Find("gray").transform.localPosition = new Vector3(0, 0, 0);
			}
			else
			{
				item_list[i].transform.Find("gray").transform.localPosition = new Vector3(800, 0, 0);
			}
		}
	}

	/**
	  * アイテムリストの文字を全部設定する
	  */
	public static void set_item_list_image(int number)
	{
		// レベルアップ分のコスト計算
		int item_level_up = (int)Counter.item_lv[number] / 100;
		// The level is split into hundreds and the remainder: level 234 gives item_level_up 2 and
		// item_level_minor 34.
		int item_level_minor = (int)Counter.item_lv[number] % 100;
		
		// ベースコストからLv100ごとに10倍計算
		item_real_cost[number] = Setting.ITEM_BASE_COST[number] * (ulong)System.Math.Pow(10, item_level_up);
		// The cap keeps the cost at 17 digits, within the 19 digit slots.
		if(item_real_cost[number] >= 99999999999999999ul){ item_real_cost[number] = 99999999999999999ul; }
		
		// レベルアップ計算
		for(int i = 1; i <= item_level_minor; i++)
		{
			// 15%増す
			item_real_cost[number] += (item_real_cost[number] * Setting.ITEM_COST_UP_INDEX / 100);
			// Each step adds a share with integer division. With base 10, index 15 and level 102,
			// the cost becomes 100, then 115, then 115+17=132.
			if(item_real_cost[number] >= 99999999999999999ul){ item_real_cost[number] = 99999999999999999ul; break; }
		}

		// 秒効果量はLv100ごとに10倍計算
		item_real_effective[number] = Setting.ITEM_EFFECTIVE[number] * (ulong)System.Math.Pow(10, item_level_up);
		
		// アイテムタイトル
		item_list[number].transform.Find("item_version").GetComponent<UISprite>().spriteName = "item" + number + "_title" + (item_level_up + 1);
		item_list[number].transform.Find("item_version").GetComponent<UISprite>().MakePixelPerfect();
		
		string item_lv_str = "" + item_level_minor;
		// The string is reversed so slot 1 holds the ones digit, and slots past the string length
		// get a blank sprite. Only the 0-99 remainder is shown here.
		item_lv_str = Counter.Reverse(item_lv_str);
		
		for(int i = 1; i <= 3; i++)
		{
			if(i > item_lv_str.Length)
			{
				item_list[number].transform.Find("item_lv_" + i).GetComponent<UISprite>().spriteName = "item_lv_dummy";
			}
			else
			{
				item_list[number].transform.Find("item_lv_" + i).GetComponent<UISprite>().spriteName = "item_lv_" + item_lv_str.Substring(i - 1, 1);
			}
			item_list[number].transform.Find("item_lv_" + i).GetComponent<UISprite>().MakePixelPerfect();
		}
		
		
		// ここからスコア側の表示
		
		string real_cost_str = "" + item_real_cost[number];
		// As with the level, slot 1 of the cost is the ones digit.
		real_cost_str = Counter.Reverse(real_cost_str);
		
		// Lv999の場合のみ
		if(Counter.item_lv[number] >= 999)
		{
			// 数字を消す
			for(int i = 1; i <= 19; i++)
			{
				// At level 999 every digit and comma is blanked, and slot 19 then shows the
				// max-level image.
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
			
			// カンマも消す
			for(int i = 1; i <= 6; i++)
			{
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
				item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
			
			// 最大レベルの画像
			item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_19").GetComponent<UISprite>().spriteName = "text_max_lv";
			item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_19").GetComponent<UISprite>().MakePixelPerfect();
			
			// 位置合わせ用に最大桁数にする
			real_cost_str = "9999999999999999999";
		}
		else
		{
			// 数字
			for(int i = 1; i <= 19; i++)
			{
				if(i > real_cost_str.Length)
				{
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().MakePixelPerfect();
				}
				else
				{
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().spriteName = "item_number_" + real_cost_str.Substring(i - 1, 1);
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_" + i).GetComponent<UISprite>().MakePixelPerfect();
				}
			}
			
			// カンマ
			for(int i = 1; i <= 6; i++)
			{
				// Comma i appears only when there are more than 3*i digits: 1234567 has 7 digits,
				// so commas 1 and 2 show.
				if(real_cost_str.Length > i * 3)
				{
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_comma";
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
				}
				else
				{
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
					item_list[number].transform.Find("item_cost_folder").transform.Find("item_cost_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
				}
			}
		}
		
		
		// 右の数字
		string real_effective_str = "" + item_real_effective[number];
		real_effective_str = Counter.Reverse(real_effective_str);
		
		// 数字
		for(int i = 1; i <= 19; i++)
		{
			if(i > real_effective_str.Length)
			{
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
			else
			{
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_" + i).GetComponent<UISprite>().spriteName = "item_number_" + real_effective_str.Substring(i - 1, 1);
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}
		
		// カンマ
		for(int i = 1; i <= 6; i++)
		{
			if(real_effective_str.Length > i * 3)
			{
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_comma";
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
			else
			{
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_comma_" + i).GetComponent<UISprite>().spriteName = "item_number_dummy";
				item_list[number].transform.Find("item_pps_folder").transform.Find("item_pps_comma_" + i).GetComponent<UISprite>().MakePixelPerfect();
			}
		}



		// アイコンの右端を揃える

		float[] item_number_position_base = {0f, -487, -474, -461, -436, -423, -410, -385, -372, -359, -334, -321, -308, -283, -270, -257, -232, -219, -206, -181};

		item_list[number].transform.Find("item_cost_folder").transform.localPosition = new Vector3(item_number_position_base[real_cost_str.Length] + 5,
																								   -31,
																								   item_list[number].transform.Find("item_cost_folder").localPosition.z);
		item_list[number].transform.Find("item_pps_folder").transform.localPosition = new Vector3(item_number_position_base[real_effective_str.Length] + 20,
																								   7,
																								   item_list[number].transform.Find("item_pps_folder").localPosition.z);
	}

	/**
	  * アイテムを購入
	  */
	public static void BuyItem(int item_number)
	{
		// おかねがたりなければ終了
		if(item_real_cost[item_number] > Counter.total_point)
		{
			// Because this check passes only when total_point is at least the cost, the
			// subtraction below cannot go below zero.
			return;
		}

		// 999ならここまで
		if(Counter.item_lv[item_number] == 999){ return; }
		
		// デイリーレベル計算
		int prevOpenLevel = DailyScript.getOpenLevel();

		// 秒増加量が0から脱却するなら、ヘルプ出す
		if(Counter.pps == 0){ danmaku.help_danmaku_count = 1; }

		// ボイス再生
		Utils.play_se_from_asset("voice_e", "Sound/Voice/moemoe_e");
		Utils.play_se_from_asset("voice_f", "Sound/Voice/moemoe_f");

		// レベルアップ
		Counter.item_lv[item_number] = Counter.item_lv[item_number] + 1;
		// The level is kept at 999 or below; this matches the 999 check above and the max-level
		// display.
		if(Counter.item_lv[item_number] >= 999){ Counter.item_lv[item_number] = 999; }

		// iosでたまに超高レベルになる不正プレーヤー対策
		PlayerPrefs.SetInt("item_level_" + item_number, (int)Counter.item_lv[item_number]);

		// アイテム値を支払う
		Counter.total_point -= item_real_cost[item_number];
		
		// アイテム購入時の数値反映
		set_item_list_image(item_number);
		
		// 秒増加量を再計算
		Counter.re_calculation_pps();
		
		// 秒増加量を画像に反映
		Counter.set_pps_image();

		// アニメーション。フラグがなかったらやる
		if(!animation_flag) { animation_flag = true; animation_time = 0; }
		
		// デイリーレベル計算
		int afterOpenLevel = DailyScript.getOpenLevel();
		
		// 変わっていたら、開放報告と演出
		if(prevOpenLevel != afterOpenLevel)
		{
			// When the open level changes, the "new" marker is moved into view and the flag is
			// saved. An event is sent with the new level, and that level is stored in memory and
			// in PlayerPrefs.
			GameObject.Find("daily_new").transform.localPosition = new Vector3(290, -187 - 274, 0);
			PlayerPrefs.SetInt("daily_new_flag", 1);
			dornetroUnityPlugin.sendGoogleAnalyticsEvent("ItemListScript", "dailyOpen", "" + afterOpenLevel);
			
			DailyScript.antiResetOpenLevel = afterOpenLevel;
			PlayerPrefs.SetInt("antiResetOpenLevel", afterOpenLevel);
		}		
	}

	/**
	  * 文字が増えたときの背景点滅
	  */
	public static void background_animation()
	{
		// The animation is driven by animation_time, which counts seconds since the purchase that
		// started it.
		if(!animation_flag){ return; }
		if(animation_time > 2)
		{
			// After 2 seconds the flag is cleared, so the next purchase starts a new run.
			animation_flag = false;
			animation_time = 0;
		}
		else if(animation_time > 0.7f)
		{
			// Only one branch runs per frame. Past 0.3s, 0.4s and so on up to 0.7s, moji_1 through
			// moji_5 are moved to the origin in turn, and each stays where it was put.
			GameObject.Find("moji_5").transform.localPosition = new Vector3(0, 0, 0);
		}
		else if(animation_time > 0.6f)
		{
			GameObject.Find("moji_4").transform.localPosition = new Vector3(0, 0, 0);
		}
		else if(animation_time > 0.5f)
		{
			GameObject.Find("moji_3").transform.localPosition = new Vector3(0, 0, 0);
		}
		else if(animation_time > 0.4f)
		{
			GameObject.Find("moji_2").transform.localPosition = new Vector3(0, 0, 0);
		}
		else if(animation_time > 0.3f)
		{
			GameObject.Find("moji_1").transform.localPosition = new Vector3(0, 0, 0);
		}

		// Time is advanced after the check, so the first frame always tests time 0.
		animation_time += Time.deltaTime;
	}
	
	/**
	  * ヘルプ表示
	  */
	public static void help_on()
	{
		// 広告退避
		MainScript.move_out_iMobile();
		
		// 移動
		GameObject.Find("item_list_help").transform.localPosition = new Vector3(0, -8, 0);
	}
	
	/**
	  * ヘルプ隠す
	  */
	public static void help_off()
	{
		// 広告復元
		MainScript.move_in_iMobile();
		
		// 移動
		GameObject.Find("item_list_help").transform.localPosition = new Vector3(800, 0, 0);
	}
}
