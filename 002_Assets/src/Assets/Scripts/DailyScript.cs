/*
 * Shows diary pages that unlock as item levels grow. getOpenLevel finds the highest unlocked page,
 * Initialize opens on that page and sets the percent meter, and the paging methods move between
 * page 1 and that page. The open level never falls below antiResetOpenLevel.
 */
using UnityEngine;

public class DailyScript
{
    public static int scene_id = Consts.SCENEMODE_DAILY;
    public static int page = 1;
    public static int openLevel = 1;
    public static int antiResetOpenLevel = 1;
    /// <summary>
    /// Parallel tables indexed by page, with index 0 unused: page j needs item_lv[open_item[j]] to
    /// be at least open_level[j].
    /// </summary>
    public static int[] open_item = new int[30] { 0, 1,4,5,6,7,7,8,9,9,9,10,5,10,11,7,11,12,9,12,13,11,13,14,14,15,13,15,16,16 };
    public static int[] open_level = new int[30] { 0, 0,5,3,3,1,10,1,1,10,15,1,99,15,1,70,15,1,50,15,1,45,10,1,10,1,50,10,1,3 };

    /*
     毎フレームによばれるLoop関数だよ
    */
    public static void Loop()
    {
        if (!MainScript.script_inited[scene_id])
        {
            Initialize();
        }
        
        if (Input.GetKeyUp(KeyCode.Escape)){
            MainScript.ChangeSceneScript(Consts.SCENEMODE_TOP, true);
            return;
        }
        if (Utils.is_black_out()){
            return;
        }
    }
    
    //初回のみ呼ばれる処理
    private static void Initialize()
    {
        MainScript.script_inited[scene_id] = true;
        MainScript.SetActiveLayout(scene_id);
        MainScript.move_out_iMobile();
        MainScript.move_in_selfBanner();

        openLevel = getOpenLevel();
        page = openLevel;
        SetImages();

        // Integer percent of the 29 pages: level 10 gives 34, and the meter's x scale becomes 34 *
        // 1.53 = 52.02.
        Utils.setNumberImagesWithDummy(openLevel * 100 / 29, "percent_", "daily_percent_");
        GameObject.Find("metar").transform.localScale = new Vector3(openLevel * 100 / 29 * 1.53f, 1, 0);

        GameObject.Find("daily_new").transform.localPosition = new Vector3(800, 0, 0);
        PlayerPrefs.SetInt("daily_new_flag", 0);
    }

    /*
     表示中のページによって画像と左右ボタンを設定する
    */
    public static void SetImages()
    {
        GameObject.Find("diary_body").GetComponent<UISprite>().spriteName = "diary_" + page;
        GameObject.Find("next_level").GetComponent<UISprite>().spriteName = "" + (page + 1);

        // An arrow is hidden at each end by moving it to x 800. PagingLeft and PagingRight have no
        // range check, so keeping page within 1..openLevel relies on these hidden buttons.
        if (page == 1) GameObject.Find("paging_left").transform.localPosition = new Vector3(800, 0, 0);
        else GameObject.Find("paging_left").transform.localPosition = new Vector3(-136, -175, 0);

        if (page == openLevel) GameObject.Find("paging_right").transform.localPosition = new Vector3(800, 0, 0);
        else GameObject.Find("paging_right").transform.localPosition = new Vector3(136, -175, 0);
    }


    public static int getOpenLevel()
    {
        int info = 1;
        // Pages unlock in order. The scan skips pages already kept by antiResetOpenLevel and stops
        // at the first unmet requirement, so a later page cannot open before an earlier one.
        for (int j = 1; j <= 29; j++)
        {
            if (j <= antiResetOpenLevel) continue;

            if ((int)Counter.item_lv[open_item[j]] < open_level[j]){
                break;
            }
            info = j;
        }
        if (antiResetOpenLevel > info)
        {
            info = antiResetOpenLevel;
        }
        return info;
    }

	public static void PagingLeft()
	{
		page--;
        SetImages();
	}

	public static void PagingRight()
	{
		page++;
        SetImages();
	}
}
