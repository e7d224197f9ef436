using System;
using System.Collections.Generic;
using UnityEngine;
using Paladin.Util;

// The pad's focus grid: objects keyed by (kind, index) with enabled flags, one of them focused.
// The focused object's GUITexture shows COLOR_FOCUSED while the highlight is on, and gets
// OriginalColor back when the highlight goes off or the focus moves on.
public class XperiaPlayUI : MonoBehaviour {
	private class Entry { public GameObject obj; public bool enabled; }

	public int Kind, Index;		// the focus; callers may set them before SetShowEffectObject
	public Color OriginalColor = ConstParameter.COLOR_NORMAL;

	private Dictionary<(int, int), Entry> grid = new Dictionary<(int, int), Entry>();
	private GameObject focused;	// the highlighted object, kept apart from Kind/Index
	private bool shown;
	private int maxKind, maxIndex;

	public void Init() { Release(); }

	public void Add(GameObject obj, int kind, int index, bool enabled = true) {
		grid[(kind, index)] = new Entry { obj = obj, enabled = enabled };
	}

	public void SetObjectMaxKind() {
		maxKind = 0;
		foreach (var key in grid.Keys) maxKind = Math.Max(maxKind, key.Item1);
	}

	// The highest index of kind, the end NextIndexShowEffectObject stops at.
	public void SetObjectMaxIndex(int kind) {
		maxIndex = 0;
		foreach (var key in grid.Keys) if (key.Item1 == kind) maxIndex = Math.Max(maxIndex, key.Item2);
	}

	public bool CheckObjectEnable(int kind, int index) {
		Entry e;
		return grid.TryGetValue((kind, index), out e) && e.enabled;
	}

	// An entry not added yet is made without an object (a slot the pad can reach, nothing to colour).
	public void ChangeObjectEnable(int kind, int index, bool enabled) {
		Entry e;
		if (!grid.TryGetValue((kind, index), out e)) grid[(kind, index)] = e = new Entry();
		e.enabled = enabled;
	}

	// Moves the focus: the previous object gets OriginalColor back, the new one's colour is kept
	// as OriginalColor and it is highlighted.
	public void SetShowEffectObject(int kind, int index) {
		GUITexture t = Tex(focused);
		if (t != null && shown) t.color = OriginalColor;
		Kind = kind;
		Index = index;
		Entry e;
		focused = grid.TryGetValue((kind, index), out e) ? e.obj : null;
		t = Tex(focused);
		if (t != null) {
			OriginalColor = t.color;
			t.color = ConstParameter.COLOR_FOCUSED;
		}
		shown = true;
	}

	// Called every frame: show is whether the pad is in use.
	public void ShowEffect(bool show) {
		GUITexture t = Tex(focused);
		if (t == null) return;
		if (show) t.color = ConstParameter.COLOR_FOCUSED;
		else if (shown) t.color = OriginalColor;
		shown = show;
	}

	// The next enabled index of this kind; at an end the focus stays.
	public void NextIndexShowEffectObject(bool forward) {
		int step = forward ? 1 : -1;
		for (int i = Index + step; i >= 0 && i <= maxIndex; i += step)
			if (CheckObjectEnable(Kind, i)) { SetShowEffectObject(Kind, i); return; }
	}

	// The next kind with an enabled entry, at the same index or the nearest one; at an end the focus stays.
	public void NextKindShowEffectObject(bool forward) {
		int step = forward ? 1 : -1;
		for (int k = Kind + step; k >= 0 && k <= maxKind; k += step) {
			int best = -1;
			foreach (var p in grid)
				if (p.Key.Item1 == k && p.Value.enabled && (best < 0 || Math.Abs(p.Key.Item2 - Index) < Math.Abs(best - Index)))
					best = p.Key.Item2;
			if (best >= 0) { SetShowEffectObject(k, best); SetObjectMaxIndex(k); return; }
		}
	}

	// Drops the grid and the highlight.
	public void Release() {
		ShowEffect(false);
		grid.Clear();
		focused = null;
		shown = false;
		Kind = Index = maxKind = maxIndex = 0;
	}

	private static GUITexture Tex(GameObject obj) { return obj != null ? obj.guiTexture : null; }
}
