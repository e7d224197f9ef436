/*
 * Drives the main menu by wrapping the menuItems textures as buttons indexed by the MENU_ID
 * values, sending touch clicks and xplayUI arrow and X-button input to the OnButton handlers, and
 * keeping the ad banner in step with a pause flag. Awake builds the link table and looks up the
 * page handlers. Start arranges the layout, sets up game-center and store state, shows the banner
 * and builds the xplayUI focus grid. Handlers that open overlay pages call setPause(true), which
 * stops Update and hides the banner; a later setPause(false) shows the banner again and restores
 * the focus slot saved by SaveUIKindIndex.
 */
using UnityEngine;
using Paladin.GUI;
using Paladin.Util;

[System.Serializable]
public class MainMenuHandler : MonoBehaviour {
	/// <summary>
	/// Awake wraps each entry in a CustomButton at the same index, so the order of this array
	/// decides which handler a click reaches.
	/// </summary>
	public GUITexture[] menuItems = new GUITexture[12];
	private CustomButton[] menuButtons;
		
	/// <summary>
	/// These ids index menuItems and menuButtons and are the values stored in xplayIdList. They are
	/// instance fields, and the constructor can read them because field initializers run before its
	/// body.
	/// </summary>
	private int MENU_ID_GAMESTART = 0;
	private int MENU_ID_GAMEOPTION = 1;
	private int MENU_ID_GAMEHELP = 2;
	private int MENU_ID_GREE = 3;
	private int MENU_ID_GAMECENTER = 4;
	private int MENU_ID_GAMEEXIT = 5;
	private int MENU_ID_GAMEWEB = 6;
	private int MENU_ID_REMOVEADS = 7;
	private int MENU_ID_MORECASH = 8;
	private int MENU_ID_MOREGAME = 9;
	private int MENU_ID_RESTORE = 10;
	private int MENU_ID_RESET = 11;
	
	public GameObject gameOptionObject;
	private GameOptionHandler gameOptionHandler;
	
	public GameObject gameWebObject;
	private GameWebHandler gameWebHandler;

	/// <summary>
	/// While true, Update returns at once, so neither touch nor xplayUI input is handled.
	/// </summary>
	private bool isPause = false;
	/// <summary>
	/// Gate for showAD. It stays false until Start, so any showAD call made earlier does nothing.
	/// </summary>
	private bool isShowAd = false;
	
	public GameObject gameCenterPageObject;

	public CheckGoogleLVL checkGoogleLVL;
	private float licenseCheckingPassTime = 0.0f;
	public GUITexture licenseInfo_BG;
	public GUIText licenseInfo_Text;
	private float licenseCheckingDisplayTime = 10;
	private bool isLicensed = false;
	private bool waitRestore = false;
	private int restoreStatus = 0;
	
	public GUITexture loadingTexture;

	private int frameCount = 0;
	public GUITexture giftNewState;

	public ConnectionPage connectionPageScript;

	public GameObject exitConfirmPage;
	public GUITexture gui_exitConfirm_OK;
	public GUITexture gui_exitConfirm_Cancel;

	private CustomButton button_exitConfirm_OK;
	private CustomButton button_exitConfirm_Cancel;
	private bool isExitConfirm;

	private GameCenterHandler gameCenterHandler;
	
	private MyGameCenterManager myGameCenter;
	
	private MyStoreKitEventHandler myStoreKit;
	/// <summary>
	/// Last ad visibility requested through setPause. Update calls showAD(true) on every unpaused
	/// frame while this is false, because showAD never sets it back.
	/// </summary>
	private bool showAdState = true;
	
