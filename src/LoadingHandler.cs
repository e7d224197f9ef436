/*
 * Shows a loading tip. For US English, it wraps the tip text to chars_per_Line characters, 36 by
 * default, and shows it in a text element. Otherwise it shows a tip image and hides the text.
 */
using UnityEngine;

[System.Serializable]
public class LoadingHandler : MonoBehaviour {
	public GUITexture gui_loading;
	public GUITexture gui_loading2;
	public GUIText gui_tip;
	public GUITexture gui_tip2;
	public int chars_per_Line;
	
	private bool isCropOffset_Fix;
	
	public LoadingHandler()
	{
		chars_per_Line=36;
	}
	
	public void Awake () {
		
	}
	
	public void Start () {
		// The flag limits this step to once per component.
		if(!isCropOffset_Fix)
		{
			isCropOffset_Fix=true;
			
			AdjustGUIOnScreenScript adjustGUIScript=gui_loading.GetComponent(typeof(AdjustGUIOnScreenScript)) as AdjustGUIOnScreenScript;
		}
	}
	
	public void setTip () {
		//use localization
		if(ConstInstance.buildLocal==Local.en_US)
		{
			gui_tip.enabled=true;
			gui_tip2.enabled=false;
			gui_tip.text=Paladin.Util.Utility.lineWrap(ConstInstance.getLoadingTip(),chars_per_Line,true);
		}
		else
		{
			gui_tip.enabled=false;
			gui_tip2.enabled=true;
			gui_tip2.texture=ConstInstance.getLoadingTipTexture();
		}		
	}
}
