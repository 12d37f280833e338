using UnityEngine;

public class dornetroUnityPlugin : MonoBehaviour {
	public static AndroidJavaClass plugin;
	public static AndroidJavaClass unityPlayer;
	public static AndroidJavaObject activity;

	public static string UUID = string.Empty;
	public static string APP_ID = string.Empty;
	public static int up_point = 0;

	public Texture2D dummyAdTexture;

	private GUIStyle dummy_style;

	private static int[,] webviewDummyData = new int[10,10];

	// 画面に合わせた拡大率と基準サイズ。
	private static float screenScale = -1f;
	private static readonly float BASE_WIDTH = 720;
	private static readonly float BASE_HEIGHT = 1120;
	public static float latestRatioCalculatedSize = -1f;
	private static int iMobilePublisherId = -1;
	/// <summary>
	/// 現在のポイントを取得する処理中か(マルチスレッド処理判定)
	/// </summary>
	public static bool callingCurrentPointWithServerFlag = false;
	/// <summary>
	/// getCurrentPointWithServer()処理の成功時のコールバックイベント.C#のクラスインスタンスで生成すると、Androidの初回時のCallBackを
	/// 受け取れないため、getCurrentPointWithServerSuccessfulEvent.Invoke()を直で呼び出さず、isCurrentPointWithServer_successful()で
	/// Androidネイティブ側の初回呼び出しを拾う。
	/// </summary>
	public static System.EventHandler currentPointWithServerSuccessfulEvent = delegate(object sender, System.EventArgs e) {
		Debug.Log("dornetroUnityPlugin currentPointWithServerSuccessfulEvent is not set!");
	};
	/// <summary>
	/// getCurrentPointWithServer()処理のエラー時のコールバックイベント.isCurrentPointWithServer_error()で
	/// Androidネイティブ側の初回呼び出しを拾う。
	/// </summary>
	public static System.EventHandler currentPointWithServerErrorEvent = delegate(object sender, System.EventArgs e) {
		Debug.Log("dornetroUnityPlugin currentPointWithServerErrorEvent is not set!");
	};
	/// <summary>
	/// ポイント消費処理中か(マルチスレッド処理判定)
	/// </summary>
	public static bool callingPointUseWithServerFlag = false;
	/// <summary>
	/// pointUseWithServer()処理の成功時のコールバックイベント.
	/// </summary>
	public static System.EventHandler pointUseWithServerSuccessfulEvent = delegate(object sender, System.EventArgs e) {
		Debug.Log("dornetroUnityPlugin currentPointUseWithServerSuccessfulEvent is not set!");
	};
	/// <summary>
	/// pointUseWithServer()処理のエラー時のコールバックイベント.
	/// </summary>
	public static System.EventHandler pointUseWithServerErrorEvent = delegate(object sender, System.EventArgs e) {
		Debug.Log("dornetroUnityPlugin currentPointUseWithServerErrorEvent is not set!");
	};
	/// <summary>
	/// ポイント加算処理中か(マルチスレッド処理判定)
	/// </summary>
	public static bool callingPointUpWithServerFlag = false;
	/// <summary>
	/// pointUpWithServer()処理の成功時のコールバックイベント.
	/// </summary>
	public static System.EventHandler pointUpWithServerSuccessfulEvent = delegate(object sender, System.EventArgs e) {
		Debug.Log("dornetroUnityPlugin pointUpWithServerSuccessfulEvent is not set!");
	};
	/// <summary>
	/// pointUpWithServer()処理のエラー時のコールバックイベント.
	/// </summary>
	public static System.EventHandler pointUpWithServerErrorEvent = delegate(object sender, System.EventArgs e) {
		Debug.Log("dornetroUnityPlugin pointUpWithServerErrorEvent is not set!");
	};

	void Start () {
		// debug用広告
		dummy_style = new GUIStyle();
		// This style backs the debug ad. The same texture is used for every state so the ad looks
		// the same when hovered, pressed or focused.
		dummy_style.fontSize = 30;
		dummy_style.normal.background = dummyAdTexture;
		dummy_style.hover.background = dummyAdTexture;
		dummy_style.active.background = dummyAdTexture;
		dummy_style.focused.background = dummyAdTexture;
	}