	void Awake(){		
		ConstInstance.webURL = new string [] {
			"http://m.facebook.com/FPSGunStrike?refsrc=http%3A%2F%2Fzh-tw.facebook.com%2FFPSGunStrike&_rdr",
			(ConstInstance.buildLocal == Local.zh_CN) ? "http://weibo.cn/examplegamestudio" : "http://mobile.twitter.com/ExampleGameStudio",
			"mailto:support@gamestudio.example?subject=GunStrike_" + ConstInstance.bundleVersion + "_" + ConstInstance.buildLocal + "&body=" + WWW.EscapeURL(SystemInfo.deviceModel + "_" + SystemInfo.operatingSystem + "\n\n").Replace("+", "%20"),
			(ConstInstance.osVersion <= 6) ? ((ConstInstance.buildLocal == Local.en_US) ? "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_ID_EN_US" :
			                                  (ConstInstance.buildLocal == Local.ja_JP) ? "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_ID_JA_JP" : 
			                                  (ConstInstance.buildLocal == Local.zh_CN) ? "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_ID_ZH_CN" : 
		                                      (ConstInstance.buildLocal == Local.zh_TW) ? "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_ID_ZH_TW" :
			                                   "") : 
			
			                                 ((ConstInstance.buildLocal == Local.en_US) ? "https://itunes.apple.com/gb/app/appName/idAPP_ID_EN_US" : 
			                                  (ConstInstance.buildLocal == Local.ja_JP) ? "https://itunes.apple.com/gb/app/appName/idAPP_ID_JA_JP" : 
			                                  (ConstInstance.buildLocal == Local.zh_CN) ? "https://itunes.apple.com/gb/app/appName/idAPP_ID_ZH_CN" :
			                                  (ConstInstance.buildLocal == Local.zh_TW) ? "https://itunes.apple.com/gb/app/appName/idAPP_ID_ZH_TW" :
			                                  "")
		    };
		
		
		
		// Update's focus and click loop walks this array, so its indexes are the MENU_ID values.
		menuButtons = new CustomButton[menuItems.Length];
		for (int i = 0; i < menuButtons.Length; ++i){
			menuButtons[i] = new CustomButton(menuItems[i]);
		}
		gameOptionHandler = (GameOptionHandler)gameOptionObject.GetComponent(typeof(GameOptionHandler));
		gameWebHandler = (GameWebHandler)gameWebObject.GetComponent(typeof(GameWebHandler));
		if( gameCenterPageObject == null && Debug.isDebugBuild)	Debug.LogError("gameCenterPageObject  is  Empty!!");
		gameCenterHandler = (GameCenterHandler)gameCenterPageObject.GetComponent(typeof(GameCenterHandler));
			
		myGameCenter = ConstInstance.myGameCenter;
		// InitXPlayUI registers each item with its active state, so the exit slot also starts
		// disabled in xplayUI navigation.
		menuItems[MENU_ID_GAMEEXIT].gameObject.active = false;
			
		if(loadingTexture)	loadingTexture.enabled = false;
			
		xplayInput = ConstInstance.GetXPlayInputObject();
		xplayUI = ConstInstance.GetXPlayUIObject();
		
		// Only ko_KR builds use the exit confirmation page. It starts hidden, and for other
		// locales button_exitConfirm_OK and button_exitConfirm_Cancel stay null.
		if(ConstInstance.buildLocal == Local.ko_KR){
			exitConfirmPage.SetActiveRecursively(false);
			button_exitConfirm_OK = new CustomButton(gui_exitConfirm_OK);
			button_exitConfirm_Cancel = new CustomButton(gui_exitConfirm_Cancel);
		}
		IAPData.instance.setIAPKey();
	}
	
