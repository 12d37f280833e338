// Stand-in for NGUI, the UI plug-in: it is not part of this source and is not rebuilt. It draws nothing.
// It holds the members that the game's scripts call.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public UIAtlas atlas;
	public string spriteName;
	public int width;
	public int height;

	// the atlas art is not in the source: the sprite keeps its size
	public void MakePixelPerfect(){}
}

public class UIPanel : MonoBehaviour {
	public int depth;
}

public class UIAtlas : MonoBehaviour {
	public Material spriteMaterial;
}

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick(){
		(target != null ? target : gameObject).SendMessage(functionName);
	}
}

public static class NGUITools {
	// a new child of the object, named after the sprite
	public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName){
		GameObject child = new GameObject(spriteName);
		child.transform.parent = go.transform;
		UISprite sprite = child.AddComponent<UISprite>();
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return sprite;
	}

	// a collider the size of the widget
	public static BoxCollider AddWidgetCollider(GameObject go){
		BoxCollider collider = go.AddComponent<BoxCollider>();
		UISprite widget = go.GetComponent<UISprite>();
		if(widget != null){ collider.size = new Vector3(widget.width, widget.height, 0f); }
		return collider;
	}
}

public static class NGUIJson {
	// the atlas text is not in the source: a null asset leaves the atlas as it is
	public static void LoadSpriteData(UIAtlas atlas, TextAsset asset){}
}
