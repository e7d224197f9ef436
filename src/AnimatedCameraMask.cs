using UnityEngine;

/// <summary>
/// All state is static so animate and SetBlackMask work without a reference, which means only one
/// instance per scene takes effect and the last Awake wins.
/// </summary>
public class AnimatedCameraMask : MonoBehaviour {

	public Transform customMask ;
	public bool isHorizontal = true ;
	static public Renderer maskRenderer;
	static private Transform thisTransform;
	static private bool isAnimate ;
	
	static public float aniVibraTime = 0.1f ;
	static public float aniMaskTime =  0.5f ;
	static public float aniOffset = 0.1f ;
	static private float passTime ;
	static private Vector3 oriPosition;
	static private Vector3 endPosition;
		
	// -----　黑幕 --------------
	//增加一個遮罩，用來顯示前往下一個場景時的黑幕
	public Transform customBlackMask;
	//設定一個專門放這個遮罩的Renderer 的地方
	static public Renderer maskBlackRenderer;
	

	public virtual void Awake () {
		thisTransform = transform ;
		//查詢位置
		oriPosition = thisTransform.position;
		//有自訂的遮罩撥放畫面
		if( customMask ) {
			// The x scale is stretched by the screen aspect. A y scale of 1 on 960x640 gives an x
			// scale of 1.5.
			float scale = (isHorizontal ? customMask.localScale.y : customMask.localScale.z) * Screen.width/Screen.height ;
			Vector3 scaleVector = customMask.localScale;
    		scaleVector.x = scale ;
			customMask.localScale = scaleVector ;
			//設定為自訂的遮罩
			maskRenderer = customMask.renderer ;
			// The mask stays hidden until animate is called.
			maskRenderer.enabled = false;
		}
		
		// animate black mask
		if (customBlackMask) {//set black mask renderer var
			float scale = (isHorizontal ? customBlackMask.localScale.y : customBlackMask.localScale.z) * Screen.width/Screen.height ;
			//get size of black mask
			Vector3 scaleVector = customBlackMask.localScale;
			//set x scale 
    		scaleVector.x = scale ;
			//將新的修改寫入。
			customBlackMask.localScale = scaleVector ;
			maskBlackRenderer = customBlackMask.renderer ;
			maskBlackRenderer.enabled = false;
		}
	}

    /// <summary> ////決定要不要開啟黑幕
	/// Sets the black mask.
	/// </summary>
	/// <param name='open'>
	/// Open.
	/// </param>
	/// <param name='alpha'>
	/// Alpha.
	/// </param>
	static public void SetBlackMask( bool open, float alpha ){
		//如果不是空的type
		if( maskBlackRenderer != null ){
			//另外控制這個renderer 開啟或關閉
			maskBlackRenderer.enabled = open;
			//如果alpha不是傳入-1的話
			if( alpha != -1 ){
				//就更改設定裏面的Alpha值
				Color maskColor = maskBlackRenderer.renderer.material.color;
				maskColor.a = alpha;
				maskBlackRenderer.renderer.material.color = maskColor;
			}
		}
	}
	
	static public void SetBlackMask(bool open){
		SetBlackMask(open,-1);
	}


	/// <summary>
	/// Animates the camera mask, using default time value
	/// </summary>
	static public void animate(){
		animate(aniVibraTime, aniMaskTime);	
	}
	
	/// <summary>
	/// Animates the camera mask.
	/// </summary>
	/// <param name='_aniVibraTime'>
	/// The time in seconds to vibrate the screen
	/// </param>
	/// <param name='_aniMaskTime'>
	/// The time is second when the animation finish
	/// </param>
	static public void animate( float _aniVibraTime, float _aniMaskTime ){
		// These durations are stored, so later calls to animate() with no arguments reuse them.
		aniVibraTime = _aniVibraTime;
		aniMaskTime = _aniMaskTime;
		passTime = 0;
		if( maskRenderer ) maskRenderer.enabled = true;
		// The shake starts from a random point within aniOffset of the rest position and eases
		// back to it.
		endPosition = oriPosition + (Vector3)Random.insideUnitCircle * aniOffset;
		isAnimate = true;	
	}

	
    public virtual void Update(){

		if( isAnimate ){
	        passTime += Time.deltaTime;
	        // The effect runs until the longer of the shake time and the mask time has passed.
	        if( passTime < aniVibraTime  || passTime < aniMaskTime ){
	            if( passTime < aniVibraTime )
				    thisTransform.position = Vector3.Lerp( endPosition, oriPosition, passTime/aniVibraTime );
				
				// The mask hides once its own time ends, even while the shake is still running.
				if( passTime > aniMaskTime && maskRenderer )
					maskRenderer.enabled = false;
	        }
	        else{
	        	isAnimate = false;
				if( maskRenderer ) maskRenderer.enabled = false;
				// Snap back exactly to the rest position so no offset is left over.
				thisTransform.position = oriPosition;
	        }
		}
		
    }
}
