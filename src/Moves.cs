/*
 * Fills a row of NGUI labels with stored per-level values once, at start. Start reads the
 * PlayerPrefs keys level_1 to level_40, each defaulting to 0 when unset, packs them into an array
 * and writes them in order as label text. Nothing refreshes them afterwards.
 */
using UnityEngine;

public class Moves : MonoBehaviour {

	/// <summary>
	/// The labels are in level order, and entry i receives the value of level_(i + 1). More than 40
	/// entries would index past the array and throw.
	/// </summary>
	public UILabel[] lbl;
	// Use this for initialization
	void Start () {

		// For example, if level_3 holds 12, the third label, lbl[2], shows 12.
		var l1 = PlayerPrefs.GetInt("level_1",0);
		var l2 = PlayerPrefs.GetInt("level_2",0);
		var l3 = PlayerPrefs.GetInt("level_3",0);
		var l4 = PlayerPrefs.GetInt("level_4",0);
		var l5 = PlayerPrefs.GetInt("level_5",0);
		var l6 = PlayerPrefs.GetInt("level_6",0);
		var l7 = PlayerPrefs.GetInt("level_7",0);
		var l8 = PlayerPrefs.GetInt("level_8",0);
		var l9 = PlayerPrefs.GetInt("level_9",0);
		var l10 = PlayerPrefs.GetInt("level_10",0);
		var l11 = PlayerPrefs.GetInt("level_11",0);
		var l12 = PlayerPrefs.GetInt("level_12",0);
		var l13 = PlayerPrefs.GetInt("level_13",0);
		var l14 = PlayerPrefs.GetInt("level_14",0);
		var l15 = PlayerPrefs.GetInt("level_15",0);
		var l16 = PlayerPrefs.GetInt("level_16",0);
		var l17 = PlayerPrefs.GetInt("level_17",0);
		var l18 = PlayerPrefs.GetInt("level_18",0);
		var l19 = PlayerPrefs.GetInt("level_19",0);
		var l20 = PlayerPrefs.GetInt("level_20",0);
		var l21 = PlayerPrefs.GetInt("level_21",0);
		var l22 = PlayerPrefs.GetInt("level_22",0);
		var l23 = PlayerPrefs.GetInt("level_23",0);
		var l24 = PlayerPrefs.GetInt("level_24",0);
		var l25 = PlayerPrefs.GetInt("level_25",0);
		var l26 = PlayerPrefs.GetInt("level_26",0);
		var l27 = PlayerPrefs.GetInt("level_27",0);
		var l28 = PlayerPrefs.GetInt("level_28",0);
		var l29 = PlayerPrefs.GetInt("level_29",0);
		var l30 = PlayerPrefs.GetInt("level_30",0);
		var l31 = PlayerPrefs.GetInt("level_31",0);
		var l32 = PlayerPrefs.GetInt("level_32",0);
		var l33 = PlayerPrefs.GetInt("level_33",0);
		var l34 = PlayerPrefs.GetInt("level_34",0);
		var l35 = PlayerPrefs.GetInt("level_35",0);
		var l36 = PlayerPrefs.GetInt("level_36",0);
		var l37 = PlayerPrefs.GetInt("level_37",0);
		var l38 = PlayerPrefs.GetInt("level_38",0);
		var l39 = PlayerPrefs.GetInt("level_39",0);
		var l40 = PlayerPrefs.GetInt("level_40",0);

		// Label i shows the best move count of level i + 1, 0 where none is stored.
		int[] best = { l1, l2, l3, l4, l5, l6, l7, l8, l9, l10, l11, l12, l13, l14, l15, l16, l17, l18, l19, l20,
			l21, l22, l23, l24, l25, l26, l27, l28, l29, l30, l31, l32, l33, l34, l35, l36, l37, l38, l39, l40 };
		// The loop is bounded by lbl's length, so with fewer than 40 labels the later levels are
		// simply not shown.
		for (int i = 0; i < this.lbl.Length; i++)
			this.lbl[i].text = string.Empty + best[i];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
