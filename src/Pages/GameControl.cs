using UnityEngine;

// The game control of the main game scenes.
public class GameControl : GameControlBase
{
	// The result page runs while timeScale is 0; the game clock runs again before the next scene loads.
	public virtual void reset() { Time.timeScale = 1; }
}