	/// <summary>
	/// isShowAd is set first so that the showAD(true) below takes effect.
	/// </summary>
	void Start () {
		isShowAd = true;
		
		menuItems[MENU_ID_GAMECENTER].gameObject.active = true;
		menuItems[MENU_ID_GREE].gameObject.active = false;

		// Moves three items one position along: RESTORE takes REMOVEADS' inset, REMOVEADS takes
		// GAMECENTER's, and GAMECENTER takes the hidden GREE item's. Each source is read before it
		// is overwritten. In the reverse order, GREE's inset would cascade into all three.
		menuItems[MENU_ID_RESTORE].guiTexture.pixelInset = menuItems[MENU_ID_REMOVEADS].guiTexture.pixelInset;
		menuItems[MENU_ID_REMOVEADS].guiTexture.pixelInset = menuItems[MENU_ID_GAMECENTER].guiTexture.pixelInset;
		menuItems[MENU_ID_GAMECENTER].guiTexture.pixelInset = menuItems[MENU_ID_GREE].guiTexture.pixelInset;
			
		myStoreKit = ConstInstance.pMyStoreKit;
		
		GameCenterInit();
		
		menuItems[MENU_ID_MORECASH].gameObject.active = false;
		menuItems[MENU_ID_RESET].gameObject.active = false;
		
		if(webBannerTexture)webBannerTexture.gameObject.active = false;
		
		if(connectionPageScript)connectionPageScript.gameObject.SetActiveRecursively(false);		
		
		StoreKitInit();

		
		showAD(true);
		playSoundScript = this.GetComponent("AudioDynamicObject") as AudioDynamicObject;
		
		// Outside the editors, xplayUI input is kept only when xplayInput.isSEXplay is true.
		// Otherwise both objects and the ConstInstance flags are cleared, which turns InitXPlayUI,
		// SaveUIKindIndex and the key handling in Update into no-ops.
		if(xplayInput != null && (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor && !xplayInput.isSEXplay)){
			xplayInput = null;
			xplayUI = null;
			ConstInstance.isUseXPlay = false;
			ConstInstance.isUseXUI = false;
		}
		// GAMESTART's slot: kind 1, index 5 (slot 11) in row 0, index 4 (slot 10) in the ko_KR row.
		InitXPlayUI(1,xplayFocusedList[koreaIdx][MENU_ID_GAMESTART][0]);
		
		if(licenseInfo_BG != null)licenseInfo_BG.enabled = false;
		if(licenseInfo_Text != null)licenseInfo_Text.enabled = false;
		
		// The gift badge is shown only when giftNumber is positive.
		enabledGiftNew((ConstInstance.giftNumber <= 0) ? false : true);
	}
	
	
	/// <summary>
	/// Subscriptions made here are undone in OnDisable. purchaseUpdateDataDo is assigned rather
	/// than added, so it replaces any other handler, and OnDisable sets it to null even if another
	/// object has taken it over since.
	/// </summary>
	public virtual void OnEnable(){
		TapjoyEventListener.setPauseEvent += setPause;
		iToolsEventListener.UIAlerViewOKEvent += UIAlerViewOKEvent;
		MyStoreKitEventHandler.purchaseUpdateDataDo = purchaseUpdateDataDo;
	}
	public virtual void OnDisable(){
		TapjoyEventListener.setPauseEvent -= setPause;
		iToolsEventListener.UIAlerViewOKEvent -= UIAlerViewOKEvent;
		MyStoreKitEventHandler.purchaseUpdateDataDo = null;
	}
	
	/// <summary>
	/// Only tag "0" is acted on. It starts the restore of completed transactions, so pressing the
	/// restore button alone restores nothing.
	/// </summary>
	public virtual void UIAlerViewOKEvent(string _tag){
		if(Debug.isDebugBuild) Debug.Log("js - UIAlerViewOKEvent: " + _tag);
		if(_tag == "0"){
			MyStoreKitEventHandler.instance.restoreComplatedTransactions();
		}
	}
	
	/// <summary>
	/// idx is only logged. Any purchase update switches to the full version as long as
	/// GetIAPFilesExist reports true.
	/// </summary>
	public virtual void purchaseUpdateDataDo(int idx){
		if(Debug.isDebugBuild) Debug.Log(" purchaseUpdateDataDo !! idx : "+idx); 
		if(ConstInstance.GetIAPFilesExist()){
			SetFullVersion();
		}
	}
	
	/// <summary>
	/// The first call keeps the AudioSource returned by playSoundScript, and later calls replay
	/// through that same source. With no AudioDynamicObject component, nothing plays.
	/// </summary>
	public virtual void PlaySound(int idx){ 
		if(playSoundScript != null){
			if(myAudioSource == null) myAudioSource = playSoundScript.PlaySound(idx);
			else playSoundScript.PlaySound(myAudioSource, idx);
		}
	}
	
	public virtual void GreeInit(){ 
	}
	
	/// <summary>
	/// On osVersion above 6 the game-center button swaps to its other texture. Authenticate runs
	/// only when Init returns true and the service reports that it is available.
	/// </summary>
	public virtual void GameCenterInit(){
		if(ConstInstance.osVersion > 6){
			DynamicAssignGUITexture button = (DynamicAssignGUITexture)menuItems[MENU_ID_GAMECENTER].GetComponent("DynamicAssignGUITexture");
			if(button != null)button.SetOtherTexture();	
		}
		if(myGameCenter.Init()){	
			if(myGameCenter.isGameCenterAvailable()){	
				myGameCenter.Authenticate();
			}
		}
	}
	
