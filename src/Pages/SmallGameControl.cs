using UnityEngine;

// The game control of the small game scenes.
public class SmallGameControl : GameControlBase
{
	// Wave counter of the play; the result page shows realWaveNumCnt - 1 as the waves passed.
	[HideInInspector]
	public int realWaveNumCnt = 0;

	// The result page runs while timeScale is 0; the game clock runs again before the next scene loads.
	public virtual void reset() { Time.timeScale = 1; }
}
