using UnityEngine;

// The ko_KR gift / ranking connection page over the main menu: [0] closes and resumes the menu,
// [1] connects: the gift page loads the gift scene, the ranking page the leaderboard scene.
public class ConnectionPage : GamePage
{
	// true: gift connection, false: ranking connection.
	[HideInInspector]
	public bool isGiftConnect;

	public virtual void setGiftConnectStat() { show(true); }

	public virtual void setRankConnectStat() { show(false); }

	void show( bool gift )
	{
		isGiftConnect = gift;
		prePage = (MainMenuHandler)Object.FindObjectOfType(typeof(MainMenuHandler));
		showPage(true);
	}

	public override void OnButton( int i )
	{
		if( isGiftConnect ) prePage.goGiftReceiveScene();
		else prePage.goLeaderBoardScene();
	}
}
