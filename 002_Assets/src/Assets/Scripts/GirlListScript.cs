/*
 * Runs the girl list scene. Buying a girl with total_point marks her scouted, saves the flag,
 * recomputes pps with her bonus and selects her. Initialize builds the 15 rows from a template
 * object once, then marks owned and selected rows each time the scene is entered. Loop refreshes
 * every row's gray overlay each frame as total_point changes. Arrays are indexed from 1, and girl
 * 1 starts scouted.
 */
using UnityEngine;

public class GirlListScript {
	
	public static int scene_id = Consts.SCENEMODE_GIRL_LIST;
	public static bool[] girls_scouted_flag = new bool[]{false,true,false,false,false,false,false,false,false,false,false,false,false,false,false,false};
	public static int money = 0;
	public static int scouting_girl = 1;
	/// <summary>
	/// Starts with two empty slots; a null girl_list[1] tells Initialize that the rows have not
	/// been built yet.
	/// </summary>
	public static GameObject[] girl_list = new GameObject[2];
    public static bool isCurrentPointByPointServer_error = false;
    public static string[] list_name = new string[]{
        string.Empty,//0
        "seifuku_tsuujou",//1
        "conveni_tsuujou",//2
        "maid_tsuujou",//3
        "seifuku_imouto",//4
        "conveni_imouto",//5
        "maid_imouto",//6
        "seifuku_mid_night",//7
        "conveni_mid_night",//8
        "maid_mid_night",//9
        "seifuku_lovelove",//10
        "conveni_lovelove",//11
        "maid_lovelove",//12
        "seifuku_toriai",//13
        "conveni_toriai",//14
        "maid_toriai"//15
    };


    /*
     お持ち帰りシーンの毎フレーム処理を行う
    */
    public static void Loop()
    {
        if(!MainScript.script_inited[scene_id]){
            Initialize();
        }
        
        if (Input.GetKeyUp(KeyCode.Escape)){
            MainScript.ChangeSceneScript(Consts.SCENEMODE_TOP, true);
            return;
        }
        if (Utils.is_black_out()){
            return;
        }

        set_item_buyable();
    }
    
    /*
     お持ち帰りシーンの初回のみ限定の処理
    */
    private static void Initialize(){
        MainScript.script_inited[scene_id] = true;
        MainScript.SetActiveLayout(scene_id);
        MainScript.move_in_iMobile();
        MainScript.move_out_selfBanner();

        //アイテム初回のみ設定
        if (girl_list[1] == null)
        {
            girl_list = new GameObject[Setting.GIRL_EFFECTIVE_TIME.Length+1];
            // Rows hang under Girl_List_Scroll, 146 units apart starting at y -65, so row 15 sits
            // at -2109. Each row's select and scout buttons send a message name ending in its
            // index.
            for (int i = 1; i <= 15; ++i)
            {
                girl_list[i] = Object.Instantiate(GameObject.Find("girl_list_base")) as GameObject;
                girl_list[i].transform.parent = GameObject.Find("Layout_Girl_List").transform.Find("Girl_List_Scroll");
                girl_list[i].name = "girl_" + i;
                girl_list[i].transform.localPosition = new Vector3(0, -65 - (i - 1) * 146, 0);
                girl_list[i].transform.localScale = new Vector3(1, 1, 1);
                girl_list[i].GetComponent<UIButtonMessage>().functionName = "GirlList_ChangeGirl" + i;
                girl_list[i].transform.Find("data").GetComponent<UISprite>().spriteName = "list_image_" + i;
                girl_list[i].transform.Find("data").GetComponent<UISprite>().MakePixelPerfect();
                girl_list[i].transform.Find("button_scout").GetComponent<UIButtonMessage>().functionName = "GirlList_ScourGirl" + i;
            }
        }
        // Placed below row 15, which sits at y -2109.
        GameObject.Find("dummy_for_banner").transform.localPosition = new Vector3(0, -2267, 0);
        // Refreshed on every scene entry because the rows persist while ownership and the selected
        // girl can change.
        for (int i = 1; i <= Setting.GIRL_EFFECTIVE_TIME.Length-1; ++i)
        {
            if (girls_scouted_flag[i])
            {
                girl_list[i].transform.Find("button_scout").GetComponent<UISprite>().spriteName = "button_got";
            }
            else
            {
                girl_list[i].transform.Find("button_scout").GetComponent<UISprite>().spriteName = "button_get";
            }
            if (MainScript.girl_number == i)
            {
                girl_list[i].transform.Find("selected").GetComponent<UISprite>().spriteName = "selected";
            }
            else
            {
                girl_list[i].transform.Find("selected").GetComponent<UISprite>().spriteName = "selected_dummy";
            }
            girl_list[i].transform.Find("selected").GetComponent<UISprite>().MakePixelPerfect();
        }
        set_item_buyable();

    }

