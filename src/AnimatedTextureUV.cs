/// <summary>
///  Animates the texture UV.
/// </summary>
using UnityEngine;
public class AnimatedTextureUV : MonoBehaviour {
    
    public int uvAnimationTileX = 4; //Here you can place the number of columns of your sheet.
    public int uvAnimationTileY = 2; //Here you can place the number of rows of your sheet.
    public bool playOnce = true;
    /// <summary>
    /// In play-once mode this value is the total play time in seconds (see the frame formula
    /// below). In loop mode it is the frame rate.
    /// </summary>
    public float framesPerSecond = 2.0f;
    private int index = -1;
    
    private float playOnceTime = 0;
    public float realTime;
    /// <summary>
    /// Sets the elapsed time and restamps realTime, so the next Update counts only the time after
    /// this call.
    /// </summary>
    public void SetPlayOnceTime(float time){
        playOnceTime= time;
        realTime = Time.realtimeSinceStartup;
    }
    
    public virtual void Start(){
        if( playOnce)
            animateOnce ( framesPerSecond);
        else
            animateLoop ( framesPerSecond);
    }
    public void animateOnce( float playTime){
        framesPerSecond = playTime;
        index = -1;
        playOnceTime = 0;
        playOnce=true;
        realTime = Time.realtimeSinceStartup;
        Update();
    }
    
    public void animateLoop( float playTime){
        framesPerSecond = playTime;
        index = -1;
        playOnce=false;
        Update();
    }
    
    
    public virtual void Update () 
    {
        int tmp_index = 0;
        if( playOnce){
            // realTime holds the previous stamp, so this gives the real seconds since the last
            // update times timeScale; a timeScale of 0 freezes the sheet.
            realTime = (Time.realtimeSinceStartup - realTime)*Time.timeScale;
            
            playOnceTime+= realTime;
            realTime = Time.realtimeSinceStartup;
            // Once the elapsed time passes the duration, the object is deactivated instead of
            // wrapping.
            if( playOnceTime > framesPerSecond){
                gameObject.active = false;
                return;
            }
            // For example, with a 4x2 sheet, a duration of 2 and 0.5 seconds elapsed, the frame is
            // 0.5*8/2 = 2.
            tmp_index = (int)((playOnceTime*(uvAnimationTileX * uvAnimationTileY))/ framesPerSecond);
            
        }
        else{
            tmp_index = (int)(Time.time * framesPerSecond);
        }
        // Index -1, set by animateOnce and animateLoop, forces the first texture write. Unchanged
        // frames skip the material calls.
        if( tmp_index != index )
            index = tmp_index;
        else
            return;
        index %= uvAnimationTileX * uvAnimationTileY;
        Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);

        //split into horizontal and vertical index
        int uIndex = index % uvAnimationTileX;
        int vIndex = index / uvAnimationTileX;

        //build offset
        //v coordinate is upside down
        Vector2 offset = new Vector2 (uIndex * size.x, 1.0f - size.y - vIndex * size.y);
        renderer.material.SetTextureOffset ("_MainTex", offset);
        renderer.material.SetTextureScale  ("_MainTex", size);
    }
}
