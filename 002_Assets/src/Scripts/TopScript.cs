/*
 * Runs the top scene. Each tap adds points, adds a danmaku entry and moves a ten-step serving
 * animation forward on the SS_Girl SpriteStudio sprite. Loop calls Initialize once per scene entry
 * and then hands control to top_animation. In top_animation, the even steps wait for the
 * next_animation_flag raised by TapMainArea, and the odd steps end after a set amount of time. All
 * state is static and shared: animation_step, animation_time and the goods counters carry the
 * sequence across calls, and MainScript.girl_number picks the outfit, the prefab names and the arm
 * part indices. SelectGoods picks the goods sprite, and sound_on_off toggles and saves the sound
 * setting.
 */
using UnityEngine;

public class TopScript {
	/// <summary>
	/// Indexes MainScript.script_inited, so Loop calls Initialize only while that flag is false.
	/// </summary>
	public static int scene_id = Consts.SCENEMODE_TOP;
	/// <summary>
	/// Current step of top_animation, 0 to 9. Even steps wait for a tap and odd steps wait for time
	/// to pass.
	/// </summary>
	public static int animation_step = 0;
	/// <summary>
	/// Raised by TapMainArea and consumed by the waiting steps. Timed steps 1, 3, 5 and 7 clear it
	/// when they finish, so a tap made during an animation does not skip the next wait.
	/// </summary>
	public static bool next_animation_flag = false;
	/// <summary>
	/// Seconds spent in the current timed step, summed from Time.deltaTime and reset to 0 at each
	/// step change.
	/// </summary>
	public static float animation_time = 0.0f;
	/// <summary>
	/// Goods to serve in this round (1 to 5). Zero means a new round must roll a count.
	/// </summary>
	public static int animation_goods_count_max = 0;
	/// <summary>
	/// Goods started so far in the round. Step 7 compares it with the maximum to decide whether the
	/// round ends.
	/// </summary>
	public static int animation_goods_count = 0;
	/// <summary>
	/// Rolled as 1 to 3 at step 0 and passed to PlayVoice groups 2, 3 and 4 for the same serving.
	/// Step 8 rolls a new one.
	/// </summary>
	public static int animation_voice_number;
	/// <summary>
	/// Indexed by girl_number, with index 0 unused. It cycles 1, 2, 3, so girl_number 5 gives the
	/// sprite name cloth_2.
	/// </summary>
	public static int[] clothNumber = new int[] {1,1,2,3,1,2,3,1,2,3,1,2,3,1,2,3};
	/// <summary>
	/// Idle animation prefabs under Images/SpriteStudioPrefabs, indexed by girl_number, with entry
	/// 0 empty. The three names repeat in the same grouping as girl_number % 3 in top_animation:
	/// remainder 1 is seifuku, 2 is conv and 0 is maid.
	/// </summary>
	public static string[] spriteStudioFile = new string[]{
		string.Empty, 
		"conveni_no_seifuku_ssa", "conveni_no_conv_ssa", "conveni_no_maid_ssa",
		"conveni_no_seifuku_ssa", "conveni_no_conv_ssa", "conveni_no_maid_ssa",
		"conveni_no_seifuku_ssa", "conveni_no_conv_ssa", "conveni_no_maid_ssa",
		"conveni_no_seifuku_ssa", "conveni_no_conv_ssa", "conveni_no_maid_ssa",
		"conveni_no_seifuku_ssa", "conveni_no_conv_ssa", "conveni_no_maid_ssa",};
	/// <summary>
	/// Prefixes that top_animation completes with 1_ssa to 4_ssa for each serving stage. For
	/// example, girl_number 2 at step 2 loads conveni_arm_conv_2_ssa.
	/// </summary>
	public static string[] spriteStudioAnimeFile = new string[]{
		string.Empty, 
		"conveni_arm_seifuku_", "conveni_arm_conv_", "conveni_arm_maid_",
		"conveni_arm_seifuku_", "conveni_arm_conv_", "conveni_arm_maid_",
		"conveni_arm_seifuku_", "conveni_arm_conv_", "conveni_arm_maid_",
		"conveni_arm_seifuku_", "conveni_arm_conv_", "conveni_arm_maid_",
		"conveni_arm_seifuku_", "conveni_arm_conv_", "conveni_arm_maid_",
	};
	
	
	public static void Loop(){
		if(!MainScript.script_inited[scene_id]){
			Initialize();
		}
		
		// Escape is checked before any scene update, and the return skips the rest of this call.
		if(Input.GetKeyUp(KeyCode.Escape)){
			InstantLS.AddGameQuitAd();
			return;
		}
		
		// danmaku updates before the black-out check, so it keeps running while the screen is
		// blacked out.
		danmaku.Loop();
		
		//スクリーンアウト中はタッチ操作を受け付けない
		if(Utils.is_black_out()){
			return;
		}
		
		top_animation();
		FaceAnimation.Loop();
	}
	
