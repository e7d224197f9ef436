/*
 * Keeps the first instance alive across scene loads and destroys any later copy's game object.
 */
using UnityEngine;

[System.Serializable]
public class KeepGameObject : MonoBehaviour {
	[System.NonSerialized]
	public static KeepGameObject instance;
	
	public void Awake () {
		//keep this object
		if(instance) 
		{
			Destroy (gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
	}
}
