// Stand-in for SpriteStudio's Unity plug-in, the animation player: it is not part of this source and is not rebuilt.
// It draws nothing and holds no animation data; it holds the members that the game's scripts call.
using UnityEngine;

public class SsAnimation {}

public class SsPart {
	// the animation data is not in the source: a part stands at the origin, outside the scene
	public Transform CreateTransform(){ return new GameObject("SsPart", false).transform; }
}

public class SsSprite : MonoBehaviour {
	public SsAnimation Animation;
	public float AnimFrame;
	public int PlayCount;
	bool playing = false;

	public void Play(){ playing = true; }
	public void Pause(){ playing = false; }
	public SsPart GetPart(int index){ return new SsPart(); }

	// 30 frames a second while it plays
	void Update(){
		if(playing){ AnimFrame += 30f * Time.deltaTime; }
	}
}
