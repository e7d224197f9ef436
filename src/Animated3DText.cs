/// <summary>
///  make 3D text go up and fade out
/// </summary>
using UnityEngine;

public class Animated3DText : MonoBehaviour {
	
	public Color FontColor = Color.white;
	public Transform targetTransform;
	public Vector3 posShift = Vector3.zero;
	public float aniTime = 2.0f;
	public Vector3 aniOffset = new Vector3(0, 0.25f, 0);
	public bool FadeOut = true;
	private Transform thisTransform;
	private float passTime;
	private Vector3 startPosition;
	private Vector3 endPosition;
	private Material material;

	
	public virtual void Awake () {
	    // Awake tints this object's own material instance before Start runs, and Update later
	    // changes only the alpha of this same material.
	    material = this.renderer.material;
	    material.color = FontColor;
	}
	
	public virtual void Start () {
        thisTransform = this.transform ;
        // With no target the object keeps its current position, and posShift is added in both
        // cases to give the start of the rise.
        thisTransform.position = targetTransform ? targetTransform.position : thisTransform.position;
        thisTransform.position += posShift;
        startPosition = thisTransform.position;
        endPosition   = thisTransform.position + aniOffset;
	}

	public virtual void Update () {
        passTime += Time.deltaTime;

        if( passTime < aniTime ){
            thisTransform.position = Vector3.Lerp( startPosition,endPosition, passTime/aniTime );
            
            if( FadeOut ){
                Color fadeColor = material.color;
                // Alpha runs from 3 down to 0, so it stays at 1 or above for the first two thirds:
                // with aniTime 2, alpha drops below 1 only after about 1.33 seconds.
                fadeColor.a = Mathf.Lerp(3,0,passTime/aniTime);
                material.color = fadeColor;
            }
        }
        else{
            // The lerp above never reaches t = 1, so the object is removed one step short of
            // endPosition.
            GameObject.Destroy(thisTransform.gameObject) ;
        }

	}

}
