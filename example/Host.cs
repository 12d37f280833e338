// The example host: it does Unity's part for the game, on the stand-ins in stubs/.
// It makes what MainScript's inspector fields hold, runs frames as Unity does, and takes one command a line on standard input (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs the game without the engine's loop. It builds MainScript with its layout arrays, steps
/// frames at the target rate, and answers each input line with a status line.
/// </summary>
public class Host {
	/// <summary>
	/// Order matters: status skips index 0, the black-out layout, when listing the screen.
	/// </summary>
	public static string[] layout_names = new string[]{"Layout_BlackOut", "Layout_Top", "Layout_Item_List", "Layout_Girl_List", "Layout_Reset_Item", "Layout_Daily"};

	public GameObject main;
	MainScript main_script;
	/// <summary>
	/// Records which behaviours have had Start, so that each gets it once, on the first frame it is
	/// found.
	/// </summary>
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
	double game_time = 0;

	public Host(){
		main = GameObject.Find("Main");
		main_script = main.AddComponent<MainScript>();
		// The layouts are hidden before MainScript's Start, which first runs inside frames.
		main_script.Layouts = layout_names.Select(name => hidden(name)).ToArray();
		main_script.subLayouts = Enumerable.Range(0, 9).Select(i => hidden("SubLayout_" + i)).ToArray();
		main.AddComponent<dornetroUnityPlugin>();
	}

	static GameObject hidden(string name){
		GameObject layout = GameObject.Find(name);
		layout.SetActive(false);
		return layout;
	}

	public static void Main(){
		Host host = new Host();
		host.frames(1f);
		Console.WriteLine(host.status());
		string line;
		// Stops at end of input or once the game asks to quit.
		while(!Application.quit_requested && (line = Console.ReadLine()) != null){
			Console.WriteLine(host.run(line));
		}
	}

	// one command, then one second of frames; returns the status line
	public string run(string line){
		// Splits into at most two parts, so the argument to tap or show may contain spaces.
		string[] words = line.Trim().Split(' ', 2);
		try{
			switch(words[0]){
			case "":
				break;
			case "back":
				// Holds for one frame only: frames clears it after the first Update pass.
				Input.released_key = KeyCode.Escape;
				break;
			case "tap":
				GameObject.Find(words[1]).SendMessage("OnClick");
				break;
			case "wait":
				frames(float.Parse(words[1]));
				break;
			case "show":
				Console.WriteLine(show(words[1]));
				break;
			default:
				// Any other word is sent to Main as a message name.
				main.SendMessage(words[0]);
				break;
			}
		}catch(Exception e){
			Debug.LogError(e);
		}
		// Every command, even an empty line, is followed by one second of frames.
		frames(1f);
		return status();
	}

	// frames of 1 / targetFrameRate seconds, in real time as on the phone, until the game quits
	public void frames(float seconds){
		// For example, 2.5 seconds at a targetFrameRate of 60 gives 150 frames.
		int count = (int)Math.Round(seconds * Application.targetFrameRate);
		for(int i=0; i<count && !Application.quit_requested; i++){
			Time.deltaTime = 1f / Application.targetFrameRate;
			// All new Start calls run before any Update in the same frame.
			MonoBehaviour[] behaviours = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();
			foreach(MonoBehaviour behaviour in behaviours){
				if(started.Add(behaviour)){ call(behaviour, "Start"); }
			}
			foreach(MonoBehaviour behaviour in behaviours){
				call(behaviour, "Update");
			}
			Input.released_key = KeyCode.None;
			game_time += Time.deltaTime;
			// Sleeps only when game time is ahead of the wall clock. Frames that fall behind run
			// without sleeping until game time catches up.
			double ahead = game_time - clock.Elapsed.TotalSeconds;
			if(ahead > 0){ Thread.Sleep(TimeSpan.FromSeconds(ahead)); }
		}
	}

	static void call(MonoBehaviour behaviour, string method_name){
		// Looks only for parameterless methods. A behaviour without one is skipped.
		MethodInfo method = behaviour.GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if(method == null){ return; }
		try{
			// With DoNotWrapExceptions, the behaviour's own exception is logged instead of a
			// TargetInvocationException.
			method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
		}catch(Exception e){
			Debug.LogError(e);
		}
	}

	public string status(){
		string screen = string.Join(" ", main_script.Layouts.Skip(1).Where(layout => layout.activeSelf).Select(layout => layout.name));
		Transform windows = GameObject.Find("Layout_LS").transform;
		string open = string.Join(" ", main_script.subLayouts.Where(layout => layout.activeSelf).Select(layout => layout.name)
			.Concat(Enumerable.Range(0, windows.childCount).Select(i => windows.GetChild(i).gameObject.name)));
		return "screen: " + screen + "  total: " + shown_number("total_point_", "total_point_") + "  pps: " + shown_number("header_pps_", "pps_") + "  open: " + open;
	}

	// the number that the digit sprites show, highest place first
	static string shown_number(string object_prefix, string sprite_prefix){
		string digits = string.Empty;
		// Reads places 19 down to 1 and joins the digits, skipping dummy and null names. For
		// example, if places 3, 2 and 1 show 4, 0 and 2 and the rest are dummy, the result is
		// "402".
		for(int i=19; i>=1; i--){
			string sprite_name = GameObject.Find(object_prefix + i).GetComponent<UISprite>().spriteName;
			if(sprite_name != null && sprite_name != sprite_prefix + "dummy"){ digits += sprite_name.Substring(sprite_prefix.Length); }
		}
		return digits;
	}

	// PATH: a name, then /child names
	public string show(string path){
		string[] names = path.Split('/');
		Transform found = GameObject.Find(names[0]).transform;
		// Stops descending at the first child name that is not found.
		for(int i=1; i<names.Length && found != null; i++){
			found = found.Find(names[i]);
		}
		if(found == null){ return path + ": not found"; }
		UISprite sprite = found.GetComponent<UISprite>();
		// Prints "-" when there is no UISprite or its name is null.
		return path + ": sprite " + ((sprite == null ? null : sprite.spriteName) ?? "-") + "  position " + found.localPosition;
	}
}
