/// <summary>
/// Dynamic adjust gui texture.
/// </summary>
using UnityEngine;
using Paladin.Util;

public class DynamicAdjustGUITexture : MonoBehaviour {
	public Rect[] textureRect;
	
	private int ID_960_640		= 0;
	private int ID_1024_768		= 1;	
	
	
	public virtual void Awake () 
	{
        // An empty array leaves the inset untouched.
        if (textureRect.Length == 0) return;

		// Native heights of 768 or more use entry 1 when there is one; otherwise entry 0.
		if ( ScreenParameter.getNativeScreenHeight() >= 768 && textureRect.Length > ID_1024_768 )
			this.gameObject.guiTexture.pixelInset = textureRect[ID_1024_768];
		else	//if is low res, use custom size
			this.gameObject.guiTexture.pixelInset = textureRect[ID_960_640];			
		if (Debug.isDebugBuild) Debug.Log(" title_bg nativeScreenHeight=" + ScreenParameter.getNativeScreenHeight());

	}
}
