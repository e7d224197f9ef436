using UnityEngine;

// The level select page, with the members the purchase pop-up (IAPHandler) calls.
public class GameLevelSelect : MonoBehaviour
{
	[HideInInspector]
	public bool isPause = false;

	// Sounds of the AudioDynamicObject beside this page, if any.
	public virtual void PlaySound( int idx )
	{
		AudioDynamicObject audio = GetComponent(typeof(AudioDynamicObject)) as AudioDynamicObject;
		if( audio != null ) audio.PlaySound(idx);
	}

	public virtual void setPause( bool pause ) { isPause = pause; }

	// Stages are checked with ConstInstance.VersionLevelCheck when chosen, so nothing to refresh.
	public virtual void setPurchaseWork() {}
}
