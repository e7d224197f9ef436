// Stand-in for the iTools plug-in: shows an alert (printed) and answers its OK when the host says so.
using System;
using UnityEngine;

public static class iToolsBinding
{
	static int openTag = -1;   // tag of the open alert, -1 none

	public static void createUIAlerView(int local, int tag, bool withCancel)
	{
		openTag = tag;
		Engine.Print("iTools: alert " + tag + " (local " + local + ")" + (withCancel ? " [Cancel]" : "") + " [OK]");
	}

	// Host: answers the open alert's OK.
	public static void answerOK()
	{
		if(openTag < 0)
			return;
		int tag = openTag;
		openTag = -1;
		Engine.Print("iTools: alert " + tag + " OK");
		iToolsEventListener.raiseOK(tag.ToString());
	}
}

public static class iToolsEventListener
{
	public static event Action<string> UIAlerViewOKEvent;

	internal static void raiseOK(string tag) { UIAlerViewOKEvent?.Invoke(tag); }
}
