using UnityEngine;

//start control this class
[System.Serializable]
public class IAPHandler : MonoBehaviour{
	//[GUITexture]
	public GUITexture[] buttonTextures = new GUITexture[2];
	
	/// <summary>
	/// One entry per buttonTextures slot. Index 0 is cancel and 1 is buy, the same order used by
	/// xplayUI.Add and the switch in Update.
	/// </summary>
	private Paladin.GUI.CustomButton[] pageButtons;
	
	//object
	private object prePageHandler;
	
	/// <summary>
	/// Selects the cast used by the Handler* methods: 0 MainMenuHandler, 1 GameLevelSelect, 2
	/// SmallGameResultHandler, 3 SmallGameStoreHandler, 4 GameResultHandler.
	/// </summary>
	private int handlerIndex;
	
	public GUITexture loadingTexture;
	
	//XperiaPlayInput extend room
	protected XperiaPlayInput xplayInput;
	//XperiaPlayUI extend room
	protected XperiaPlayUI xplayUI;
	
	private bool isDraging;
	
	public float waitToContinue=60;
	public float waitToContinueCnt;
	
	private bool isTimeUp=true;
	
	public void Awake()
	{
		//init page button
		pageButtons = new Paladin.GUI.CustomButton[buttonTextures.Length];
		
		for(int i = 0 ; i < pageButtons.Length; i++)
			pageButtons[i]= new Paladin.GUI.CustomButton(buttonTextures[i]);
		
		//find XperiaPlayInput script
		xplayInput = ConstInstance.GetXPlayInputObject();
		//find XperiaPlayUI script
		xplayUI = ConstInstance.GetXPlayUIObject();
	}
	
	public void Start()
	{
		if(xplayUI != null)
		{
			//setting xperia play item
			xplayUI.Init();
			// The last argument is the value later read back as xplayUI.Index in Update, where 0
			// cancels and 1 buys.
			xplayUI.Add(buttonTextures[0].gameObject,0,0);
			xplayUI.Add(buttonTextures[1].gameObject,0,1);
			
			//do not call this if you want to let it auto count, but if you have set it in unity editor then you can skip this
			xplayUI.SetObjectMaxKind();
			//setting index use to show effect
			xplayUI.SetObjectMaxIndex(0);

			// Focus starts on button 0, the cancel button.
			xplayUI.SetShowEffectObject(0,0);
		}	
	}
	
	/// <summary>
	/// Types are tried in this fixed order, and the first component found decides handlerIndex. If
	/// none is found, prePageHandler ends null and handlerIndex keeps its earlier value.
	/// </summary>
	public void setDisplayData(GameObject gameObject)
	{
		prePageHandler = gameObject.GetComponent(typeof(MainMenuHandler)) as MainMenuHandler;
		if(prePageHandler != null)
			handlerIndex = 0;
		else
		{
			prePageHandler = gameObject.GetComponent(typeof(GameResultHandler)) as GameResultHandler;
			if(prePageHandler != null)
				handlerIndex = 4;
			else
			{
				prePageHandler = gameObject.GetComponent(typeof(GameLevelSelect)) as GameLevelSelect;
				if(prePageHandler != null)
					handlerIndex = 1;
				else
				{
					prePageHandler = gameObject.GetComponent(typeof(SmallGameResultHandler)) as SmallGameResultHandler;
					if(prePageHandler != null)
					handlerIndex = 2;
					else
					{
						prePageHandler = gameObject.GetComponent(typeof(SmallGameStoreHandler)) as SmallGameStoreHandler;
						if(prePageHandler != null)
							handlerIndex = 3;
					}
				}
			}
		}
	}
	
	public void showPage(bool isShow)
	{
		GameObject obj=this.gameObject;
		obj.SetActiveRecursively(isShow);
	}
	
	public void Reset()
	{
		isDraging = false;
	}
	
