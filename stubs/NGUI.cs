// Stand-in for NGUI: a label, and a toggle that calls its onChange delegates.
using System.Collections.Generic;

/// <summary>
/// Imitates NGUI's label and toggle; changing the toggle's value runs its onChange callbacks.
/// </summary>
public class UILabel { public string text; }

public class UIToggle : UnityEngine.Component
{
	public List<EventDelegate> onChange = new ();
	bool on;

	public bool value
	{
		get => on;
		set { if (on != value) { on = value; foreach (var d in onChange.ToArray ()) d.callback (); } }
	}
}

public class EventDelegate
{
	public delegate void Callback ();
	internal Callback callback;

	public static void Add (List<EventDelegate> list, Callback callback) => list.Add (new () { callback = callback });
	public static void Remove (List<EventDelegate> list, Callback callback) => list.RemoveAll (d => d.callback == callback);
}
