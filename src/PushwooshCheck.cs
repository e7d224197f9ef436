/*
 * Removes its game object immediately when ConstInstance.usePushwoosh is off; otherwise it does
 * nothing.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.Util;

[Serializable]
public class PushwooshCheck : MonoBehaviour
{
	public virtual void Awake()
	{
		if( !ConstInstance.usePushwoosh )
			DestroyImmediate(gameObject);
	}

	public virtual void Main() {}
}
