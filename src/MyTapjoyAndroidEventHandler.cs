/*
 * Destroys its own game object on Awake, removing this listener from the scene.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.Util;

[Serializable]
public class MyTapjoyAndroidEventHandler : TapjoyAndroidEventListener
{
	public void Awake()
	{
		Destroy(gameObject);
	}
}
