/*
 * Shows a message dialog whose DialogMessage is created in Awake with the shared font. Each frame
 * the message checks its own buttons, and the close button hides the whole object tree. setTo and
 * setMessage cast their argument to string and pass it on, and setTo also shows the recipient on
 * dialog_to. hide and show toggle the tree and record the state that isClose reports.
 */
using UnityEngine;
using Paladin.GUI;
using Paladin.Util;
public class DialogMessageTo : MonoBehaviour {

    public Paladin.GUI.DialogMessage    dialogMessage;
	public GUITexture dialog_close; 	
	public GUITexture dialog_background; 	
    public GUIText dialog_to;
    private CustomButton backButton;
    private bool isClosed;
	
	public virtual void  Awake (){
        dialogMessage = new Paladin.GUI.DialogMessage();
        dialogMessage.Init( ConstInstance.customFont, this.transform);
		//回上一頁
		backButton = new CustomButton(dialog_close);
		dialog_to.text = string.Empty;
	}
	public virtual void  Start (){
	}
	
	
	public virtual void  Update (){
        // Because the checks are joined by &&, the click check runs only while the button reports
        // focus.
        dialogMessage.onButtonClicked_check();		
        //如果按到該按鈕
        if(Utility.onButtonFocused_check(backButton, ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED) &&
                Utility.onButtonClicked_check(backButton, ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED)){
            hide();
        }		
	}

    public virtual bool isClose()
    {
        return isClosed;
    }

    public virtual void  hide()
    {
        // Deactivating the object also stops this Update, so the dialog stays hidden until show is
        // called from elsewhere.
        gameObject.SetActiveRecursively(false);
		isClosed = true;
    }
	
    public virtual void  show()
    {
        gameObject.SetActiveRecursively(true);
		isClosed = false;
    }

    public virtual void  setTo(object text)
    {
        // A non-string argument throws an InvalidCastException here.
        dialogMessage.setTo(((string)(text)));
		dialog_to.text = (string)(text);
    }
    public virtual void  setMessage(object text)
    {
        dialogMessage.setText(((string)(text)));
    }
	
	
    public virtual Rect getMessageRect()
    {
        return dialog_background.pixelInset;
    }
	
	


}