	static void Initialize(){
		// Marked first, so later calls to Loop skip setup until this flag is cleared.
		MainScript.script_inited[scene_id] = true;
		
		MainScript.SetActiveLayout(scene_id);
		//メインレイアウトを表示
		MainScript.subLayoutsRef[2].SetActive(true);
		
		//iMobile広告表示
		MainScript.move_in_iMobile();
		MainScript.move_out_selfBanner();

		//サウンドボタンの初期化
		animation_step = 0;
		next_animation_flag = false;
		if(Utils.sound_flag){
			GameObject.Find("button_sound").GetComponent<UISprite>().spriteName = "sound_on";
		}else{
			GameObject.Find("button_sound").GetComponent<UISprite>().spriteName = "sound_off";
		}
		// The cloth sprite name comes from clothNumber, e.g. cloth_3 for girl_number 3.
		GameObject.Find("cloth").GetComponent<UISprite>().spriteName = "cloth_"+clothNumber[MainScript.girl_number];
		// x 800 is the position this file uses to park Goods and fukuro while they are hidden.
		GameObject.Find("Goods").transform.localPosition = new Vector3(800.0f,0,0);

		// Copies only the Animation asset of the loaded prefab onto the existing SS_Girl sprite.
		GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = (Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioFile[MainScript.girl_number])as GameObject).GetComponent<SsSprite>().Animation;
		