    public static void set_money_image()
    {
        string str_total_point = money.ToString();
        str_total_point = Counter.Reverse(str_total_point);
        // Five stone digit slots are filled from the ones digit via Counter.Reverse, and
        // MakePixelPerfect resizes each slot to its new sprite.
        for (int i = 1; i <= 5; i++)
        {
            if (i > str_total_point.Length)
            {
                GameObject.Find("stone_count_" + i).GetComponent<UISprite>().spriteName = "stone_number_dummy";
            }
            else
            {
                GameObject.Find("stone_count_" + i).GetComponent<UISprite>().spriteName = "stone_number_" + str_total_point.Substring((i - 1), 1);
            }
            GameObject.Find("stone_count_" + i).GetComponent<UISprite>().MakePixelPerfect();
        }
    }

    /*
     持ち帰りシーンから学園に戻る
    */
    public static void ChangeGirl(int girl_number)
    {
        // Only scouted girls can be selected. The choice goes to MainScript.girl_number and is
        // saved as selected_girl.
        if (!girls_scouted_flag[girl_number])
        {
            return;
        }
        MainScript.girl_number = girl_number;
        MainScript.ChangeSceneScript(Consts.SCENEMODE_TOP,true);
        PlayerPrefs.SetInt("selected_girl", girl_number);
    }

    /*
     お持ち帰りシーンでNoteのPPSを増やす
    */
    public static void ScoutGirl(int girl_number)
    {
        // Tapping an owned girl just selects her.
        if (girls_scouted_flag[girl_number])
        {
            ChangeGirl(girl_number);
            return;
        }
        // Needs total_point of at least the price; otherwise nothing changes.
        if (Counter.total_point < Setting.GIRL_PRICE[girl_number])
        {
            return;
        }
        // The flag is set before re_calculation_pps so the new girl's bonus is counted, and that
        // call also saves the reduced total_point.
        girls_scouted_flag[girl_number] = true;
        PlayerPrefs.SetInt("girls_scouted_" + girl_number, 1);
        Counter.total_point -= Setting.GIRL_PRICE[girl_number];
        Counter.re_calculation_pps();
        Counter.set_pps_image();

        dornetroUnityPlugin.sendGoogleAnalyticsEvent("GirlListScript","scoutGirl",list_name[girl_number]);
        ChangeGirl(girl_number);
    }

    public static int get_auto_time_by_girls()
    {
        // Sums GIRL_EFFECTIVE_TIME over scouted girls; for example, owned girls with 10 and 20
        // give 30.
        int result = 0;
        for (int i = 1; i <= Setting.GIRL_EFFECTIVE_TIME.Length-1; ++i)
        {
            if (girls_scouted_flag[i])
            {
                result += Setting.GIRL_EFFECTIVE_TIME[i];
            }
        }
        return result;
    }

    public static void set_item_buyable()
    {
        for (int i = 1; i <= Setting.GIRL_PRICE.Length-1; ++i)
        {
            // The gray overlay covers a row at x 0 when the girl is unaffordable and not owned,
            // and moves to x 800 otherwise, so owned girls never show gray.
            if (Setting.GIRL_PRICE[i] > Counter.total_point && !girls_scouted_flag[i])
            {
                girl_list[i].transform.Find("gray").transform.localPosition = new Vector3(0, 0, 0);
            }else{
                girl_list[i].transform.Find("gray").transform.localPosition = new Vector3(800, 0, 0);
            }
        }
    }
}
