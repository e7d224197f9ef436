/*
 * Shows a popup for a pushed message and keeps a small store of recent message strings.
 * getGCMMessageEvent splits the incoming text on "##" and puts its parts into the title, body and
 * value texts. It then enables the popup. Update polls the three buttons each frame, and any
 * button hides the popup again. OPEN first opens the value as a URL when the type field says so.
 * setMessage and getMessage share a ring of 20 slots and hand messages back newest first.
 */
using System;
using UnityEngine;
using Paladin;
using Paladin.GUI;
using Paladin.Util;
[Serializable]
public class MessageHandler : MonoBehaviour
{
	/// <summary>
	/// Slot order matters: index 0 is OK, 1 is OPEN and 2 is CANCEL, matching the MENU_ID values
	/// that Update compares against.
	/// </summary>
	public GUITexture[] menuItems = new GUITexture[3];
	public GUITexture gui_bg;
	public GUIText gui_title;
	public GUIText gui_body;
	public GUIText gui_value;

	private CustomButton[] menuButtons;
	private int MENU_ID_OK = 0;
	private int MENU_ID_OPEN = 1;
	private int MENU_ID_CANCEL = 2;
	
	//const value
	[System.NonSerialized]
	private static int Message_System = 0;

	[System.NonSerialized]
	private static int Message_GCM_ITEM = 1;

	[System.NonSerialized]
	private static int Message_GCM_URL = 2;

	[System.NonSerialized]
	private static int MaxMessageCount = 20;

	//value
	private bool hasNewMessage = false;
	private string[] MessageQueue = new string[MaxMessageCount];
	private int MessageCount = 0;
	private int MessageIndex = 0;


	private GCMFacade gcmFacade;

	[System.NonSerialized]
	private static MessageHandler instance;
		
	[System.NonSerialized]
	public static int msgNone = -1;

	[System.NonSerialized]
	public static int msgTitle = 1;

	[System.NonSerialized]
	public static int msgBody = 2;

	[System.NonSerialized]
	public static int msgValue = 3;

	/// <summary>
	/// Static, so the type of the last parsed message is shared by every MessageHandler; TryParse
	/// sets it to 0 when the first field is not a number.
	/// </summary>
	[System.NonSerialized]
	public static int msgType;
	
	public virtual void Awake() {
		instance = this;

		menuButtons = new CustomButton[ menuItems.Length ];
		for( int i = 0; i < menuButtons.Length; i ++ ) menuButtons[i] = new CustomButton(menuItems[i]);
	
		// Awake must run before any showUI call, because showUI loops over the button wrappers
		// built just above.
		showUI(false);
	}

	public virtual void Start()
	{
	}



	public virtual void OnEnable() {
	}

	public virtual void OnDisable() {
	}



	public virtual void getGCMMessageEvent( string message)
	{
		setGCMText(message);
		showUI(true);
	}

	public virtual void Update()
	{
		for( int btn_id = 0; btn_id < menuButtons.Length; btn_id ++ ) {
			if( Utility.onButtonFocused_check(menuButtons[btn_id],
				ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED)) {
				if( Utility.onButtonClicked_check(menuButtons[btn_id],
					ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED)) {

					if( btn_id == MENU_ID_OK )
						OnButtonOK();
					else if( btn_id == MENU_ID_OPEN )
						OnButtonOPEN();
					else if( btn_id == MENU_ID_CANCEL )
						OnButtonCANCEL();
				}
			}
		}

	}


	public virtual void OnButtonOK()
	{
		showUI(false);
	}

	public virtual void OnButtonOPEN()
	{
		if( msgType == Message_GCM_URL ) Application.OpenURL(gui_value.text);
		OnButtonOK();
	}

	public virtual void OnButtonCANCEL()
	{
		showUI(false);
	}

	public virtual void showUI( bool show)
	{
		for( int i = 0; i < menuButtons.Length; i ++ )
			menuItems[i].enabled = show;

		gui_bg.enabled = show;
		gui_title.enabled = show;
		gui_body.enabled = show;
		gui_value.enabled = show;
	}


	public virtual void setMessage( string message)
	{
		// When all 20 slots are used, the write replaces the oldest one: after 21 calls the index
		// has wrapped to 1 and slot 0 holds the 21st message.
		MessageQueue[MessageIndex] = message;
		MessageIndex ++;

		MessageIndex = MessageIndex % MaxMessageCount;

		if( MessageCount < MaxMessageCount ) MessageCount ++;
		hasNewMessage = true;
	}

	public virtual string getMessage()
	{
		string message = null;

		if( hasNewMessage && MessageCount > 0)
		{
			MessageIndex --;

			// Adding MaxMessageCount before the modulo keeps the index non-negative: stepping back
			// from 0 gives (-1 + 20) % 20 = 19, the newest slot after a wrap.
			MessageIndex = (MessageIndex + MaxMessageCount) % MaxMessageCount;

			message = MessageQueue[MessageIndex];
			MessageQueue[MessageIndex] = null;

			MessageCount --;

			if( MessageCount == 0 ) hasNewMessage = false;
		}

		return message;
	}

	public virtual string[] parseGCMMessage(string message)
	{
		return message.Split(new string[] { "##" }, System.StringSplitOptions.None);
	}

	public virtual void setGCMText( string message)
	{
		string[] parsed_message = parseGCMMessage(message);
		int.TryParse(parsed_message[0], out msgType);

		// Needs at least four "##" parts, for example "2##Title##Body##Value", where type 2 makes
		// OPEN treat the value as a URL.
		gui_title.text = parsed_message[msgTitle];
		gui_body.text = parsed_message[msgBody];
		gui_value.text = parsed_message[msgValue];

	}

	public virtual void Main() {}
}