	/// <summary>
	/// setPurchaseWork swaps the remove-ads texture even when myStoreKit is null. For each of the
	/// three items where checkCanToPurchase returns false, PurchaseWork applies that item here.
	/// </summary>
	public virtual void StoreKitInit(){
		setPurchaseWork();
		if(myStoreKit!=null){
			myStoreKit.nowProductQuantity();
			if(ConstInstance.GetIAPFilesExist()){
				SetFullVersion();
			}
			if(!myStoreKit.checkCanToPurchase(IAPData.Item_Idx_UnlockAllStages))IAPData.instance.PurchaseWork(IAPData.Item_Idx_UnlockAllStages);
			if(!myStoreKit.checkCanToPurchase(IAPData.Item_Idx_FreeBullets))IAPData.instance.PurchaseWork(IAPData.Item_Idx_FreeBullets);
			if(!myStoreKit.checkCanToPurchase(IAPData.Item_Idx_FreeGrenades))IAPData.instance.PurchaseWork(IAPData.Item_Idx_FreeGrenades);
		}
	}
	
	public virtual void AuthenticateGameCenter(){myGameCenter.Authenticate();} 
	
	public virtual void ShowGameCenterLeaderboards(){myGameCenter.showLeaderboards();}
	
	public virtual void ShowGameCenterAchievements(){myGameCenter.showAchievements();}
	
	
	
	
	public virtual bool getPause(){return isPause;}
	/// <summary>
	/// This form ties the banner to pause: setPause(true) hides it and setPause(false) shows it.
	/// </summary>
	public virtual void setPause(bool pause){ setPause(pause,!pause);}
	/// <summary>
	/// Stores the requested ad state in showAdState for Update and applies it at once through
	/// showAD.
	/// </summary>
	public virtual void setPause(bool pause, bool isShowAD){
		showAdState = isShowAD;
		isPause = pause;
		
		showAD(isShowAD);
		
		if(!pause && xplayUI != null) {
			// If no focus was saved (still kind 0, index 0) and the remove-ads item is inactive,
			// focus falls back to the game-start slot, for example kind 1, index 5 in row 0.
			if(beforeUIKind == 0 && beforeUIIndex == 0 && !menuItems[MENU_ID_REMOVEADS].gameObject.active){SaveUIKindIndex(MENU_ID_GAMESTART);}
			InitXPlayUI(beforeUIKind,beforeUIIndex);
		}
	}
	
	/// <summary>
	/// Does nothing until Start sets isShowAd. Each call registers the app download again before it
	/// creates or destroys the banner.
	/// </summary>
	public virtual void showAD(bool isShow){ 
		if(isShowAd == false)return;
		ConstInstance.RegisterAppDownloadWithiTunesAppId();
		if(isShow == true){ ConstInstance.CreateADBanner(); }
		else{ ConstInstance.DestoryADBanner(); }
	}
	