	/// <summary>
	/// Polls the three native result flags once per frame. Events are raised only from here, so
	/// handlers run on Unity's main thread, and nothing fires unless an active instance of this
	/// component exists in the scene.
	/// </summary>
	void Update () {
		CurrentPointWithServerCallbackEvent();
		PointUseWithServerCallbackEvent();
		PointUpWithServerCallbackEvent();
	}

	void OnGUI() {
	}

	public static void setStageSizeFitWidth(Transform t) {
		// The same factor is applied on all three axes so proportions are kept.
		setScreenScaleToFitWidth();
		t.localScale = new Vector3(screenScale, screenScale, screenScale);
	}

	/// <summary>
	/// Computed only once, with -1 as the "not yet set" marker; later screen size changes are not
	/// picked up. The smaller ratio is used so the 720x1120 base fits inside the screen. For
	/// example, 1080x1920 gives 1.5 and 1.714, so the scale is 1.5.
	/// </summary>
	private static void setScreenScaleToFitWidth() {
		if(screenScale == -1f) {
			float widthRatio = Screen.width / BASE_WIDTH;
			float heightRatio = Screen.height / BASE_HEIGHT;
			if(widthRatio > heightRatio){
				screenScale = heightRatio;
			}
			else{
				screenScale = widthRatio;
			}
		}
	}

	/// <summary>
	/// SetScreenScaleToFitWidth()で生成した比率から、設定したサイズを算出し整数を返す
	/// </summary>
	/// <returns>
	/// The ratio calculated size.
	/// </returns>
	/// <param name='i'>
	/// I.設定したサイズ
	/// </param>
	/// <remarks>
	/// SetScreenScaleToFitWidth()映像のアスペクト比、若しくは端末のアスペクト比が720x1120で寄っていないと計算に矛盾が起こる
	/// </remarks>
	public static int getRatioCalculatedSize(int i) {
		// This keeps a separate cached copy of screenScale. Because the field is public, writing
		// any value other than -1 overrides the computed scale for every later call.
		if(latestRatioCalculatedSize == -1f) {
			setScreenScaleToFitWidth();
			latestRatioCalculatedSize = screenScale;
		}
		// The cast truncates toward zero. For example, 25 at a scale of 0.75 gives 18, not 19.
		return (int)(i * latestRatioCalculatedSize);
	}

	/// <summary>
	/// This must run before any other static method here. Until it does, plugin and activity are
	/// null and every native call throws a NullReferenceException.
	/// </summary>
	public static void init() {
		plugin = new AndroidJavaClass("com.dornetro.unity.dornetroUnityPlugin.dornetroUnityPluginController"); // HERE'S THE PLUGIN!
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The current Activity is captured once; every native call below passes this same
		// reference.
		activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		plugin.CallStatic("init", activity);
	}
	
	public static int getScreenHeight() {
		return Screen.height;
	}
	public static int getScreenWidth() {
		return Screen.width;
	}

	public static void setWebview(int webView_number, string url, int x, int y, int width, int height, int d_x, int d_y, int d_width, int d_height) {
		Debug.Log("==== C# setWebView() : x="+x+"/y="+y+"/width="+width+"/height="+height);
		plugin.CallStatic("addWebview", activity, webView_number, url, x, y, width, height);
	}

	public static void hideWebview(int webView_number) {
		plugin.CallStatic("hideWebview", activity, webView_number);
	}

	public static void showWebview(int webView_number) {
		plugin.CallStatic("showWebview", activity, webView_number);
	}

	public static void removeWebview(int webView_number) {
		plugin.CallStatic("removeWebview", activity, webView_number);
	}

	public static void moveWebview(int webView_number, int x, int y, int width, int height) {
		plugin.CallStatic("moveWebview", activity, webView_number, x, y, width, height);
	}

	/// <summary>
	/// Webviewを使用して遷移した先のURLに「unityapp:~」形式が使用される場合、
	/// 「~」の文字列が戻る。
	/// </summary>
	/// <returns>The webview callback string.</returns>
	public static string getWebviewCallbackString() {
		return plugin.CallStatic<string>("getWebviewCallback");
	}

	// Webview ended.


	// iMobile Ad.

	public static void setIMobilePublisherId(int _iMobilePublisherId) {
		iMobilePublisherId = _iMobilePublisherId;
	}

