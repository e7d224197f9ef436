/*
 * Keeps a shadow object flat under a target. At High effect level it is unparented and renamed
 * after the target, and then each Update copies the target's x and z with y fixed at 0.01. At
 * lower levels, with no target, or once the target is gone, Update destroys the shadow.
 */
using UnityEngine;

public class FollowShadow : MonoBehaviour {
	public Transform targetTransform ;
    private Transform thisTransform ;
    
    public virtual void  Start (){
        if(!targetTransform){
            if (Debug.isDebugBuild) Debug.LogError("FollowShadow Start() : need to attach the targetTransform");
            return;
        }
        
        if( ConstInstance.getEffectLevel() == Effect_Level.High ){
            thisTransform = transform;
            thisTransform.parent = null;
            thisTransform.name = targetTransform.name + "_shadow";
        }else{
            targetTransform = null;
        }
    }
    
    public virtual void  Update (){
        if(!targetTransform){
            Destroy(gameObject);
            return;
        }
        thisTransform.position = new Vector3( targetTransform.position.x , 0.01f  , targetTransform.position.z );
    }
    
}
