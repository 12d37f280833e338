/*
 * Shows two full-screen ad overlays built from NGUI sprites and plugin web views: a rectangle ad
 * at app start and a confirmation ad when the player quits. Initialize must run first, because
 * both overlays attach to the Layout_LS object and take their sprites from the atlas it loads. The
 * start ad asks a server for the current banner number and appears only when that number differs
 * from the one saved in PlayerPrefs. The quit ad shows web views 6 and 7 with yes and no buttons.
 * Public static flags record which overlay is up, Loop must be polled so the back key can quit,
 * and buttons are wired through InstantLSClickEvent.
 */
using UnityEngine;
using System;

using System.Net;
using System.Text;
using System.IO;

public class InstantLS {
	/// <summary>
	/// Both are set by Initialize, and every overlay is parented to LS_Layout and drawn from
	/// LS_Atlas, so Initialize must come before either Ad method.
	/// </summary>
	static GameObject LS_Layout;
	static UIAtlas LS_Atlas;
	
	/// <summary>
	/// Set while the start ad is built and cleared by its close handler; AddGameQuitAd will not
	/// open while it is true. window holds the root object that the close handler destroys.
	/// </summary>
	public static bool appStartRectangleDisplaying = false;
	public static GameObject window;
	
	/// <summary>
	/// Loop reads this to let the back key quit, and AddGameQuitAd reads it so a second copy is
	/// never built.
	/// </summary>
	public static bool gameQuitAdDisplaying = false;
	public static GameObject gameQuitAdWindow;
	
	/// <summary>
	/// Appended to the banner request and to both quit-ad web view URLs; it stays empty unless it
	/// is set before those calls.
	/// </summary>
	public static string dornetroAppId	= string.Empty;
	/// <summary>
	/// -1 means appStartCount has not been read yet in this run.
	/// </summary>
	private static int appStartCount_private = -1;

	public static void Initialize () {
		//# LS_Layoutの初期化
		LS_Layout = GameObject.Find("Layout_LS");
		LS_Layout.transform.localPosition = new Vector3(0f, 0f, -100f);
		
		//# LS_Atlasの初期化
		LS_Layout.AddComponent<UIAtlas>();
		LS_Atlas = LS_Layout.GetComponent<UIAtlas>();
		// The material and the sprite JSON loaded from Resources make up the atlas that supplies
		// every sprite name used below, such as alpha_gray.
		LS_Atlas.spriteMaterial	= Resources.Load("InstantLS/Image/LS_texture_material") as Material;
		NGUIJson.LoadSpriteData(LS_Atlas, Resources.Load("InstantLS/Image/LS_texture_text") as TextAsset);
	}