	/// <summary>
	/// The order within a frame is the pause check, then the one-time game-center submission, the
	/// ad re-show, xplayUI keys and finally touch buttons.
	/// </summary>
	void Update  () {
		if(isPause) return;
		
		
		// isLoginGameCenterSubmitData makes leaderboards and achievements go out once, on the
		// first unpaused frame after the player is authenticated.
		if(ConstInstance.isLoginGameCenterSubmitData == false && ConstInstance.myGameCenter.isPlayerAuthenticated()){
			ConstInstance.updateGCLeaderBoards();
			ConstInstance.SendAllGCArchievements();
			ConstInstance.isLoginGameCenterSubmitData = true;
		}
		
		if(showAdState == false)showAD(true);

		
		bool isKeyboardEnabled =true;
		
		if(xplayInput != null) isKeyboardEnabled = xplayInput.GetKeyboardState();
		if(xplayUI != null){
			xplayUI.ShowEffect(isKeyboardEnabled);
			if(Utility.onXBtn_check()){
				// Maps the highlighted cell back to a menu id, with kind 1 cells following the six
				// kind 0 cells. For example, kind 1, index 5 gives slot 11 of row 0, which is
				// GAMESTART. In ko_KR, kind 0, index 5 gives slot 5, which is GAMEEXIT.
				int tmpIDX = xplayIdList[koreaIdx][xplayUI.Index + ((xplayUI.Kind == 1) ? 6 : 0)];
				if(tmpIDX == MENU_ID_REMOVEADS)OnButtonRemoveAD();
				else if(tmpIDX == MENU_ID_GAMECENTER)OnButtonGameCenter();
				else if(tmpIDX == MENU_ID_GREE)OnButtonGree();
				else if(tmpIDX == MENU_ID_GAMEHELP)OnButtonGameHelp();
				else if(tmpIDX == MENU_ID_RESTORE)OnButtonRestore();
				else if(tmpIDX == MENU_ID_GAMEEXIT){
					// ko_KR shows the confirmation page instead of quitting at once, the same as
					// on the touch path below.
					if(ConstInstance.buildLocal == Local.ko_KR){
						isExitConfirm = true;
						exitConfirmPage.SetActiveRecursively(true);
					}
					else{
						OnButtonQuitGame();
					}
				}
				else if(tmpIDX == MENU_ID_MORECASH)OnButtonMoreCash();
				else if(tmpIDX == MENU_ID_MOREGAME)OnButtonMoreGame();
				else if(tmpIDX == MENU_ID_GAMEWEB)OnButtonLink();
				else if(tmpIDX == MENU_ID_GAMEOPTION)OnButtonOption();
				else if(tmpIDX == MENU_ID_GAMESTART)OnButtonGameStart();
				else if(tmpIDX == MENU_ID_RESET)OnButtonReset();
			}
			// Up and down step the index within the current kind, and left and right switch kind.
			// Each move plays sound 0.
			if(Utility.onUpArrow_check()){ PlaySound(0); xplayUI.NextIndexShowEffectObject(false); }
			else if(Utility.onDownArrow_check()){ PlaySound(0); xplayUI.NextIndexShowEffectObject(true); }
			if(Utility.onLeftArrow_check()){ PlaySound(0); xplayUI.NextKindShowEffectObject(false); }
			else if(Utility.onRightArrow_check()){ PlaySound(0); xplayUI.NextKindShowEffectObject(true); }
		}

		for (int i = 0; i < menuButtons.Length; ++i){
			// A focused touch button moves the xplayUI highlight onto the same item by looking up
			// its {index, kind} in xplayFocusedList, so both input paths point at one item.
			// Nothing changes when the highlight is already there.
			if(Utility.onButtonFocused_check(menuButtons[i],ConstParameter.COLOR_NORMAL,ConstParameter.COLOR_FOCUSED)){
				if(xplayUI != null){if(xplayUI.Index != xplayFocusedList[koreaIdx][i][0] || xplayUI.Kind != xplayFocusedList[koreaIdx][i][1]){
					xplayUI.SetShowEffectObject(xplayFocusedList[koreaIdx][i][1], xplayFocusedList[koreaIdx][i][0]);
					xplayUI.OriginalColor = ConstParameter.COLOR_NORMAL;
					xplayUI.SetObjectMaxIndex(xplayFocusedList[koreaIdx][i][1]);
				}}
				if(Utility.onButtonClicked_check(menuButtons[i], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED)){ 
					// Records the clicked MENU_ID. The X-button path above does not set it.
					ConstInstance.mainMenuSelectIndex = i;
					if(i == MENU_ID_GAMESTART)OnButtonGameStart();
					else if(i == MENU_ID_GAMEOPTION)OnButtonOption();
					else if(i == MENU_ID_GAMEHELP)OnButtonGameHelp();
					else if(i == MENU_ID_GREE)OnButtonGree();
					else if(i == MENU_ID_GAMECENTER)OnButtonGameCenter();
					else if(i == MENU_ID_GAMEEXIT){
						if(ConstInstance.buildLocal == Local.ko_KR){
							isExitConfirm = true;
							exitConfirmPage.SetActiveRecursively(true);
						}
						else{
							OnButtonQuitGame();
						}
					}
					else if(i == MENU_ID_GAMEWEB)OnButtonLink();
					else if(i == MENU_ID_REMOVEADS)OnButtonRemoveAD();
					else if(i == MENU_ID_MORECASH)OnButtonMoreCash();
					else if(i == MENU_ID_MOREGAME)OnButtonMoreGame();
					else if(i == MENU_ID_RESTORE)OnButtonRestore();
					else if(i == MENU_ID_RESET)OnButtonReset();
				}
			}
		}
	}
	
	public virtual void enabledGiftNew( bool is_enabled ){if(giftNewState) giftNewState.gameObject.active = is_enabled;}
	
