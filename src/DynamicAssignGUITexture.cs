/// <summary>
/// Dynamic assign GU ITexture.. set texture dynamic to different size
/// </summary>
using UnityEngine;
using Paladin.Util;

public class DynamicAssignGUITexture : MonoBehaviour {
	
	public Texture2D[] guiTextures;
	
	/// <summary>
	/// android, IOS, android_tablet, ios_ipad
	/// </summary>
	private int ID_ANDROID			= 0;
	private int ID_IOS				= 1;
	private int ID_ANDROID_TABLET	= 2;
	private int ID_IOS_IPAD			= 3;
	public Texture2D[] guiTexturesOther;
	
	
	public virtual void Awake () 
	{
	}
	
	public virtual void Start () 
	{
        // An empty array leaves the current texture unchanged.
        if (guiTextures.Length == 0) return;

        // With four or more entries, a native height of 768 or more selects entry 3 and anything
        // lower selects entry 1. Two or three entries always give entry 1, and a single entry
        // gives entry 0.
        if (guiTextures.Length >= 4){

            if ( ScreenParameter.getNativeScreenHeight() >= 768 )
                this.gameObject.guiTexture.texture = guiTextures[ID_IOS_IPAD];
            else
                this.gameObject.guiTexture.texture = guiTextures[ID_IOS];
		
        }else if(guiTextures.Length >= 2){

            this.gameObject.guiTexture.texture = guiTextures[ID_IOS];

        }else{

            this.gameObject.guiTexture.texture = guiTextures[ID_ANDROID];
			
		}			

    }


    public virtual void  SetOtherTexture()
    {	
        // The other texture is applied only when the array has a second entry and that entry is
        // not null. Otherwise the current texture stays.
        if (guiTexturesOther.Length <= ID_IOS) return;

        if (guiTexturesOther[ID_IOS] != null) this.gameObject.guiTexture.texture = guiTexturesOther[ID_IOS];
    }

}
