/*
 * On Start, this opens an analytics session and logs the device model and OS when analytics is
 * enabled. A shared flag keeps the session from being opened twice. It then adds the main menu
 * button scene on top of the current one. After the delay set in the constructor, half a second by
 * default, it starts music track 0 if a music object is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LoadMainButtonScene : MonoBehaviour {
	public MusicObject musicScript;
	
	public float timeToPlayMusic;
	
	public LoadMainButtonScene()
	{
		timeToPlayMusic = 0.5f;
	}
	
	public void Awake() {
	}
	
	public void Start () {
		//start analytics session once
		if(ConstInstance.useFlurry && !ConstInstance.isFlurryInit)
		{
			// The flag is set first, so any later Start skips this block.
			ConstInstance.isFlurryInit = true;
			Dictionary<string, string> buildInfo = new Dictionary<string, string>();
			buildInfo.Add("Device", SystemInfo.deviceModel + "_" + SystemInfo.operatingSystem);
			FlurryBinding.startSession("YOUR_FLURRY_API_KEY");
			FlurryBinding.logEventWithParameters("BuildInfo", buildInfo, false);
			FlurryBinding.setSessionReportsOnCloseEnabled(true);
			FlurryBinding.setSessionReportsOnPauseEnabled(true);
		}
		
		//load game
		Application.LoadLevelAdditive(LevelLoadFade.GetSceneVersion("MainMenuButton"));
	}
	
	//Update is called once per frame
	public void Update () {
		//play music
		if(timeToPlayMusic>0)
		{
			timeToPlayMusic-=Time.deltaTime;
			// This runs once: after the count reaches zero, the outer check stops further updates.
			if(timeToPlayMusic<=0)
			{
				if(musicScript!=null)
				{
					musicScript.PlayMusic(0);
				}
			}
		}
	}
}