	public virtual void setPurchaseWork(){
		// Items with no DynamicAssignGUITexture component are left as they are.
		DynamicAssignGUITexture b = (DynamicAssignGUITexture)menuItems[MENU_ID_REMOVEADS].GetComponent("DynamicAssignGUITexture");
		if(b != null){
			b.SetOtherTexture();
		}	
	}
	
	
	/// <summary>
	/// Disables kind 0, index 2 in xplayUI, which is the REMOVEADS slot in row 0, and moves the
	/// highlight to the next index if it was on that slot.
	/// </summary>
	public virtual void hideAdsButton(){
		menuItems[MENU_ID_REMOVEADS].gameObject.active = false;
		if(xplayUI != null){
			xplayUI.ChangeObjectEnable(0,2,false);
			if(xplayUI.Kind == 0 && xplayUI.Index == 2)xplayUI.NextIndexShowEffectObject(true);
		}
		if(Debug.isDebugBuild)Debug.Log("hideAdsButton");
	}

	public virtual void showAdsButton(){
	}
	
	/// <summary>
	/// Saves purchaseProductData as 1, where saveRestoreResult saves 0. Both set initProduct to 1
	/// and call storeData before writeFile.
	/// </summary>
	public virtual void doAdsRemove(){
		removeAds();
		ConstInstance.initProduct = 1;
		ConstInstance.purchaseProductData = 1;
		ConstInstance.storeData(StoreDataType.Product, true);
		ConstInstance.writeFile();
	}
	
	public virtual void doAdsEnabled(){
		showAdsButton();
		saveRestoreResult();
	}
	
	public virtual void saveRestoreResult(){
		ConstInstance.initProduct = 1;
		ConstInstance.purchaseProductData = 0;
		ConstInstance.storeData(StoreDataType.Product, true);
		ConstInstance.writeFile();
	}
	
	public virtual void removeAds(){
	}
	
	
	
	
	/// <summary>
	/// isPause ends false whatever its value was before.
	/// </summary>
	public virtual void getMoreCash(){
		isPause = true;
		isPause = false;
	}
	
	/// <summary>
	/// Selects the row of xplayIdList and xplayFocusedList: 1 for ko_KR builds, 0 otherwise. It is
	/// read once, when the object is constructed.
	/// </summary>
	protected int koreaIdx = (ConstInstance.buildLocal == Local.ko_KR) ? 1 : 0;
	protected XperiaPlayInput xplayInput = null;
	protected XperiaPlayUI xplayUI = null;
	/// <summary>
	/// xplayIdList[row][slot] gives the MENU_ID at a navigation slot. Slots 0–5 are kind 0, and
	/// slots from 6 onward are kind 1 at index slot−6. Row 1 has 11 slots and leaves out RESET.
	/// </summary>
	protected int[][] xplayIdList;
	protected int[][][] xplayFocusedList;
	/// <summary>
	/// Slot restored by setPause(false). Both values stay 0 until SaveUIKindIndex writes them.
	/// </summary>
	protected int beforeUIKind = 0;
	protected int beforeUIIndex = 0;
	
	/// <summary>
	/// The two tables must stay inverse to each other. Moving an id within a row of xplayIdList
	/// means updating its {index, kind} pair in xplayFocusedList as well.
	/// </summary>
	public MainMenuHandler(){
		xplayIdList = new int[][]{
			new int[]{MENU_ID_RESET,MENU_ID_RESTORE,MENU_ID_REMOVEADS,MENU_ID_GAMECENTER,MENU_ID_GREE,MENU_ID_GAMEHELP,MENU_ID_GAMEEXIT,MENU_ID_MORECASH,MENU_ID_MOREGAME,MENU_ID_GAMEWEB,MENU_ID_GAMEOPTION,MENU_ID_GAMESTART},//[0] 共通
			new int[]{MENU_ID_RESTORE,MENU_ID_REMOVEADS,MENU_ID_GREE,MENU_ID_GAMEOPTION,MENU_ID_GAMEWEB,MENU_ID_GAMEEXIT,MENU_ID_MORECASH,MENU_ID_MOREGAME,MENU_ID_GAMECENTER,MENU_ID_GAMEHELP,MENU_ID_GAMESTART}
		};
		// Indexed by menu id, each pair is {index, kind} and points back to the slot holding that
		// id in the same row. new int[2] gives {0,0}: Reset's slot in row 0, Restore's in ko_KR.
		xplayFocusedList = new int[][][]{
			new int[][]{new int[]{5,1},new int[]{4,1},new int[]{5,0},new int[]{4,0},new int[]{3,0},new int[]{0,1},new int[]{3,1},new int[]{2,0},new int[]{1,1},new int[]{2,1},new int[]{1,0},new int[2]},//共通
			new int[][]{new int[]{4,1},new int[]{3,0},new int[]{3,1},new int[]{2,0},new int[]{2,1},new int[]{5,0},new int[]{4,0},new int[]{1,0},new int[]{0,1},new int[]{1,1},new int[2],new int[2]}
		};
	}
	
