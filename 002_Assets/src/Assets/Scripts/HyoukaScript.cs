/*
 * Rating prompt handlers: opening the store page also sets the never-show flag, and each choice
 * returns to the top scene.
 */
using UnityEngine;

public class HyoukaScript
{
	public static void OnclickGooglePlay()
	{
		Application.OpenURL("market://details?id=com.example.clicker");
        OnclickNeverView();
	}

	public static void OnclickNeverView()
	{
		PlayerPrefs.SetInt("hyouka_never_view",1);
        OnclickAfter();
	}

	public static void OnclickAfter()
	{
        MainScript.ChangeSceneScript(Consts.SCENEMODE_TOP);
	}
}
