// Stand-in for the Flurry analytics plug-in: prints each call.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryBinding
{
	/// <summary>
	/// Ignores the key; Flurry itself starts a session with it.
	/// </summary>
	public static void startSession(string apiKey) { Engine.Print("Flurry: session started"); }

	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Engine.Print("Flurry: event " + eventName + " " + string.Join(", ", parameters));
	}

	public static void setSessionReportsOnCloseEnabled(bool enabled) { Engine.Print("Flurry: session reports on close " + enabled); }

	public static void setSessionReportsOnPauseEnabled(bool enabled) { Engine.Print("Flurry: session reports on pause " + enabled); }
}