	/// <summary>
	/// Rebuilds the navigation grid from scratch. Each item in the row is reset to the normal color
	/// and registered under its kind and index, with its current active state passed as the enabled
	/// flag. The grid sizes are then set and the highlight is placed at (kind_, idx_). The loop
	/// stops at the shorter of menuItems and the row, which is 11 items for ko_KR.
	/// </summary>
	public virtual void InitXPlayUI(int kind_, int idx_){
		if(xplayUI != null) {
			xplayUI.Init();
			for(int i=0;i<menuItems.Length && i<xplayIdList[koreaIdx].Length;i++){
				menuItems[xplayIdList[koreaIdx][i]].color = ConstParameter.COLOR_NORMAL;
				if(i<6) xplayUI.Add(menuItems[xplayIdList[koreaIdx][i]].gameObject,0,i,menuItems[xplayIdList[koreaIdx][i]].gameObject.active);
				else xplayUI.Add(menuItems[xplayIdList[koreaIdx][i]].gameObject,1,(i-6),menuItems[xplayIdList[koreaIdx][i]].gameObject.active);
			}
			xplayUI.SetObjectMaxKind();
			xplayUI.SetObjectMaxIndex(kind_);
			xplayUI.SetShowEffectObject(kind_,idx_);
		}
	}
	
	/// <summary>
	/// idx_ is a MENU_ID. It is converted through xplayFocusedList into the {index, kind} pair that
	/// setPause(false) uses later. Without xplayUI nothing is saved.
	/// </summary>
	public virtual void SaveUIKindIndex(int idx_){
		if(xplayUI != null) {
			beforeUIIndex = xplayFocusedList[koreaIdx][idx_][0];
			beforeUIKind = xplayFocusedList[koreaIdx][idx_][1];
		}
	}
	
	private AudioDynamicObject playSoundScript; 
	private AudioSource myAudioSource;
	