	/// <summary>
	/// iMobileのメジャーな広告をします。
	/// iOS用の処理はダミーです
	/// </summary>
	/// <param name="android_mediaId">Android media identifier.</param>
	/// <param name="android_spotId">Android spot identifier.</param>
	/// <param name="iOS_mediaId">I os media identifier.</param>
	/// <param name="iOS_spotId">I os spot identifier.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="width">Width.</param>
	/// <param name="height">Height.</param>
	public static void setIMobileBanner(int android_mediaId, int android_spotId, int iOS_mediaId, int iOS_spotId, int x, int y, int width, int height) {
		plugin.CallStatic("addIMobile", activity, android_mediaId, android_spotId, x, y, width, height);
	}

	/// <summary>
	/// キャメレンカメラなどで追尾してしまうので、
	/// 動きを検知した場合のみ呼び出して使います
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="width">Width.</param>
	/// <param name="height">Height.</param>
	public static void moveIMobileBanner(int x, int y, int width, int height) {
		plugin.CallStatic("moveIMobile", activity, x, y, width, height);
	}

	/// <summary>
	/// iMobileのアイコン（小さいやつ）広告をします。
	/// iOS用の処理はダミーです
	/// </summary>
	/// <param name="android_mediaId">Android media identifier.</param>
	/// <param name="android_spotId">Android spot identifier.</param>
	/// <param name="iOS_mediaId">I os media identifier.</param>
	/// <param name="iOS_spotId">I os spot identifier.</param>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="width">Width.</param>
	/// <param name="height">Height.</param>
	public static void setIMobileIconBanner(int android_mediaId, int android_spotId, int iOS_mediaId, int iOS_spotId, int x, int y, int width, int height) {
		// Both margins are written to the native statics before addIMobileIcon runs, so the icon
		// is always added with zero side margins whatever was set earlier.
		plugin.SetStatic<int>("iMobileIconBanner_MarginLeft", 0);
		plugin.SetStatic<int>("iMobileIconBanner_MarginRight", 0);

		plugin.CallStatic("addIMobileIcon", activity, android_mediaId, android_spotId, x, y, width, height);
	}

	public static void removeIMobileIconBanner() {
		plugin.CallStatic("removeIMobileIcon", activity);
	}

	/// <summary>
	/// キャメレンカメラなどで追尾してしまうので、
	/// 動きを検知した場合のみ呼び出して使います
	/// </summary>
	/// <param name="x">The x coordinate.</param>
	/// <param name="y">The y coordinate.</param>
	/// <param name="width">Width.</param>
	/// <param name="height">Height.</param>
	public static void moveIMobileIconBanner(int x, int y, int width, int height) {
		plugin.CallStatic("moveIMobileIcon", activity, x, y, width, height);
	}

	/// <summary>
	/// IMobileIconBannerを非表示にします。
	/// </summary>
	public static void hideIMobileIconBanner() {
		plugin.CallStatic("hideIMobileIcon", activity);
	}

	/// <summary>
	/// IMobileIconBannerを表示します。
	/// </summary>
	public static void showIMobileIconBanner() {
		plugin.CallStatic("showIMobileIcon", activity);
	}

	/// <summary>
	/// IMobileIconのサイズを指定します。
	/// </summary>
	/// <param name="size">50,66,90</param>
	public static void setIMobileIconBanner_Size(int size){
		plugin.SetStatic<int>("iMobileIconBanner_Size", size);
	}

	/// <summary>
	/// IMobileIconの表示数を指定します。
	/// </summary>
	/// <param name="number">2,4</param>
	public static void setIMobileIconBanner_Number(int number){
		plugin.SetStatic<int>("iMobileIconBanner_Number", number);
	}

	/// <summary>
	/// IMobileIconのタイトル表示のON/OFFを指定します。
	/// </summary>
	/// <param name="flag">trueでON、falseでOFF</param>
	public static void setIMobileIconBanner_TitleEnable(bool flag){
		plugin.SetStatic<bool>("iMobileIconBanner_TitleEnable", flag);
	}

	// iMobile Ad ended.


	// Google Analytics.