		animation_goods_count_max=0;
		animation_goods_count=0;
		// Integer Random.Range excludes its upper bound, so the opening voice is 1 to 4.
		int ss_rand = Random.Range (1,5);
		FaceAnimation.PlayVoice(1,ss_rand);
	}
	
	public static void TapMainArea(){
		// Adds pps per tap, or 1 when pps is 0 or less. The second check clamps a sum that jumped
		// past the cap from just below it, e.g. 9999999999999999990 plus 50 ends at the cap.
		if(Counter.total_point<9999999999999999999){
		    Counter.total_point += Counter.pps > 0 ? Counter.pps : 1;
		}
		if(Counter.total_point >= 9999999999999999999){
			Counter.total_point = 9999999999999999999;
		}

		danmaku.add_danmaku();
		
		next_animation_flag = true;
	}
	
	public static void top_animation(){

		int arm1,arm2,arm3;
		int armPass1,armPass2,armPass3;

		// The outfit group from girl_number % 3 selects SsSprite part indices. arm1 to arm3 are
		// tracked in steps 0 and 1, and armPass1 to armPass3 in step 5.
		if(MainScript.girl_number % 3 ==1){
			//制服
			arm1 = 21;
			arm2 = 22;
			arm3 = 23;
			armPass1 = 8;
			armPass2 = 9;
			armPass3 = 10;
		}else if(MainScript.girl_number % 3 ==2){
			//コンビニ制服
			arm1 = 15;
			arm2 = 16;
			arm3 = 20;
			armPass1 = 6;
			armPass2 = 7;
			armPass3 = 10;
		}else{
			//メイド
			arm1 = 17;
			arm2 = 18;
			arm3 = 20;
			armPass1 = 2;
			armPass2 = 3;
			armPass3 = 4;
		}

		//タッチ受付待ち
		if(animation_step == 0){
			if(!next_animation_flag){
				return;
			}

			//一回で出現する商品の数をランダムにする
			if(animation_goods_count_max==0){
				animation_goods_count_max = Random.Range(1,5+1);
				animation_goods_count = 0;
			}
			
			++animation_goods_count;
			// Each stage change follows the same order: pause, rewind to frame 0, swap Animation,
			// then Play. PlayCount 1 here is set back to 0 when the idle animation returns.
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Pause();
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().PlayCount = 1;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = (Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioAnimeFile[MainScript.girl_number]+"1_ssa")as GameObject ).GetComponent<SsSprite>().Animation;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Play();


			//ランダムにグッズを決める
			TopScript.SelectGoods();
			// Shows the chosen goods tilted 315 degrees and hides the bag from the previous
			// serving.
			GameObject.Find("Goods").transform.localPosition = new Vector3(50,-42.0f,0);
			GameObject.Find("Goods").transform.localRotation = Quaternion.Euler(0,0,315);
			GameObject.Find("fukuro").transform.localPosition = new Vector3(800.0f,0,0);
			// Snaps the arm objects to the new animation's part transforms, so they match before
			// step 1 starts tracking them.
			GameObject.Find("arm1").transform.localPosition =GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm1).CreateTransform().localPosition;
			GameObject.Find("arm2").transform.localPosition =GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm2).CreateTransform().localPosition;
			GameObject.Find("arm3").transform.localPosition =GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm3).CreateTransform().localPosition;
			GameObject.Find("arm1").transform.localRotation =GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm1).CreateTransform().localRotation;
			GameObject.Find("arm2").transform.localRotation =GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm2).CreateTransform().localRotation;
			GameObject.Find("arm3").transform.localRotation =GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm3).CreateTransform().localRotation;
			
			animation_voice_number = Random.Range (1,4);
			FaceAnimation.PlayVoice(2,animation_voice_number);
			
			animation_time = 0;
			animation_step = 1;
		}
		//アニメーション中1
		else if(animation_step == 1){
			// The arm objects copy the sprite parts on every call, so they follow the stage 1
			// animation.
			GameObject.Find("arm1").transform.localPosition = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm1).CreateTransform().localPosition;
			GameObject.Find("arm2").transform.localPosition = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm2).CreateTransform().localPosition;
			GameObject.Find("arm3").transform.localPosition = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm3).CreateTransform().localPosition;
			GameObject.Find("arm1").transform.localRotation = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm1).CreateTransform().localRotation;
			GameObject.Find("arm2").transform.localRotation = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm2).CreateTransform().localRotation;
			GameObject.Find("arm3").transform.localRotation = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(arm3).CreateTransform().localRotation;

			animation_time+= Time.deltaTime;
			// After 0.7 s the step clears the flag and moves to a waiting step.
			if(animation_time > 0.7f){
				next_animation_flag= false;
				animation_step = 2;
				animation_time = 0;
			}
		}
		//タッチ受付待ち
		else if(animation_step == 2){
			if(!next_animation_flag){
				return;
			}
			
			// Stage 2 plays with no arm tracking in step 3.
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Pause();
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = ( Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioAnimeFile[MainScript.girl_number]+"2_ssa") as GameObject ).GetComponent<SsSprite>().Animation;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Play();

			FaceAnimation.PlayVoice(3,animation_voice_number);

			animation_time = 0;
			animation_step = 3;
		}
		//アニメーション中2
		else if(animation_step == 3){
			animation_time+= Time.deltaTime;
			if(animation_time > 1.0f){
				next_animation_flag = false;
				animation_step = 4;
				animation_time = 0;
			}
		}
		//タッチ受付待ち
		else if(animation_step == 4){
			if(!next_animation_flag){
				return;
			}
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Pause();
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;

			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = ( Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioAnimeFile[MainScript.girl_number]+"3_ssa") as GameObject ).GetComponent<SsSprite>().Animation;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Play();

			animation_time = 0;
			animation_step = 5;
			FaceAnimation.PlayVoice(4,animation_voice_number);
		}
		//アニメーション中3
		else if(animation_step == 5){
			// The bag is shown from animation frame 10 onward and parked before that.
			if(GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame >= 10){
				GameObject.Find("fukuro").transform.localPosition = new Vector3(-39.0f,-96.0f,0);
			}else{
				GameObject.Find("fukuro").transform.localPosition = new Vector3(800.0f,0,0);
			}
			// Stage 3 tracks the armPass parts instead of arm1 to arm3.
			GameObject.Find("arm1").transform.localPosition = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(armPass1).CreateTransform().localPosition;
			GameObject.Find("arm2").transform.localPosition = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(armPass2).CreateTransform().localPosition;
			GameObject.Find("arm3").transform.localPosition = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(armPass3).CreateTransform().localPosition;
			GameObject.Find("arm1").transform.localRotation = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(armPass1).CreateTransform().localRotation;
			GameObject.Find("arm2").transform.localRotation = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(armPass2).CreateTransform().localRotation;
			GameObject.Find("arm3").transform.localRotation = GameObject.Find("SS_Girl").GetComponent<SsSprite>().GetPart(armPass3).CreateTransform().localRotation;

			animation_time+= Time.deltaTime;
			if(animation_time > 1.0f){
				next_animation_flag = false;
				animation_step = 6;
				animation_time = 0;
			}
		}
		//タッチ受付待ち
		else if(animation_step == 6){
			if(!next_animation_flag){
				return;
			}
			
			// The goods are hidden as stage 4 starts.
			GameObject.Find("Goods").transform.localPosition = new Vector3(800.0f,0,0);
			
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Pause();
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = ( Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioAnimeFile[MainScript.girl_number]+"4_ssa") as GameObject ).GetComponent<SsSprite>().Animation;
			GameObject.Find("SS_Girl").GetComponent<SsSprite>().Play();
			animation_time = 0;
			animation_step = 7;
		}
		//アニメーション中4
		else if(animation_step == 7){
			animation_time+= Time.deltaTime;
			// The bag is hidden after 0.3 s. At 0.95 s the serving ends.
			if(animation_time > 0.3f){
				GameObject.Find("fukuro").transform.localPosition = new Vector3(800.0f,0,0);
			}
			if(animation_time > 0.95f){
				// With a maximum of 3, steps 0 to 7 repeat three times. After the third pass the
				// count equals the maximum and the sequence goes to step 8.
				if(animation_goods_count_max != animation_goods_count){
					next_animation_flag= false;
					animation_step = 0;
					animation_time = 0;
					
					// Restores the looping idle animation (PlayCount 0) while step 0 waits for the
					// next tap.
					GameObject.Find("SS_Girl").GetComponent<SsSprite>().Pause();
					GameObject.Find("SS_Girl").GetComponent<SsSprite>().PlayCount = 0;
					GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;
					GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = ( Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioFile[MainScript.girl_number]) as GameObject ).GetComponent<SsSprite>().Animation;
					GameObject.Find("SS_Girl").GetComponent<SsSprite>().Play();
				}else{
					next_animation_flag= false;
					animation_step = 8;
					animation_time = 0;
				}
			}
		}
		//タッチ受付待ち
		else if(animation_step == 8){
			if(!next_animation_flag){
				return;
			}
			animation_voice_number = Random.Range (1,4);

			
			// Three or more goods in the round play voice group 6, and fewer play group 5.
			if(animation_goods_count_max>=3){
				//商品が3個以上
				FaceAnimation.PlayVoice(6,animation_voice_number);
			}else{
				//商品が3個未満
				FaceAnimation.PlayVoice(5,animation_voice_number);
			}

			animation_step = 9;
			animation_time = 0;
		}
		else if(animation_step == 9){
			animation_time+= Time.deltaTime;
			// After 2 s the counters are reset, so step 0 rolls a new round, and the idle
			// animation is restored.
			if(animation_time > 2.0f){
				animation_step = 0;
				animation_time = 0;
				animation_goods_count_max=0;
				animation_goods_count=0;
				GameObject.Find("SS_Girl").GetComponent<SsSprite>().Pause();
				GameObject.Find("SS_Girl").GetComponent<SsSprite>().PlayCount = 0;
				GameObject.Find("SS_Girl").GetComponent<SsSprite>().AnimFrame = 0;
				GameObject.Find("SS_Girl").GetComponent<SsSprite>().Animation = ( Resources.Load("Images/SpriteStudioPrefabs/"+spriteStudioFile[MainScript.girl_number]) as GameObject ).GetComponent<SsSprite>().Animation;
				GameObject.Find("SS_Girl").GetComponent<SsSprite>().Play();
			}
		}
	}
	
	public static void SelectGoods (){
		int ss_goods;
		// Slots 1 to 5 hold the always-available goods, and up to 16 owned items fill slots 6 to
		// 21. Slot 0 is unused.
		int[] goods_table = new int[22];
		int goods_count = 5;
		
		goods_table[1] = 1;
		goods_table[2] = 2;
		goods_table[3] = 3;
		goods_table[4] = 4;
		goods_table[5] = 5;
		for (int i=1;i<=16;i++){
			// An item i with a nonzero level adds goods number i+5.
			if (Counter.item_lv[i] != 0){
				goods_count +=1;
				goods_table[goods_count] = i+5;
			}
		}
		
		// Picks a slot from 1 to goods_count. With items 2 and 7 owned, the table is
		// 1,2,3,4,5,7,12 and each entry has a 1 in 7 chance.
		ss_goods = goods_table[Random.Range (1 ,goods_count+1)];
		GameObject.Find("Goods").GetComponent<UISprite>().spriteName = "goods_"+ss_goods;
	}
	
	//サウンドボタンオンオフ
	public static void sound_on_off(){
		// Toggles sound, saves it as sound_enable 0 or 1 in PlayerPrefs, and sets the button
		// sprite names that Initialize also uses.
		if(Utils.sound_flag){
			Utils.set_sound_enable(false);
			PlayerPrefs.SetInt("sound_enable",0);
			GameObject.Find("button_sound").GetComponent<UISprite>().spriteName = "sound_off";
		}else{
			Utils.set_sound_enable(true);
			PlayerPrefs.SetInt("sound_enable",1);
			GameObject.Find("button_sound").GetComponent<UISprite>().spriteName = "sound_on";
		}
	}
}
