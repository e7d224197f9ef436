// Stand-in for the Tapjoy plug-in: keeps a point balance, shows the offer wall (printed) until Escape, answers through the listener on a later frame.
using System;
using UnityEngine;

public static class TapjoyBinding
{
	static int points;
	static TapjoyWall wall;

	public static void init(string appId, string appKey, bool initVideo, bool showEarnedPoint) { Engine.Print("Tapjoy: init " + appId); }

	// Host hook: the player earned points on the wall.
	public static void earn(int n) { points += n; }

	public static void showOffers()
	{
		Engine.Print("Tapjoy: offer wall shown");
		TapjoyEventListener.raisePause(true);
		if(wall == null)
		{
			GameObject obj = new GameObject("TapjoyWall");
			UnityEngine.Object.DontDestroyOnLoad(obj);
			wall = obj.AddComponent<TapjoyWall>();
		}
	}

	public static void getTapPoints()
	{
		Engine.Later(() => { if(TapjoyEventListener.current) TapjoyEventListener.current.tapPointsReceived(points, "points", "Points"); });
	}

	public static void spendTapPoints(int n)
	{
		bool ok = n <= points;
		if(ok)
			points -= n;
		Engine.Later(() =>
		{
			if(!TapjoyEventListener.current) return;
			if(ok) TapjoyEventListener.current.tapPointsSpent(n);
			else TapjoyEventListener.current.spendTapPointsFailed();
		});
	}
}

// Drives the open offer wall: it closes on the frame Escape is pressed.
class TapjoyWall : MonoBehaviour
{
	void Update()
	{
		if(!Input.GetKeyDown(KeyCode.Escape))
			return;
		Engine.Print("Tapjoy: offer wall closed");
		Destroy(gameObject);
		if(TapjoyEventListener.current) TapjoyEventListener.current.viewClosedEvent();
		else TapjoyEventListener.raisePause(false);
	}
}

// The base the game's Tapjoy handler overrides; the binding answers the first enabled one.
public class TapjoyEventListener : MonoBehaviour
{
	public static TapjoyEventListener current;
	public static event Action<bool> setPauseEvent;

	internal static void raisePause(bool pause) { setPauseEvent?.Invoke(pause); }

	void OnEnable()
	{
		if(!current)
			current = this;
	}

	public virtual void tapPointsReceived(int totalPoints, string currencyId, string currencyName) { }
	public virtual void receiveTapPointsFailed() { }
	public virtual void tapPointsSpent(int totalPoints) { }
	public virtual void spendTapPointsFailed() { }
	public virtual void viewClosedEvent() { raisePause(false); }
	public virtual void tappointsEarnedEvent(int tappoints) { }
	public virtual void didReceiveAdEvent() { }
	public virtual void didFailToReceiveAdEvent(string error) { }
}