	public static void startGoogleAnalytics(string trackingId) {
		plugin.CallStatic("startGoogleAnalytics", activity, trackingId);
	}
	public static void sendGoogleAnalyticsEvent(string value1, string value2, string value3) {
		plugin.CallStatic("sendGoogleAnalyticsEvent", activity, value1, value2, value3);
	}

	// Google Analytics ended.


	// PlainText Intent
	
	public static void sendPlaneTextIntent(string value) {
		plugin.CallStatic("sendPlaneTextIntent", activity, value);
	}

	// PlainText Intent ended.

	// Metaps Start
	public static void initialize_metaps(string userId, string appId, string appKey, bool test_mode){
		plugin.CallStatic("initialize_metaps", activity, userId, appId, appKey, test_mode);
	}
 
	public static void launchOfferWall_metaps(string userId, string scenario){
		plugin.CallStatic("launchOfferWall_metaps", activity, userId, scenario);
	}
	// Metaps Start ended.


	// SmartPointSDK Start

	/// <summary>
	/// サーバからポイント情報を取得する
	/// </summary>
	/// <param name="appUUID">App U UI.</param>
	public static void getCurrentPointWithServer(string appUUID){
		// The flag is set before the native call so the next Update starts polling; it stays true
		// until a native result flag turns true.
		callingCurrentPointWithServerFlag = true;
		plugin.CallStatic("getCurrentPointWithServer", activity, appUUID);
	}

	/// <summary>
	/// 初期ポイント設定。過去ログやサーバー上にUUIDから参照できるポイント情報が無い場合に参照される値。
	/// </summary>
	/// <param name="initial_point">Initial point.</param>
	public static void setInitial_point(int initial_point) {
		// Written to a native static, so it must be set before the request it should affect.
		plugin.SetStatic<int>("initial_point", initial_point);
	}

	/// <summary>
	/// Gets the serchered point.
	/// </summary>
	/// <returns>The serchered point.</returns>
	public static int getServeredPoint(){
		// Reads the native "point" static as it stands. It reflects the server only after a
		// successful getCurrentPointWithServer result.
		return plugin.GetStatic<int>("point");
	}
	/// <summary>
	/// サーバー処理でエラーが発生した場合、trueを返す
	/// </summary>
	/// <returns><c>true</c>, if current point with server_error was ised, <c>false</c> otherwise.</returns>
	public static bool isCurrentPointWithServer_error(){
		return plugin.GetStatic<bool>("getCurrentPointWithServer_error");
	}
	/// <summary>
	/// サーバー処理が成功した場合、trueを返す
	/// </summary>
	/// <returns><c>true</c>, if current point with server_successful was ised, <c>false</c> otherwise.</returns>
	public static bool isCurrentPointWithServer_successful(){
		return plugin.GetStatic<bool>("getCurrentPointWithServer_successful");
	}

	/// <summary>
	/// Currents the point with server callback event.
	/// </summary>
	public static void CurrentPointWithServerCallbackEvent(){
		if (!callingCurrentPointWithServerFlag) {
			return;
		}
		// Completion is read only from native static booleans. This class never writes the
		// getCurrentPointWithServer_* fields, so their reset depends entirely on the native side.
		bool success = isCurrentPointWithServer_successful();
		bool error = isCurrentPointWithServer_error();
		// Androidのコールバック処理待機。
		if (!success && !error) {
			return;
		}
		// The pending flag is cleared before the handler runs, so a handler that starts a new
		// request keeps its freshly set flag instead of having it wiped.
		callingCurrentPointWithServerFlag = false;

		// If the native side reports both success and error, success wins and the error event is
		// not raised.
		if (success) {
			currentPointWithServerSuccessfulEvent(null, System.EventArgs.Empty);				
		}
		else if(error){
			currentPointWithServerErrorEvent(null, System.EventArgs.Empty);
		}
	}