	public GUITexture webBannerTexture;
	private CustomButton webBannerButton;
	
	
	
	
	public string[] webBannerStr;
	
	
	public virtual void OnButtonMoreGame(){
		PlaySound(0);
		SaveUIKindIndex(MENU_ID_MOREGAME);
		// Only the iPhone player pauses the menu and opens offers. Elsewhere the button only plays
		// a sound and saves focus.
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			setPause(true);
			TapjoyBinding.showOffers();
			TapjoyBinding.getTapPoints();
		}
	}
	
	
	
	public virtual void OnButtonMoreCash(){
		PlaySound(0);
		SaveUIKindIndex(MENU_ID_MORECASH);
	}
	
	public virtual void OnButtonRemoveAD(){
		PlaySound(0);
		SaveUIKindIndex(MENU_ID_REMOVEADS);
		// Beta builds open the IAP page as an overlay in this scene and pause the menu. Other
		// builds hide and destroy the ad, preset the Gold1 item as the default, store the current
		// scene name in beforeSceneName and load the store scene.
		if(ConstInstance.isBetaVersion == true){
			setPause(true);
			GameObject tmpObject = null;
			IAPHandler iapScript = null;
			tmpObject = (GameObject)Instantiate(Resources.Load(LevelLoadFade.GetSceneVersion("Prefab/IAPPage"))) ;
			iapScript = (IAPHandler)tmpObject.GetComponent(typeof(IAPHandler));
			if(iapScript != null)
			{
				iapScript.setDisplayData(this.gameObject);
			}
		}else{
			showAD(false);
			
			ConstInstance.DestoryADGameObject();
			
			ConstInstance.iapDefaultIdx = IAPData.Item_Idx_Gold1;
			ConstInstance.beforeSceneName = Application.loadedLevelName;
			
			Application.LoadLevel(LevelLoadFade.GetSceneVersion("ProductStore"));
		}
	}
	
	public virtual void OnButtonLink(){
		PlaySound(0);
		SaveUIKindIndex(MENU_ID_GAMEWEB);
		// Pausing also hides the banner before the web page opens with this menu's GameObject.
		setPause(true);
		gameWebHandler.showPage(true);
		gameWebHandler.setDisplayData(this.gameObject);
	}
	
	
	
	
	
	
	public virtual void OnButtonQuitGame(){
		// The quit path plays sound 1, while every other button plays sound 0.
		PlaySound(1);
		Application.Quit();
	}
	
	public virtual void goGiftReceiveScene(){ Application.LoadLevel(LevelLoadFade.GetSceneVersion("GiftReceive"));	}
	
	/// <summary>
	/// No SaveUIKindIndex call is made here, so unpausing returns to whichever slot was saved last.
	/// ko_KR opens the connection page in gift mode, pausing only if that page exists, and hides
	/// the banner either way.
	/// </summary>
	public virtual void OnButtonGameCenter(){
		PlaySound(0);
		
		if(ConstInstance.buildLocal == Local.ko_KR){
			if(connectionPageScript){setPause(true);connectionPageScript.setGiftConnectStat();}
			showAD(false);
		}else{
			setPause(true);
			gameCenterHandler.setDisplayData(this.gameObject);
			gameCenterHandler.showPage(true);
		}
	}	
	
	public virtual void OnButtonOption(){
		PlaySound(0);
		SaveUIKindIndex(MENU_ID_GAMEOPTION);
		
		setPause(true);
		gameOptionHandler.showPage(true);
		// The options page is opened in OptionMode.MainPage after the menu pauses.
		gameOptionHandler.setDisplayData(this.gameObject, OptionMode.MainPage);
	}
	
	
	/// <summary>
	/// Focus is saved and xplayUI released before leaving. The banner is hidden and its object
	/// destroyed, then the level-select scene loads with a 0.5-second fade.
	/// </summary>
	public virtual void OnButtonGameStart(){
		PlaySound(0);
		
		if(xplayUI != null) {
			SaveUIKindIndex(MENU_ID_GAMESTART);
			xplayUI.Release();
		}
		showAD(false);
		ConstInstance.DestoryADGameObject();
		LevelLoadFade.FadeAndLoadLevel("GameLevelSelect",0.5f);
	}
	
	public virtual void goLeaderBoardScene(){ Application.LoadLevel(LevelLoadFade.GetSceneVersion("LeaderBoard"));	}
	
	public virtual void OnButtonGree(){
		PlaySound(0);
		
		// ko_KR opens the connection page in rank mode. Other locales only hide the banner and
		// save focus.
		if(ConstInstance.buildLocal == Local.ko_KR){
			if(connectionPageScript){setPause(true);connectionPageScript.setRankConnectStat();}
		}else{
			showAD(false);
			SaveUIKindIndex(MENU_ID_GREE);
		}
	}
	
	public virtual void OnButtonGameHelp(){
		PlaySound(0);
		showAD(false);
		
		// ko_KR loads a different scene and leaves the ad object in place. Other locales destroy
		// it after requesting the help scene.
		if(ConstInstance.buildLocal == Local.ko_KR){
			Application.LoadLevel(LevelLoadFade.GetSceneVersion("VIPRecommendationKing"));
		}else{
			Application.LoadLevel(LevelLoadFade.GetSceneVersion("MainMenuHelp"));
			ConstInstance.DestoryADGameObject();
		}
	}
	
	public virtual void OnApplicationQuit(){
		if(Debug.isDebugBuild) Debug.Log("OnApplicationQuit()");
	}
	
	
	/// <summary>
	/// Applies the remove-ads item through IAPData and hides the banner. StoreKitInit and
	/// purchaseUpdateDataDo call it when IAP files exist.
	/// </summary>
	public virtual void SetFullVersion(){
		IAPData.instance.PurchaseWork(IAPData.Item_Idx_RemoveAds);
		showAD(false);		
	}
	
	public virtual void OnButtonRestore(){
		// The locale is passed as an int. The restore itself waits for UIAlerViewOKEvent.
		iToolsBinding.createUIAlerView(((int)ConstInstance.buildLocal),0,true);
		
	}
	
	public virtual void doRestore(){}
	
	public virtual void OnButtonReset(){}
	
	public virtual void Main () {}
}
