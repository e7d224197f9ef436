/*
 * Each Update moves this object onto the target's position. If targetRotation is set it copies the
 * target's full rotation; otherwise faceForward copies only its forward direction.
 */
using UnityEngine;

public class FollowTransform : MonoBehaviour {
	public Transform targetTransform ;
    public bool faceForward;
    public bool targetRotation ;
    private Transform thisTransform ;
    
    public virtual void  Start (){
        thisTransform = transform;
    }
    
    public virtual void  Update (){
        // Start must have cached thisTransform, and targetTransform must be assigned before this
        // runs.
        thisTransform.position = targetTransform.position;
        
        if( targetRotation) 
            thisTransform.rotation = targetTransform.rotation;
        else if( faceForward ) //是否遵照後方面的朝向
            thisTransform.forward = targetTransform.forward;
    }
    
}
