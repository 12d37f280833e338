/*
 * Keeps shared static state and helpers for screen black-outs, the sound switch and digit sprites.
 * A black-out takes three calls in order. black_out_start shows BlackOutPanel and sets
 * black_outing. black_out starts a 0.5 second wait. is_black_out, called each frame, counts that
 * wait down and then hides the panel. sound_flag, loaded in Initialize, decides whether
 * play_se_from_asset plays anything.
 */
using UnityEngine;

public class Utils {
	//暗転パネル
	public static GameObject BlackOutPanel;
	//暗転を始めたフレーム
	public static bool black_outing = false;
	//暗転中
	public static bool black_now = false;
	//暗転が明けるまでの秒数
	public static float black_out_wait = 0.0f;
	//サウンドのオンオフ
	public static bool sound_flag = true;

	/*
	 起動時にサウンドの設定を読み込む
	*/
	public static void Initialize(){
		// A missing key reads as 1, so sound starts on; any stored value other than 1 turns it
		// off.
		set_sound_enable(PlayerPrefs.GetInt("sound_enable", 1) == 1);
	}

	public static void set_sound_enable(bool flag){
		sound_flag = flag;
	}

	/*
	 シーン切り替えの暗転を始める
	*/
	public static void black_out_start(){
		// BlackOutPanel must be assigned first. This only marks the request: the wait does not
		// start until black_out is called.
		BlackOutPanel.SetActive(true);
		black_outing = true;
	}

	/*
	 暗転したら、0.5秒後に明ける
	*/
	public static void black_out(){
		black_outing = false;
		black_now = true;
		black_out_wait = 0.5f;
	}

	/*
	 暗転中ならtrue、待ち時間が過ぎたら暗転パネルを消してfalse
	*/
	public static bool is_black_out(){
		if(!black_now){ return false; }
		// Each call subtracts one frame's time, so it must run once per frame. At 60 fps the 0.5
		// second wait ends after about 30 calls.
		black_out_wait -= Time.deltaTime;
		if(black_out_wait > 0){ return true; }
		BlackOutPanel.SetActive(false);
		black_now = false;
		return false;
	}

	/*
	 指定したオブジェクトのAudioSourceで音を鳴らす
	*/
	public static void play_se_from_asset(string objectName, string path){
		// With sound off it returns before the Find, so a missing object is never looked up.
		if(!sound_flag){ return; }
		AudioSource audio_source = GameObject.Find(objectName).GetComponent<AudioSource>();
		// The clip is loaded again on every call. A resource that is not an AudioClip leaves clip
		// null.
		audio_source.clip = Resources.Load(path) as AudioClip;
		audio_source.Play();
	}

	/*
	 3桁までの数字を画像で出す。数字のない桁はdummy
	*/
	public static void setNumberImagesWithDummy(int number, string objectPrefix, string spritePrefix){
		// Reversed so that index 0 is the ones digit. For example, 42 becomes "24": place "1" gets
		// 2, "10" gets 4, and "100" gets dummy. Digits past the third are ignored.
		string number_string = Counter.Reverse(number.ToString());
		string[] places = new string[]{"1", "10", "100"};
		for(int i=0; i<places.Length; i++){
			UISprite sprite = GameObject.Find(objectPrefix + places[i]).GetComponent<UISprite>();
			if(i < number_string.Length){
				sprite.spriteName = spritePrefix + number_string.Substring(i, 1);
			}else{
				sprite.spriteName = spritePrefix + "dummy";
			}
			sprite.MakePixelPerfect();
		}
	}
}
