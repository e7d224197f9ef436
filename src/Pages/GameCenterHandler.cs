using UnityEngine;

// The Game Center page over the main menu: [0] closes, [1] leaderboards, [2] achievements.
public class GameCenterHandler : GamePage
{
	public override void OnButton( int i )
	{
		if( i == 1 ) ConstInstance.myGameCenter.showLeaderboards();
		else if( i == 2 ) ConstInstance.myGameCenter.showAchievements();
	}
}
