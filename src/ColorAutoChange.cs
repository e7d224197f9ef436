/// <summary>
/// Color auto change.
/// </summary> 
using UnityEngine;

public class ColorAutoChange : MonoBehaviour {
	
    public Color _currentColor = Color.gray;
    public Color _downColor = new Color(0.1f, 0.1f, 0.1f);
    public Color _upColor = new Color(0.9f, 0.9f, 0.9f);
		
	private GUITexture targetTexture ;

    public float _downBound = 0.25f ;
    public float _upBound = 0.75f ;
    public float _timeRate = 2.5f;
	
	private bool gotoUp = true ;
	private float realTime;

	public void Awake () {
		targetTexture = (GUITexture) GetComponent ("GUITexture");
		if (Debug.isDebugBuild) Debug.Log(targetTexture);
	}
	
	public virtual void Start () {
		realTime = Time.realtimeSinceStartup;
	}
	
	public virtual void Update () {
		
		// realTime becomes the unscaled seconds since the previous frame, and it is restamped at
		// the end of Update.
		realTime = Time.realtimeSinceStartup - realTime;
		
		if( gotoUp ){// gotoUp
			
			// While gotoUp is true, the colour eases toward _downColor. At 60 fps it covers about
			// 0.0167*2.5 ≈ 4% of the remaining gap each frame, so it never lands exactly on the
			// end colour.
			_currentColor = Color.Lerp(_currentColor, _downColor, realTime * _timeRate );	
						
			// The bounds lie inside the 0.1 to 0.9 range of the end colours, so the red channel
			// crosses them and the direction flips.
			if( _currentColor.r < _downBound ) {
				gotoUp = false;
			}
		}
		else{//gotoDown
			
			_currentColor = Color.Lerp(_currentColor, _upColor, realTime * _timeRate );	
			if( _currentColor.r > _upBound ) {
				gotoUp = true;
			}
		}
		
		targetTexture.guiTexture.color = _currentColor;
		
		realTime = Time.realtimeSinceStartup;
	}
}
