using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

// the game keeps its state in statics: one test at a time
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// starts of the game in this process, as a new process would start it
public static class Game {
	public static StringWriter log;

	// a new phone: an empty PlayerPrefs file of its own
	public static void NewPrefs(){
		// The stub's PlayerPrefs reloads when this path changes, so each call starts from an empty
		// file.
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "PlayerPrefs_" + Guid.NewGuid().ToString("N") + ".txt"));
	}

	// a new scene and the statics that a new process holds, then the host's first second
	public static Host Start(){
		GameObject.scene.Clear();
		MainScript.scene_mode = Consts.SCENEMODE_TOP;
		Utils.black_outing = false;
		GirlListScript.girls_scouted_flag = new bool[]{false,true,false,false,false,false,false,false,false,false,false,false,false,false,false,false};
		GirlListScript.girl_list = new GameObject[2];
		// ItemListScript builds its rows only while item_list[1] is null, so this makes the next
		// start build them again in the new scene.
		ItemListScript.item_list = new GameObject[2];
		ResetItemScript.item_list = new GameObject[2];
		danmaku.danmaku_list.Clear();
		danmaku.help_danmaku_count = 0;
		InstantLS.gameQuitAdDisplaying = false;
		Application.quit_requested = false;
		log = new StringWriter();
		// Debug.Log writes to Console, so the calls the stubs log land in log.
		Console.SetOut(log);
		Host host = new Host();
		host.frames(1f);
		return host;
	}

	// a number of the status line: total or pps
	public static ulong Number(string status, string name){
		return ulong.Parse(Regex.Match(status, name + ": ([0-9]+)").Groups[1].Value);
	}

	public static string Sprite(Host host, string path){
		return Regex.Match(host.show(path), "sprite (\\S*)").Groups[1].Value;
	}

	public static string Position(Host host, string path){
		return Regex.Match(host.show(path), "position (.*)").Groups[1].Value;
	}
}
