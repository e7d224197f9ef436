using UnityEngine;

// The link page over the main menu: [0] closes, [1..4] open ConstInstance.webURL[0..3]
// (page, social link, support mail, store review).
public class GameWebHandler : GamePage
{
	public override void OnButton( int i ) { Application.OpenURL(ConstInstance.webURL[i - 1]); }
}