	/// <summary>
	/// 指定したポイント消費のリクエスト処理をかける
	/// </summary>
	/// <param name="appUUID">App U UI(必須）</param>
	/// <param name="usePoint">使用ポイント(必須）</param>
	/// <param name="value1">使用用途（任意）</param>
	/// <param name="value2">使用先URLなど（任意）</param>
	/// <param name="value3">任意の値（任意）</param>
	public static void pointUseWithServer(string appUUID, int usePoint, string value1, string value2, string value3) {
		// Same pattern as getCurrentPointWithServer: the flag is raised first and cleared by
		// PointUseWithServerCallbackEvent on the first frame a native result flag is true.
		callingPointUseWithServerFlag = true;
		plugin.CallStatic("pointUseWithServer", activity, appUUID, usePoint, value1, value2, value3);
	}
	/// <summary>
	/// サーバー処理でエラーが発生した場合、trueを返す
	/// </summary>
	/// <returns><c>true</c>, if pointUseWithServer_error, <c>false</c> otherwise.</returns>
	public static bool isPointUseWithServer_error(){
		return plugin.GetStatic<bool>("pointUseWithServer_error");
	}
	/// <summary>
	/// サーバー処理が成功した場合、trueを返す
	/// </summary>
	/// <returns><c>true</c>, if pointUseWithServer_successful, <c>false</c> otherwise.</returns>
	public static bool isPointUseWithServer_successful(){
		return plugin.GetStatic<bool>("pointUseWithServer_successful");
	}

	/// <summary>
	/// Currents the point with server callback event.
	/// </summary>
	public static void PointUseWithServerCallbackEvent(){
		if (!callingPointUseWithServerFlag) {
			return;
		}
		bool success = isPointUseWithServer_successful();
		bool error = isPointUseWithServer_error();
		// Androidのコールバック処理待機。
		if (!success && !error) {
			return;
		}
		// Cleared before raising the event so a handler can issue another point-use request.
		callingPointUseWithServerFlag = false;

		if (success) {
			pointUseWithServerSuccessfulEvent(null, System.EventArgs.Empty);				
		}
		else if(error){
			pointUseWithServerErrorEvent(null, System.EventArgs.Empty);
		}
	}

	/// <summary>
	/// 指定したポイント加算のリクエスト処理をかける
	/// </summary>
	/// <param name="appUUID">App U UI(必須）</param>
	/// <param name="upPoint">加算ポイント(必須）</param>
	/// <param name="extra_value">任意の値（任意）</param>
	public static void pointUpWithServer(string appUUID, int upPoint, string extra_value) {
		// The flag is cleared by PointUpWithServerCallbackEvent once either native result flag is
		// true.
		callingPointUpWithServerFlag = true;
		plugin.CallStatic("pointUpWithServer", activity, appUUID, upPoint, extra_value);
	}

	/// <summary>
	/// 外部での加算処理が発生する状況で、Androidのネイティブの処理を完了させる際に呼び出す
	/// </summary>
	public static void setPointUpCheckFlagToFalse(){
		plugin.SetStatic<bool> ("pointUpWithServer_error", false);
		plugin.SetStatic<bool> ("pointUpWithServer_successful", false);
	}

	/// <summary>
	/// サーバー処理でエラーが発生した場合、trueを返す
	/// </summary>
	/// <returns><c>true</c>, if pointUpWithServer_error, <c>false</c> otherwise.</returns>
	public static bool isPointUpWithServer_error(){
		return plugin.GetStatic<bool>("pointUpWithServer_error");
	}
	/// <summary>
	/// サーバー処理が成功した場合、trueを返す
	/// </summary>
	/// <returns><c>true</c>, if pointUpWithServer_successful, <c>false</c> otherwise.</returns>
	public static bool isPointUpWithServer_successful(){
		return plugin.GetStatic<bool>("pointUpWithServer_successful");
	}

	/// <summary>
	/// Currents the point up with server callback event.
	/// </summary>
	public static void PointUpWithServerCallbackEvent(){
		if (!callingPointUpWithServerFlag) {
			return;
		}
		bool success = isPointUpWithServer_successful();
		bool error = isPointUpWithServer_error();
		// Androidのコールバック処理待機。
		if (!success && !error) {
			return;
		}
		// Cleared before raising the event so a handler can issue another point-up request.
		callingPointUpWithServerFlag = false;

		if (success) {
			pointUpWithServerSuccessfulEvent(null, System.EventArgs.Empty);				
		}
		else if(error){
			pointUpWithServerErrorEvent(null, System.EventArgs.Empty);
		}
	}

	// SmartPointSDK End

	public static void toaster(string value) {
		plugin.CallStatic("toaster", activity, value);
	}	
}
