/*
 * Keeps this object only in the scene layout it belongs to, judged by the scene version string.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.GUI;
using Paladin.Util;
[Serializable]
public class PlatformSetActive : MonoBehaviour
{
	public bool isTablet = false;

	public virtual void Awake()
	{
		ScreenParameter.updateNativeScreen();

		string scene_version = LevelLoadFade.GetSceneVersion("");
		Debug.Log(" * getSceneVersion : "+scene_version);

		// A "_p" version keeps objects with isTablet set and deactivates the rest; any other
		// version does the opposite.
		if( scene_version == "_p" ) {
			if(!isTablet)
				gameObject.SetActiveRecursively(false);
		} else {
			if(isTablet)
				gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void Main(){}
}