	public void Update()
	{
		//if have xperia play then press virtual keypad or not
		bool virtualKeyPadState=true;
		//in editor only
		if(xplayInput!=null)
			//if null then keypad state is true
			virtualKeyPadState=xplayInput.GetKeyboardState();

		if(xplayUI!=null)
		{
			//button show effect, and show user where it focus by input method
			xplayUI.ShowEffect(virtualKeyPadState);
			
			//if had keypad
			//ok button click
			if(Paladin.Util.Utility.onXBtn_check())
			{
				//if it now in no 1 index
				if(xplayUI.Index == 0)
					OnButtonCancel();
				//if it now in no 2 index
				else if (xplayUI.Index == 1)
					OnButtonBuy();
			}

			//up arrow to show down item effect
			if(Paladin.Util.Utility.onUpArrow_check()||Paladin.Util.Utility.onLeftArrow_check())
				xplayUI.NextIndexShowEffectObject(false);   
			//down arrow to show up item effect
			else if(Paladin.Util.Utility.onDownArrow_check()||Paladin.Util.Utility.onRightArrow_check())
				xplayUI.NextIndexShowEffectObject(true);
		}
	
		// While the purchase wait counts down, touch buttons are skipped. When it reaches zero,
		// both buttons come back and the loading indicator is hidden.
		if(waitToContinueCnt>0)
		{
			waitToContinueCnt-=Time.deltaTime;
			if(waitToContinueCnt<=0)
			{
				if(Debug.isDebugBuild)
					Debug.Log("Purchase  - Time UP!");
					
				// Clamped to 0 so the next frame takes the touch branch and OnButtonBuy's <=0
				// check passes.
				waitToContinueCnt=0;
				buttonTextures[0].enabled=true;
				buttonTextures[1].enabled=true;
				loadingTexture.enabled=false;
			}
		}
		else 
		{
			// isDraging is only set here, by Reset, so touch handling depends on its initial
			// false.
			if(!isDraging)
			{
				//navigation item in pageButton array
				for(int i = 0;i < pageButtons.Length;i++)
				{
					//change focus to next and previous
					if(Paladin.Util.Utility.onButtonFocused_check(pageButtons[i], Paladin.Util.ConstParameter.COLOR_NORMAL, Paladin.Util.ConstParameter.COLOR_FOCUSED))
					{
						//set xperia play to to corresponding button
						if(xplayUI!=null)
						{
							//only when not the same 
							if(xplayUI.Index != i)
							{
								//set show effect to what i in index will use
								xplayUI.SetShowEffectObject(0,i);
								
								xplayUI.OriginalColor = Paladin.Util.ConstParameter.COLOR_NORMAL;
								
								//set index
								xplayUI.SetObjectMaxIndex(0);
							}
						}
						
						//when button click
						if(Paladin.Util.Utility.onButtonClicked_check(pageButtons[i], false, Paladin.Util.ConstParameter.COLOR_FOCUSED, Paladin.Util.ConstParameter.COLOR_CLICKED))
						{						
							switch(i)
							{
							case 0:
								OnButtonCancel();
								break;
							case 1:
								OnButtonBuy();
								break;
							default:
								break;
							}
						}
						// Only the first focused button is handled each frame.
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The previous page is unpaused before this pop-up is destroyed, so it resumes on the same
	/// frame.
	/// </summary>
	public void showPrePage()
	{
		showPage(false);
		HandlerSetPause(false);
		Destroy(gameObject);
	}
	
	public void HandlerPlaySound(int idx)
	{
		if(handlerIndex == 0)
			(prePageHandler as MainMenuHandler).PlaySound(idx);
		else if(handlerIndex == 1)
			(prePageHandler as GameLevelSelect).PlaySound(idx);
		else if(handlerIndex == 2)
			(prePageHandler as SmallGameResultHandler).PlaySound(idx);
		else if(handlerIndex == 3)
			(prePageHandler as SmallGameStoreHandler).PlaySound(idx);
		else if(handlerIndex == 4)
			(prePageHandler as GameResultHandler).PlaySound(idx);
	}

	public void HandlerSetPause(bool ispause)
	{
		if(handlerIndex == 0)
			(prePageHandler as MainMenuHandler).setPause(ispause);
		else if(handlerIndex == 1)
			(prePageHandler as GameLevelSelect).setPause(ispause);
		else if(handlerIndex == 2)
			(prePageHandler as SmallGameResultHandler).setPause(ispause);
		else if(handlerIndex == 3)
			(prePageHandler as SmallGameStoreHandler).setPause(ispause);
		else if(handlerIndex == 4)
			(prePageHandler as GameResultHandler).setPause(ispause);
	}
	
	public void HandlerSetPurchaseWork()
	{
		if(handlerIndex == 0)
			(prePageHandler as MainMenuHandler).setPurchaseWork();
		else if(handlerIndex == 1)
			(prePageHandler as GameLevelSelect).setPurchaseWork();
		else if(handlerIndex == 2)
			(prePageHandler as SmallGameResultHandler).setPurchaseWork();
		else if(handlerIndex == 3)
			(prePageHandler as SmallGameStoreHandler).setPurchaseWork();
		else if(handlerIndex == 4)
			(prePageHandler as GameResultHandler).setPurchaseWork();
	}
	
	public void OnButtonCancel()
	{
		//close button sound
		HandlerPlaySound(1);
		
		showPrePage();
	}
	
	public void OnButtonBuy()
	{
		// Buy is ignored while the wait counter runs, so repeated presses cannot start it twice.
		if(waitToContinueCnt<=0)
		{
			HandlerPlaySound(0);
				
			loadingTexture.enabled=true;
			// Asks the store for the full game; the buttons hide while it answers.
			if(ConstInstance.pMyStoreKit != null && ConstInstance.pMyStoreKit.purchaseProduct(IAPData.Item_Idx_UnlockAllStages))
			{
				buttonTextures[0].enabled=false;
				buttonTextures[1].enabled=false;
				waitToContinueCnt=waitToContinue;
			}
			else
				loadingTexture.enabled=false;
		}
	}
	
	// The store's answers, as ProductMain takes them. Failure and cancel bring the buttons back at
	// once (the result pages run at timeScale 0, where the countdown stands still).
	public void OnEnable()
	{
		MyStoreKitEventHandler.purchaseFailedDo = MyStoreKitEventHandler.purchaseCancelDo = delegate() { waitToContinueCnt=0; buttonTextures[0].enabled=buttonTextures[1].enabled=true; loadingTexture.enabled=false; };
		MyStoreKitEventHandler.purchaseUpdateDataDo = delegate(int idx) { HandlerSetPurchaseWork(); showPrePage(); };
	}
	
	public void OnDisable()
	{
		MyStoreKitEventHandler.purchaseFailedDo = MyStoreKitEventHandler.purchaseCancelDo = null;
		MyStoreKitEventHandler.purchaseUpdateDataDo = null;
	}
}
