/*
 * Shows the survey notice background and text when ConstInstance.isForSurvey is set, filling the
 * text from ConstInstance.forSurveyText.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.Util;

[Serializable]
public class SurveyInfo : MonoBehaviour
{
	public GUITexture surveyInfo_BG;
	public GUIText surveyInfo_Text;
	// Use this for initialization
	public virtual void Start () {
		// When the flag is off, both elements keep their current enabled state, and null
		// references are skipped.
		if( ConstInstance.isForSurvey ) {
			if( surveyInfo_BG != null ) surveyInfo_BG.enabled = true;
			if( surveyInfo_Text != null ) {
				surveyInfo_Text.enabled = true;
				surveyInfo_Text.text = ConstInstance.forSurveyText;
			}
		}
	}
	
	public virtual void Main () {}
}