	/// <summary>
	/// Must be called every frame. Unity reports the Android back button as Escape, so pressing
	/// back quits only while the quit ad is shown.
	/// </summary>
	public static void Loop () {
		//# ゲーム終了広告が表示されていた場合、バックキー入力で終了
		if (InstantLS.gameQuitAdDisplaying == true) {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				Application.Quit();
				return;
			}
		}
	}
	
	/// <summary>
	/// The first read in a process loads the stored count, adds one and saves it. Later reads
	/// return the cached value, so each launch is counted once. Example: a stored 3 gives 4, and 4
	/// is saved; with nothing stored, the default 0 gives 1, which marks the first launch.
	/// </summary>
	public static int appStartCount {
		get {
			if (appStartCount_private == -1) {
				appStartCount_private = PlayerPrefs.GetInt("LS_appStartCount", 0);
				appStartCount_private++;
				PlayerPrefs.SetInt("LS_appStartCount", appStartCount_private);
			}
			return appStartCount_private;
		}
		set {
			// Writes are refused with an error log, and the value is left unchanged.
			Debug.LogError("LS.Globals.appStartCount is not settable!");
		}
	}
	
	#region Ad
	//# アプリ起動長方形広告
	public static void CheckAndAddAppStartRectangle () {
		
		//# 起動1回目は除く
		if (appStartCount == 1) {
			// The first launch never shows the start ad.
			return;
		}
		
		//# PlayerPrefsから前回のバナー番号を取得
		string bannerNumPrefPrevOld	= PlayerPrefs.GetString("LS_appStartRectangle", "0");
		
		// The request is synchronous, so GetResponse blocks until the server answers.
		HttpWebRequest mReq = (HttpWebRequest)WebRequest.Create("http://ads.example/appStartRectangle/get_new_article_api.php?app_id=" + InstantLS.dornetroAppId);
		HttpWebResponse res = (HttpWebResponse)mReq.GetResponse();
		Stream st = res.GetResponseStream();
		Encoding mEnc = Encoding.GetEncoding("utf-8");
		StreamReader mSr = new StreamReader(st, mEnc);
		char[] css = new char[256];
		int readSize;
		// The body is read in chunks of up to 256 chars. Read returns 0 at the end of the stream,
		// which ends the loop below.
		readSize = mSr.Read(css, 0, 256);

		string bannerNumNow	= "0";
		string str	= string.Empty;
		// str gathers every chunk, and bannerNumNow is reset to the whole text so far. It ends up
		// as the full body, or stays "0" if the body is empty. Example: a body of "12" arrives in
		// one chunk, and bannerNumNow becomes "12".
		while (readSize > 0) {
			str	+= new string(css, 0, readSize);
			if (str != string.Empty) {
				bannerNumNow	= str;
			}

			readSize = mSr.Read(css, 0, 256);
		}
		
		mSr.Close();
		res.Close();

		//# 前回のバナー番号と今回のバナー番号が同じだったら終了
		if (bannerNumNow == bannerNumPrefPrevOld) {
			return;
		}
		
		// The banner number is saved after the web view is set up, so later launches skip this
		// banner until the server returns a different one.
		InstantLS.appStartRectangleDisplaying	= true;

		InstantLS.window = new GameObject("appStartRectangle");
		InstantLS.window.AddComponent<UIPanel>().depth = 500;
		InstantLS.window.transform.parent = LS_Layout.transform;
		InstantLS.window.transform.localPosition = new Vector3(0f, 0f, 0f);
		InstantLS.window.transform.localScale = new Vector3(1f, 1f, 1f);
		
		UISprite gray = NGUITools.AddSprite(InstantLS.window, LS_Atlas, "alpha_gray");
		gray.width = 724;
		gray.height = 1124;
		// The collider lets the dimming sprite take touches across its 724x1124 area.
		NGUITools.AddWidgetCollider(gray.gameObject);
		
		//# 背景枠
		UISprite back	= NGUITools.AddSprite(InstantLS.window, LS_Atlas, "appStartRectangle_back");
		back.MakePixelPerfect();
		// The top and bottom pieces are placed at y 325 and -325 around this stretched frame.
		back.height		= 665;
		
		//# 背景枠上
		UISprite bt		= NGUITools.AddSprite(InstantLS.window, LS_Atlas, "appStartRectangle_back_top");
		bt.MakePixelPerfect();
		bt.transform.localPosition	= new Vector3(1f, 325f, 0f);
		
		//# 背景枠下
		UISprite bb		= NGUITools.AddSprite(InstantLS.window, LS_Atlas, "appStartRectangle_back_bottom");
		bb.MakePixelPerfect();
		bb.transform.localPosition	= new Vector3(1f, -325f, 0f);
		
		//# ペケ
		UISprite peke	= NGUITools.AddSprite(InstantLS.window, LS_Atlas, "appStartRectangle_peke");
		peke.MakePixelPerfect();
		peke.transform.localPosition	= new Vector3(309f, 343f, 0f);
		
		// Web view 5 is created through the plugin, not as a child of window, so the close handler
		// removes it separately. Its left edge is half the screen width minus the scaled 320, and
		// its width is the scaled 640, which centres it horizontally. The banner number is escaped
		// before it goes into the query string.
		dornetroUnityPlugin.setWebview(5, "http://ads.example/appStartRectangle/?banner=" + Uri.EscapeDataString(bannerNumNow), Screen.width/2 - dornetroUnityPlugin.getRatioCalculatedSize(320), Screen.height / 2 - dornetroUnityPlugin.getRatioCalculatedSize(306), dornetroUnityPlugin.getRatioCalculatedSize(640), dornetroUnityPlugin.getRatioCalculatedSize(622), 0, 896, 0, 0);

		//# 今回のバナー番号をPlayerPrefsに保存
		PlayerPrefs.SetString("LS_appStartRectangle", bannerNumNow);

		//# クリックイベントを設定
		InstantLSClickEvent.SetClickEvent(peke.gameObject, delegate(){
			OnclickAppStartRectangle_peke();
		});
	}
	public static void OnclickAppStartRectangle_peke () {
		// Clearing the flag lets AddGameQuitAd run again.
		InstantLS.appStartRectangleDisplaying	= false;

		UnityEngine.Object.Destroy(InstantLS.window);
		dornetroUnityPlugin.removeWebview(5);
	}
	
	//# ゲーム終了広告
	public static void AddGameQuitAd () {
		// No quit ad appears over the start ad, and no second quit ad is built.
		if (InstantLS.appStartRectangleDisplaying == true)	return;
		if (InstantLS.gameQuitAdDisplaying == true)	return;
		InstantLS.gameQuitAdDisplaying = true;
		
		// Paired with the call in OnclickGameQuitAd_no, which runs when the no button closes the
		// overlay.
		MainScript.move_out_iMobile();				// SCRIPT:Main
		
		InstantLS.gameQuitAdWindow = new GameObject("GameQuitAd");
		InstantLS.gameQuitAdWindow.transform.parent		= LS_Layout.transform;
		InstantLS.gameQuitAdWindow.transform.localPosition	= new Vector3(0f, 0f, 0f);
		InstantLS.gameQuitAdWindow.transform.localScale	= new Vector3(1f, 1f, 1f);
		
		UISprite gray				= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "alpha_gray");
		InstantLS.gameQuitAdWindow.AddComponent<UIPanel>().depth = 500;
		gray.width					= 724;
		gray.height					= 1124;
		NGUITools.AddWidgetCollider(gray.gameObject);
		
		//# 背景枠
		UISprite back				= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "appStartRectangle_back");
		back.MakePixelPerfect();
		// This frame is taller than the start ad's (890 against 665) to hold two web views, the
		// text and the buttons, with the end pieces at y 430 and -430.
		back.height					= 890;
		
		//# 背景枠上
		UISprite bt					= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "appStartRectangle_back_top");
		bt.MakePixelPerfect();
		bt.transform.localPosition	 = new Vector3(1f, 430f, 0f);
		
		//# 背景枠下
		UISprite bb					= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "appStartRectangle_back_bottom");
		bb.MakePixelPerfect();
		bb.transform.localPosition	 = new Vector3(1f, -430f, 0f);
		
		//# 画像 : テキスト
		UISprite gqa_t				= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "gameQuitAd_text");
		gqa_t.MakePixelPerfect();
		gqa_t.transform.localPosition	= new Vector3(0f, -285f, 0f);
		
		//# ボタン : はい
		UISprite gqa_yes			= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "gameQuitAd_button_yes");
		gqa_yes.MakePixelPerfect();
		gqa_yes.transform.localPosition	= new Vector3(-167f, -376f, 0f);

		//# ボタン : いいえ
		UISprite gqa_no				= NGUITools.AddSprite(InstantLS.gameQuitAdWindow, LS_Atlas, "gameQuitAd_button_no");
		gqa_no.MakePixelPerfect();
		gqa_no.transform.localPosition	= new Vector3(167f, -376f, 0f);
		
		// Web views 6 and 7 are built from the app id. The no path removes them, while the yes
		// path goes straight to Application.Quit.
		dornetroUnityPlugin.setWebview(6, "http://banners.example/banner3/banner_rectangle.php?developer=sample&app_id=" + InstantLS.dornetroAppId + "&lang=ja", Screen.width/2 - dornetroUnityPlugin.getRatioCalculatedSize(300), Screen.height / 2 - dornetroUnityPlugin.getRatioCalculatedSize(420), dornetroUnityPlugin.getRatioCalculatedSize(600), dornetroUnityPlugin.getRatioCalculatedSize(500), 0, 896, 0, 0);
		dornetroUnityPlugin.setWebview(7, "http://banners.example/banner3/banner_icon.php?developer=sample&app_id=" + InstantLS.dornetroAppId + "&lang=ja", Screen.width/2 - dornetroUnityPlugin.getRatioCalculatedSize(337), Screen.height / 2 + dornetroUnityPlugin.getRatioCalculatedSize(90), dornetroUnityPlugin.getRatioCalculatedSize(674), dornetroUnityPlugin.getRatioCalculatedSize(170), 0, 896, 0, 0);
		
		//# クリックイベントを設定
		InstantLSClickEvent.SetClickEvent(gqa_yes.gameObject, delegate(){
			// Quits at once without tearing anything down.
			Application.Quit();
		});

		//# クリックイベントを設定
		InstantLSClickEvent.SetClickEvent(gqa_no.gameObject, delegate(){
			OnclickGameQuitAd_no();
		});
	}
	public static void OnclickGameQuitAd_no() {
		// The flag is cleared first, so Loop stops treating back as quit. Then the overlay and
		// both web views are removed.
		InstantLS.gameQuitAdDisplaying = false;

		UnityEngine.Object.Destroy(InstantLS.gameQuitAdWindow);
		dornetroUnityPlugin.removeWebview(6);
		dornetroUnityPlugin.removeWebview(7);
		
		MainScript.move_in_iMobile();				// SCRIPT:Main
	}
	#endregion
}
