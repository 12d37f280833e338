/*
 * Shows scrolling comments, one per tap. add_danmaku clones the scene's danmaku_base sprite under
 * the same parent, places it at x 400 at a random height and records it in danmaku_list. Loop must
 * run each frame: it moves every listed clone left and destroys clones that pass x -400. While
 * help_danmaku_count is above zero, new clones use the help sprite and use up one of that count.
 */
using UnityEngine;
using System.Collections.Generic;

public class danmaku {
	//あと何回ヘルプのコメントを出すか
	public static int help_danmaku_count = 0;
	//流れているコメント
	public static List<GameObject> danmaku_list = new List<GameObject>();

	/*
	 タップごとにコメントを一つ流す
	*/
	public static void add_danmaku(){
		GameObject danmaku_base = GameObject.Find("danmaku_base");
		GameObject comment = Object.Instantiate(danmaku_base) as GameObject;
		comment.transform.parent = danmaku_base.transform.parent;
		if(help_danmaku_count > 0){
			help_danmaku_count--;
			comment.GetComponent<UISprite>().spriteName = "danmaku_help";
		}else{
			// The integer Random.Range excludes its upper bound, so this picks danmaku_1 to
			// danmaku_5.
			comment.GetComponent<UISprite>().spriteName = "danmaku_" + Random.Range(1, 6);
		}
		comment.GetComponent<UISprite>().MakePixelPerfect();
		// The integer range gives heights from -300 to 299.
		comment.transform.localPosition = new Vector3(400f, Random.Range(-300, 300), 0f);
		danmaku_list.Add(comment);
	}

	/*
	 コメントを左へ流し、画面の外に出たら消す
	*/
	public static void Loop(){
		// Walks backward so that RemoveAt does not skip the element after a removed one.
		for(int i=danmaku_list.Count-1; i>=0; i--){
			Transform comment = danmaku_list[i].transform;
			// At 300 units per second, the 800-unit trip from 400 to -400 takes about 2.7 seconds.
			comment.localPosition = new Vector3(comment.localPosition.x - 300f * Time.deltaTime, comment.localPosition.y, comment.localPosition.z);
			if(comment.localPosition.x < -400f){
				Object.Destroy(danmaku_list[i]);
				danmaku_list.RemoveAt(i);
			}
		}
	}
}
