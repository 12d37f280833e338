/*
 * Routes NGUI clicks on any object to C# delegates through one receiver object. SetClickEvent
 * stores the delegate in a free slot of LS_ClickEventReceiver's shared tables. It then points the
 * object's UIButtonMessage at the receiver, with a method name of "event" plus the slot number, so
 * a click runs the stored delegate. The receiver is created lazily on first use.
 */
using UnityEngine;
using System;

public class InstantLSClickEvent {

	public static GameObject GO	= null;
	/// <summary>
	/// Initialize.
	/// </summary>
	public static void Initialize () {
		InitializeReceiverGameObject();
	}

	static bool InitializeReceiverGameObject_ran = false;
	/// <summary>
	/// Guarded by the flag, so only one receiver object is ever made.
	/// </summary>
	static void InitializeReceiverGameObject() {
		if (InitializeReceiverGameObject_ran == true)	return;

		InstantLSClickEvent.GO = new GameObject("LS_ClickEventReceiver");
		InstantLSClickEvent.GO.AddComponent<LS_ClickEventReceiver>();
		InitializeReceiverGameObject_ran = true;
	}

	/// <summary>
	/// Sets the click event.
	/// </summary>
	public static void SetClickEvent(UISprite us, Action e) {
		InstantLSClickEvent.SetClickEvent(us.gameObject, e);
	}
	public static void SetClickEvent(Transform ts, Action e) {
		InstantLSClickEvent.SetClickEvent(ts.gameObject, e);
	}

	/// <summary>
	/// Sets the click event.
	/// </summary>
	public static void SetClickEvent(GameObject obj, Action e) {
		InitializeReceiverGameObject();

		//# eventIdを決める
		int eventId	= -1;
		int i;
		// A slot is free if it was never used, its object was destroyed, or its object's message
		// name now points to another slot. Example: an object in slot 0 that is registered again
		// takes slot 1 and becomes event1, which frees slot 0.
		for (i=0; i<LS_ClickEventReceiver.maxEventCount; i++) {
			if (LS_ClickEventReceiver.events.ContainsKey(i) == false || LS_ClickEventReceiver.objects[i] == null || LS_ClickEventReceiver.objects[i].GetComponent<UIButtonMessage>().functionName != "event" + i) {
				eventId		= i;
				break;
			}
		}

		// When all slots are in use, the object is left unwired.
		if (eventId == -1) {
			Debug.LogError("LS.ClickEvent : Too many click events!!");
			return;
		}
		
		LS_ClickEventReceiver.events[eventId] = e;
		LS_ClickEventReceiver.objects[eventId] = obj;
		// A collider is needed for clicks; an existing collider and button are kept and only
		// retargeted.
		if (obj.GetComponent<BoxCollider>() == null)	NGUITools.AddWidgetCollider(obj);
		if (obj.GetComponent<UIButtonMessage>() == null)	obj.AddComponent<UIButtonMessage>();
		obj.GetComponent<UIButtonMessage>().target	= InstantLSClickEvent.GO;
		obj.GetComponent<UIButtonMessage>().functionName	= "event" + eventId;		//# eventIdをevent＋までしてUIButtonMessageのメソッド名にする
	}
	
	public static void ModificationColliderSize (UISprite us, float width, float height) {
		InstantLSClickEvent.ModificationColliderSize(us.gameObject, width, height);
	}
	public static void ModificationColliderSize (Transform ts, float width, float height) {
		InstantLSClickEvent.ModificationColliderSize(ts.gameObject, width, height);
	}
	public static void ModificationColliderSize (GameObject obj, float width, float height) {
		InitializeReceiverGameObject();
	
		if (obj.GetComponent<BoxCollider>() == null)	NGUITools.AddWidgetCollider(obj);
		var collider		= obj.GetComponent<BoxCollider>();
		float sizeX			= collider.size.x;
		float sizeY			= collider.size.y;
		float sizeZ			= collider.size.z;
		// Scales the current size, so repeated calls compound: 100x40 with factors 1.5 and 2
		// becomes 150x80. Depth is kept.
		collider.size		= new Vector3(sizeX * width, sizeY * height, sizeZ);
	}
}
