/*
 * Fades the menu buttons in from fully transparent, then removes this loading object. Awake
 * enables the buttons, sets their alpha to 0, hides this object's own texture and marks the effect
 * as running. It also sets a shared first-entry flag. While the effect runs, each Update advances
 * a timer, sets the button alpha from it, and destroys the game object once the timer passes
 * timeToHide.
 */
using UnityEngine;

[System.Serializable]
public class LoadingEffect : MonoBehaviour {
	public MainMenuHandler pMainScript;
	
	public GUITexture[] buttonObject;
	
	public float timeToHide=1;
	
	private float timeToHideCnt;
	
	public float timeToStart=5;
	public float timeToStartOffLine=3f;
	
	private float timeToStartCnt;
	
	private bool isDoEffect;
	
	private bool fadeOut=true;
		
	public void Awake () {
		DoEffect();
		
		ConstInstance.isFirstInGame=true;
	}
	
	/// <summary>
	/// Enabling the buttons also hides this object's texture. Either way, the fade timer restarts
	/// from zero.
	/// </summary>
	public void SetButtonObject(bool is_open)
	{
		for(int i=0;i<buttonObject.Length;i++)
		{			
			buttonObject[i].enabled=is_open;
		}
		
		if(is_open)
		{
			guiTexture.enabled=false;
		}
		
		timeToHideCnt=0;
	}
	
	/// <summary>
	/// The alpha arrives as an int, so only whole values such as 0 or 1 can be set.
	/// </summary>
	public void SetButtonObjectAlpha(int alphas)
	{
		for(int i=0;i<buttonObject.Length;i++)
		{
			Color buttonColor=buttonObject[i].color;
			buttonColor.a=alphas;
			buttonObject[i].color=buttonColor;
		}
	}
	
	public void FadeInButtonObject()
	{
		// With timeToHide 1 and the timer at 0.25, alpha is 0.25; Lerp clamps, so the alpha holds
		// at 1 past the end.
		float alphaColor=Mathf.Lerp(0,1,timeToHideCnt/timeToHide);
		for(int i=0;i<buttonObject.Length;i++)
		{
			Color buttonColor=buttonObject[i].color;
			buttonColor.a=alphaColor;
			buttonObject[i].color=buttonColor;
		}
	}
	
	public void DoEffect()
	{
		SetButtonObject(true);
		SetButtonObjectAlpha(0);
		
		isDoEffect=true;
		fadeOut=false;
	}
	
	public void Update () {
		if(!isDoEffect)
		{
			timeToHideCnt+=Time.deltaTime;	
			timeToStartCnt+=Time.deltaTime;
			
			//fake progress value
			float timeToProgress=timeToHideCnt/timeToHide;
			// Swaps between fading this texture out and in every timeToHide seconds. After
			// timeToStart seconds, DoEffect starts the button fade.
			if(fadeOut)
			{
				float fadeOutColor=Mathf.Lerp(1,0,timeToProgress);
				Color fadeOutTint=guiTexture.color;
				fadeOutTint.a=fadeOutColor;
				guiTexture.color=fadeOutTint;
			}
			else
			{
				float fadeInColor=Mathf.Lerp(0,1,timeToProgress);
				Color fadeInTint=guiTexture.color;
				fadeInTint.a=fadeInColor;
				guiTexture.color=fadeInTint;
			}
			
			if(timeToHideCnt>timeToHide)
			{
				timeToHideCnt=0;
				//after hide then can be call if stop the time count
				fadeOut=!fadeOut;
				
			}
			
			if(timeToStartCnt>=timeToStart)
			{
				DoEffect();
			}
		}
		else
		{
			//destroy this object
			timeToHideCnt+=Time.deltaTime;	
			
			FadeInButtonObject();
			
			if(timeToHideCnt>timeToHide)
			{
				Destroy(transform.gameObject);
			}
		}
	}
}
