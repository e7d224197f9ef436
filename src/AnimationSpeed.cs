/// <summary>
/// Animation speed.
/// </summary>
using UnityEngine;

public class AnimationSpeed : MonoBehaviour {
	public Animation animationTarget;
	public float speed = 1;
	
	public virtual void Start () {
		// Only the state named after the default clip gets the new speed, and it is set once at
		// Start.
		animationTarget[ animationTarget.clip.name ].speed = speed;
	}
	
	public virtual void Update () {
	}
}
