using UnityEngine;

[System.Serializable]
public class IAPTestGUI : MonoBehaviour {
	public void Awake () {
		// Removes only this component and leaves its GameObject in place.
		Destroy(this);//not need here,  this is a test script for GUI
	}
}
