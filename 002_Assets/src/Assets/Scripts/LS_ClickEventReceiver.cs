/*
 * Holds the shared click tables and the fixed set of named methods that UIButtonMessage can call.
 * Each method eventN looks up slot N in events and invokes the delegate stored there. A click on
 * an object whose button message names eventN therefore runs whatever SetClickEvent put in that
 * slot. Because UIButtonMessage calls by name, each slot needs its own method, and maxEventCount
 * must not exceed the number of these methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Added to the receiver object that InstantLSClickEvent creates. The instance holds no state of
/// its own; everything lives in the static tables shared by every instance.
/// </summary>
public class LS_ClickEventReceiver : MonoBehaviour {
	/// <summary>
	/// Slots run from 0 to maxEventCount - 1. Raising this without adding event100 and beyond would
	/// hand out slots whose method name the receiver lacks.
	/// </summary>
	public static int maxEventCount = 100;
	/// <summary>
	/// Maps slot number to delegate. When a slot is reused, its entry is overwritten in place.
	/// </summary>
	public static Dictionary<int, Action> events = new Dictionary<int, Action>();
	/// <summary>
	/// Written together with events for each slot. SetClickEvent reads it to find slots whose
	/// object was destroyed or moved to another slot.
	/// </summary>
	public static Dictionary<int, GameObject> objects = new Dictionary<int, GameObject>();		//# イベントを設定したオブジェクト : 破棄されたか別のイベントに変わったら空き

	/// <summary>
	/// Trace: clicking an object registered in slot 0 makes its UIButtonMessage send event0 to the
	/// receiver, which runs events[0]. If slot 0 was never registered, the lookup throws
	/// KeyNotFoundException.
	/// </summary>
	public void event0 () {			events[0].Invoke();			}
	public void event1 () {			events[1].Invoke();			}
	public void event2 () {			events[2].Invoke();			}
	public void event3 () {			events[3].Invoke();			}
	public void event4 () {			events[4].Invoke();			}

	public void event5 () {			events[5].Invoke();			}
	public void event6 () {			events[6].Invoke();			}
	public void event7 () {			events[7].Invoke();			}
	public void event8 () {			events[8].Invoke();			}
	public void event9 () {			events[9].Invoke();			}

	public void event10 () {			events[10].Invoke();			}
	public void event11 () {			events[11].Invoke();			}
	public void event12 () {			events[12].Invoke();			}
	public void event13 () {			events[13].Invoke();			}
	public void event14 () {			events[14].Invoke();			}

	public void event15 () {			events[15].Invoke();			}
	public void event16 () {			events[16].Invoke();			}
	public void event17 () {			events[17].Invoke();			}
	public void event18 () {			events[18].Invoke();			}
	public void event19 () {			events[19].Invoke();			}

	public void event20 () {			events[20].Invoke();			}
	public void event21 () {			events[21].Invoke();			}
	public void event22 () {			events[22].Invoke();			}
	public void event23 () {			events[23].Invoke();			}
	public void event24 () {			events[24].Invoke();			}

	public void event25 () {			events[25].Invoke();			}
	public void event26 () {			events[26].Invoke();			}
	public void event27 () {			events[27].Invoke();			}
	public void event28 () {			events[28].Invoke();			}
	public void event29 () {			events[29].Invoke();			}

	public void event30 () {			events[30].Invoke();			}
	public void event31 () {			events[31].Invoke();			}
	public void event32 () {			events[32].Invoke();			}
	public void event33 () {			events[33].Invoke();			}
	/// <summary>
	/// The number in each method's name must equal the dictionary key it reads, or a click would
	/// run another slot's delegate.
	/// </summary>
	public void event34 () {			events[34].Invoke();			}

	public void event35 () {			events[35].Invoke();			}
	public void event36 () {			events[36].Invoke();			}
	public void event37 () {			events[37].Invoke();			}
	public void event38 () {			events[38].Invoke();			}
	public void event39 () {			events[39].Invoke();			}

	public void event40 () {			events[40].Invoke();			}
	public void event41 () {			events[41].Invoke();			}
	public void event42 () {			events[42].Invoke();			}
	public void event43 () {			events[43].Invoke();			}
	public void event44 () {			events[44].Invoke();			}

	public void event45 () {			events[45].Invoke();			}
	public void event46 () {			events[46].Invoke();			}
	public void event47 () {			events[47].Invoke();			}
	public void event48 () {			events[48].Invoke();			}
	public void event49 () {			events[49].Invoke();			}

	/// <summary>
	/// Same pattern from here on: one method per slot, in order, with no gaps.
	/// </summary>
	public void event50 () {			events[50].Invoke();			}
	public void event51 () {			events[51].Invoke();			}
	public void event52 () {			events[52].Invoke();			}
	public void event53 () {			events[53].Invoke();			}
	public void event54 () {			events[54].Invoke();			}

	public void event55 () {			events[55].Invoke();			}
	public void event56 () {			events[56].Invoke();			}
	public void event57 () {			events[57].Invoke();			}
	public void event58 () {			events[58].Invoke();			}
	public void event59 () {			events[59].Invoke();			}

	public void event60 () {			events[60].Invoke();			}
	public void event61 () {			events[61].Invoke();			}
	public void event62 () {			events[62].Invoke();			}
	public void event63 () {			events[63].Invoke();			}
	public void event64 () {			events[64].Invoke();			}

	public void event65 () {			events[65].Invoke();			}
	public void event66 () {			events[66].Invoke();			}
	public void event67 () {			events[67].Invoke();			}
	public void event68 () {			events[68].Invoke();			}
	public void event69 () {			events[69].Invoke();			}

	public void event70 () {			events[70].Invoke();			}
	public void event71 () {			events[71].Invoke();			}
	public void event72 () {			events[72].Invoke();			}
	public void event73 () {			events[73].Invoke();			}
	public void event74 () {			events[74].Invoke();			}

	public void event75 () {			events[75].Invoke();			}
	public void event76 () {			events[76].Invoke();			}
	public void event77 () {			events[77].Invoke();			}
	public void event78 () {			events[78].Invoke();			}
	public void event79 () {			events[79].Invoke();			}

	public void event80 () {			events[80].Invoke();			}
	public void event81 () {			events[81].Invoke();			}
	public void event82 () {			events[82].Invoke();			}
	public void event83 () {			events[83].Invoke();			}
	public void event84 () {			events[84].Invoke();			}

	public void event85 () {			events[85].Invoke();			}
	public void event86 () {			events[86].Invoke();			}
	public void event87 () {			events[87].Invoke();			}
	public void event88 () {			events[88].Invoke();			}
	public void event89 () {			events[89].Invoke();			}

	public void event90 () {			events[90].Invoke();			}
	public void event91 () {			events[91].Invoke();			}
	public void event92 () {			events[92].Invoke();			}
	public void event93 () {			events[93].Invoke();			}
	public void event94 () {			events[94].Invoke();			}

	public void event95 () {			events[95].Invoke();			}
	public void event96 () {			events[96].Invoke();			}
	public void event97 () {			events[97].Invoke();			}
	public void event98 () {			events[98].Invoke();			}
	/// <summary>
	/// event99 is the last method, matching the 100 slots, numbered 0 to 99, that maxEventCount
	/// allows.
	/// </summary>
	public void event99 () {			events[99].Invoke();			}

}
