/*
 * Runs the in-app store screen. Start hides slots whose store id is -1, packs the remaining
 * product buttons into a grid, marks items the store or saved data already shows as owned, and
 * selects a default product. OnButtonBuy starts a purchase and a countdown in waitToContinueCnt,
 * which blocks input until a store callback or the timeout ends it. Update then applies the result
 * through SetPurchaseWork and moves keypad focus off owned items. When xplayUI exists, keypad
 * focus is a Kind/Index pair: 0/0 is back, 1/1..8 are the visible products in layout order, and
 * 2/9 is buy.
 */
using UnityEngine;
using Paladin.Util;
using Paladin.GUI;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ProductMain : MonoBehaviour
{
	public GUITexture	backTexture;			// back Texture
	private CustomButton	backButton = null;	// back Button Control
    public string		backlevelName;	// save level name !


	public GUITexture	buyTexture;			// buy Texture
	private CustomButton	buyButton = null;	// buy Button Control


	private AudioDynamicObject playSoundScript = null;
	private AudioSource myAudioSource = null;		// AudioSource Script

	
	public GUITexture	loadingTexture;			// loading Texture

    /// <summary>
    /// Seconds to wait for a store result; OnButtonBuy copies this into waitToContinueCnt when
    /// purchaseProduct accepts the request.
    /// </summary>
    private float waitToContinue = 60;
    /// <summary>
    /// Countdown in seconds. Any value above zero means a purchase is pending: keypad and buy input
    /// are ignored, and reaching zero runs the timeout handling in Update.
    /// </summary>
    public float waitToContinueCnt = 0;


	
	public GameObject[]	productObject;			// 제품 오브젝트

    /// <summary>
    /// Parallel to productObject, with the ProductData of each slot; an empty productObject slot
    /// leaves a null entry.
    /// </summary>
    private ProductData[]	productScript;		// 우측제품 Script

	
	public GUIText	boardMoney;			// 증가된 돈 MSG

	
	/// <summary>
	/// Store id of the last accepted purchase; the timeout recovery in Update skips it while it is
	/// 0.
	/// </summary>
	private int savePurchaseIdx = 0;

	/// <summary>
	/// Set true when a purchase starts and cleared by every store callback, so a true value when
	/// the countdown ends means no callback arrived.
	/// </summary>
	private bool	isTimeUp = true;


	public GUITexture	productDataGUITexture;			// productData Texture

	public Texture2D[]	productDataTexture;			// 제품 정보 Texture

	public GUITexture	focusGUITexture;			// focus Texture

    private int priceKind = 0;					// 0은 ￦, 1은 $

    /// <summary>
    /// Slot index of the selected product, -1 until OnButtonChoose first runs;
    /// iapIndexList[buttonIndex] turns it into the store id to buy.
    /// </summary>
    public int buttonIndex = -1;					// push to button index save
	/// <summary>
	/// Grid positions, one per slot, filled in Start; checkAllButtonPos hands them out to the
	/// active products in order.
	/// </summary>
	private ProductPos[] saveBtnPos;

    /// <summary>
    /// Fixed slot numbers in productObject for the four one-time items. iapIndexList maps each slot
    /// to its store id, and a -1 there (slot 4 outside ko_KR) makes Start hide that slot.
    /// </summary>
    static int removeADIdx = 0;					// unity return value = 0

    // ProductData 순서상, Index이 일정함
    static int allStagePassIdx = 5;				// unity return value = 5
    static int fillAllBulletIdx = 6;			// unity return value = 6
    static int fillAllGrenadeIdx = 7;			// unity return value = 7

    // 아이폰의 IAP Data ID 순서
    int[] iapIndexList = new int[] { 
			IAPData.Item_Idx_RemoveAds,			// unity return value = 0
			IAPData.Item_Idx_Gold1, 			// unity return value = 1
			IAPData.Item_Idx_Gold2, 			// unity return value = 2
			IAPData.Item_Idx_Gold3, 			// unity return value = 3
			(ConstInstance.buildLocal == Local.ko_KR)? IAPData.Item_Idx_Gold4 : -1, // unity return value = 4
		 	IAPData.Item_Idx_UnlockAllStages,	// unity return value = 5
		 	IAPData.Item_Idx_FreeBullets, 		// unity return value = 6
		 	IAPData.Item_Idx_FreeGrenades		// unity return value = 7
		};


    MyStoreKitEventHandler myStoreKit = null;	// MyStoreKit Setting



	// Use Check Icon Number
    private bool useThreeIcon = true;			// ThreeIcon Preview
    /// <summary>
    /// Count of iapIndexList entries that are not -1. With the list as written this is 8 under
    /// ko_KR and 7 otherwise, both above 6, so useThreeIcon ends up false either way.
    /// </summary>
    private int useIconNumber = 0;				// Setting Device Active icon Number


	// connect xPlay
    protected XperiaPlayInput xplayInput = null;
    /// <summary>
    /// Null when there is no keypad device, which turns off all focus navigation below.
    /// </summary>
    protected XperiaPlayUI xplayUI = null;

	// virtual purchase confirm page
	public GameObject	purchaseConfirmPage;			// 확인 펜널

	public GUITexture	gui_purchaseConfirm_OK;			// 구매 확인 okTexture

	public GUITexture	gui_purchaseConfirm_Cancel;			// 구매 확인 cancelTexture

	public GUITexture	gui_money;			// 금액 표시 Texture

	private CustomButton	button_purchaseConfirm_OK = null;	// 구매 확인 okButton Control
	private CustomButton	button_purchaseConfirm_Cancel = null;	// 구매 확인 cancelButton Control
	/// <summary>
	/// Price images indexed by buttonIndex, shown on the confirm page.
	/// </summary>
	public Texture2D[]	texture2D_money = new Texture2D[8] ;

	private bool	isPurchaseConfirm = false;
	

    /// <summary>
    /// Derives the scene to return to from the scene name saved before this one, keeping only the
    /// text before the first underscore.
    /// </summary>
    public void Awake()
    {
        //Load level name
        if (ConstInstance.beforeSceneName != string.Empty)
        {
            // For example, "GameLevelSelect_2" gives "GameLevelSelect"; a name with no underscore
            // comes back whole as the single element.
            string[] levelNames = ConstInstance.beforeSceneName.Split('_');
            if (levelNames.Length > 0)
                backlevelName = levelNames[0];
            else
                backlevelName = ConstInstance.beforeSceneName;
        }
		else
		{
			if(Debug.isDebugBuild)	Debug.LogError("beforeSceneName is Empty!" );
		}
    }

    // Use this for initialization
    public void Start()
    {
		backButton = new CustomButton(backTexture);
		buyButton = new CustomButton(buyTexture);

        buyTexture.enabled = true;
        productDataGUITexture.enabled = true;

        // Passing 0 just refreshes and saves the money display when the screen opens.
        updateMoney(0);

		playSoundScript = GetComponent("AudioDynamicObject") as AudioDynamicObject;

		int _i;

		// Hiding the unused slots here, before checkAllButtonPos runs, lets the later layout skip
		// them.
		for(_i=0; _i<iapIndexList.Length; _i++)
		{
			if(iapIndexList[_i] != -1)	useIconNumber++;
			else if(productObject[_i])	productObject[_i].SetActiveRecursively(false);
		}

        // if 7 is over, don't use Three Icon!
        if (useIconNumber > 6)  {   useThreeIcon = false;  }        

        // Every saveBtnPos entry is allocated, including entries for empty slots, so the layout
        // loops below can write any of them.
        productScript = new ProductData[productObject.Length];
        saveBtnPos = new ProductPos[productObject.Length];
        // Find Product Script
        for (_i=0; _i<productObject.Length; _i++)
        {
			saveBtnPos[_i] = new ProductPos();
			if (productObject[_i])
				productScript[_i] = productObject[_i].GetComponent<ProductData>();
        }

        // Save Good Icon Position
        if (useThreeIcon)
        {
            // Three-column layout: slots 0-2 keep their own positions, and slots 3-5 take the x of
            // the slot three places earlier with their own y.
            for (_i=0; _i<productObject.Length; _i++)
            {
                if (_i < 3)
                    saveBtnPos[_i].btnPos = productScript[_i].buttonTexture.pixelInset;
                else if (_i < 6)
                {
                    saveBtnPos[_i].btnPos = productScript[_i - 3].buttonTexture.pixelInset;
                    saveBtnPos[_i].btnPos.y = productScript[_i].buttonTexture.pixelInset.y;
                }
            }
            // Slot 3's row height is taken from slot 7's button.
            saveBtnPos[3].btnPos.y = productScript[7].buttonTexture.pixelInset.y;
        }
        else
        {
            // Four-column layout: slots 4-7 keep their own positions, and slots 0-3 take the x of
            // the slot four places later with their own y. For example, position 1 gets slot 5's x
            // and slot 1's y.
            for (_i=0; _i<productObject.Length; _i++)
            {
                if (_i < 4)
                {
                    saveBtnPos[_i].btnPos = productScript[_i + 4].buttonTexture.pixelInset;
                    saveBtnPos[_i].btnPos.y = productScript[_i].buttonTexture.pixelInset.y;
                }
                else if (_i < 8)
                    saveBtnPos[_i].btnPos = productScript[_i].buttonTexture.pixelInset;
            }
        }
        
        // Packs the visible products into consecutive positions. If slot 4 is hidden, slots 5, 6
        // and 7 move into positions 4, 5 and 6.
        checkAllButtonPos();

        // MyStoreKit Setting
        // If product registration is not IAP Server ... don't use MyStoreKit, don't play purchase effective sound
		myStoreKit = ConstInstance.pMyStoreKit;
		// Ownership checks need the store handler, so with no store nothing is marked owned here.
		if (myStoreKit != null) {

			myStoreKit.nowProductQuantity();
			// already purchase check move always!
			if (ConstInstance.GetIAPFilesExist())
					setRemoveAD();
			// An item counts as owned when the store refuses to sell it again or the saved player
			// data already records it.
			if (!myStoreKit.checkCanToPurchase (IAPData.Item_Idx_UnlockAllStages) || ConstInstance.GetIsPassAllStages ())
					SetAllStagePass ();
			if (!myStoreKit.checkCanToPurchase (IAPData.Item_Idx_FreeBullets) || ConstInstance.playerInfo.freeBullet)
					fillAllBullet ();
			if (!myStoreKit.checkCanToPurchase (IAPData.Item_Idx_FreeGrenades) || ConstInstance.playerInfo.freeGrenade)
					fillAllGrenade ();
		}

        // Default Check Before Scene!
        if (ConstInstance.iapDefaultIdx == IAPData.Item_Idx_FreeBullets || ConstInstance.iapDefaultIdx == IAPData.Item_Idx_FreeGrenades)
        {
            ConstInstance.beforeSceneName = "GameLevelSelect";
            backlevelName = ConstInstance.beforeSceneName;
        }

        // The default store id is used directly as a slot index into productScript and
        // productDataTexture.
        OnButtonChoose(ConstInstance.iapDefaultIdx);
        
        // xPlay Check!
        xplayInput = ConstInstance.GetXPlayInputObject();
        xplayUI = ConstInstance.GetXPlayUIObject();

		// Registers back as kind 0 index 0 and the visible products as kind 1 indices 1, 2, … in
		// slot order, so keypad indices match the packed grid.
		if (xplayUI != null) {
						xplayUI.Init ();
						xplayUI.Add (backTexture.gameObject, 0, 0);
						int _idx = 0;
						for (_i=0; _i<productObject.Length; _i++)
			                {
			                    if (productObject[_i] && productObject[_i].activeSelf)
			                    {
			                        xplayUI.Add(productScript[_i].buttonTexture.gameObject, 1, 1 + _idx);
			                        _idx++;
			                    }
			                }

						xplayUI.SetObjectMaxKind ();
						xplayUI.SetObjectMaxIndex (1);

						// When the default has no UI position or is already owned, focus goes to
						// UI index 2 and slot 1 is selected instead.
						int _ui_idx = getUIIndex (ConstInstance.iapDefaultIdx);
						if (_ui_idx == -1) {
								xplayUI.SetShowEffectObject (1, 2);
								OnButtonChoose (1);
						} else {
								if (!getProductHave(_ui_idx))
									xplayUI.SetShowEffectObject (1, 1 + _ui_idx);
								else {
									xplayUI.SetShowEffectObject (1, 2);
									OnButtonChoose (1);
								}	
						}		
				}
    }


	/// <summary>
	/// The callbacks are static, so registering here points them at this instance; another instance
	/// enabled later would replace them.
	/// </summary>
	public void OnEnable()
	{
		/// コールバックを用意(非同期処理結果通知などに対応!)
		MyStoreKitEventHandler.purchaseFailedDo       = delegate() {    purchaseFailedDo(); };
		MyStoreKitEventHandler.purchaseCancelDo       = delegate() {    purchaseCancelDo(); };
		MyStoreKitEventHandler.purchaseUpdateDataDo   = delegate(int idx) { purchaseUpdateDataDo(idx);  };
	}

	/// <summary>
	/// Clearing the callbacks keeps store results from reaching this screen once it is disabled.
	/// </summary>
	public void OnDisable()
	{
		MyStoreKitEventHandler.purchaseFailedDo       = null;
		MyStoreKitEventHandler.purchaseCancelDo       = null;
		MyStoreKitEventHandler.purchaseUpdateDataDo   = null;
	}

	// 구매 실패
	public void purchaseFailedDo()
	{
		// Ends the wait almost at once, and clearing isTimeUp makes Update skip the recovery and
		// the failure report.
		if(Debug.isDebugBuild)	Debug.Log(" purchaseFailedDo !!" );

		waitToContinueCnt = 0.1f;
		isTimeUp = false;			// 실패를 하면.. 즉시 종료를 해준다.
	}

	// 구매 취소
	public void purchaseCancelDo()
	{
		// Handled like a failure: a short countdown with no recovery.
		if(Debug.isDebugBuild)	Debug.Log( " purchaseCancelDo !!" );

		waitToContinueCnt = 0.1f;
	    isTimeUp = false;
	}

	// 구매 완료
	public void purchaseUpdateDataDo(int idx)
	{
		// SetPurchaseWork applies the item and resets waitToContinueCnt to 0, so the timeout block
		// in Update does not run after a success.
		if(Debug.isDebugBuild)	Debug.Log(" purchaseUpdateDataDo !! idx : " + idx );
		waitToContinueCnt = 0.1f;
	    isTimeUp = false;
		SetPurchaseWork(idx);	
	}






	/// <summary>
	/// The first call keeps the AudioSource that AudioDynamicObject returns, and later calls reuse
	/// it.
	/// </summary>
	public void PlaySound (int idx) 
	{
		if (playSoundScript != null)
		{
			if (myAudioSource == null)
				myAudioSource = playSoundScript.PlaySound(idx);
			else
				playSoundScript.PlaySound(myAudioSource, idx);
		}
	}


    // Update is called once per frame
    public void Update()
    {
        // Back input leaves the scene before any other input or timeout handling this frame.
        if (Utility.onBack_check())		{ OnButtonReturn(); return; }
    
		// Runs once when the purchase wait reaches zero: it restores the buttons, refreshes the
		// store's quantities and settles the outcome.
		if (waitToContinueCnt>0)
		{
			waitToContinueCnt -= Time.deltaTime;
			if (waitToContinueCnt <= 0)
			{
				if(Debug.isDebugBuild)	Debug.Log( "Purchase  - Time UP!" ) ;
				waitToContinueCnt = 0;

			        backTexture.enabled = true;
			        buyTexture.enabled = true;
			        loadingTexture.enabled = false;
			
			        myStoreKit.nowProductQuantity();
			
					// No callback arrived, but the store shows a quantity mismatch for the saved
					// item, so the purchase is applied here.
					if (savePurchaseIdx != 0 && isTimeUp && myStoreKit.getProductQuantityMiss(savePurchaseIdx))
					{
						IAPData.instance.PurchaseWork(savePurchaseIdx);
						SetPurchaseWork(savePurchaseIdx);
						isTimeUp = false;
					}
			
					// Each one-time item the store no longer sells is treated as bought; it is
					// shown as owned only when no callback has already done so.
					if (!myStoreKit.checkCanToPurchase(IAPData.Item_Idx_UnlockAllStages))
					{
						if (isTimeUp)
							SetPurchaseWork(IAPData.Item_Idx_UnlockAllStages);
						IAPData.instance.PurchaseWork(IAPData.Item_Idx_UnlockAllStages);
					}
			
					if (!myStoreKit.checkCanToPurchase(IAPData.Item_Idx_FreeBullets))
					{
						if (isTimeUp)
							SetPurchaseWork(IAPData.Item_Idx_FreeBullets);
						IAPData.instance.PurchaseWork(IAPData.Item_Idx_FreeBullets);
					}
			
					if (!myStoreKit.checkCanToPurchase(IAPData.Item_Idx_FreeGrenades))
					{
						if (isTimeUp)
							SetPurchaseWork(IAPData.Item_Idx_FreeGrenades);
						IAPData.instance.PurchaseWork(IAPData.Item_Idx_FreeGrenades);
					}
			
					// Still no callback after all these checks, so the store is told the purchase
					// failed.
					if (isTimeUp)
					{
						myStoreKit.setBuyFailedInfo();
						isTimeUp = false;
					}
					
						
					
				// Moves focus off the selected product if it is now owned, and hides buy once
				// everything is owned.
				checkUIFunctionHave(buttonIndex);
			}
		}
		
		bool xplayState = true;
		if (xplayInput != null)		xplayState = xplayInput.GetKeyboardState();
        if (xplayUI != null)
        {
		    int _idx = 0;
		    int _ui_idx = 0;
		    int _i = 0;

		    xplayUI.ShowEffect(xplayState);
		
		    // Keypad input is ignored while a purchase is pending.
		    if (waitToContinueCnt != 0)
		        return;
			
			/// X Button
			
			if( Utility.onXBtn_check() )
			{
				if( xplayUI.Kind == 1 )
				{
					if(xplayUI.Index >= 1 && xplayUI.Index < 9)
					{
		                if(productScript[buttonIndex].isHave == false ) 	OnButtonBuy(iapIndexList[buttonIndex]);
		                if (xplayUI.CheckObjectEnable(2, 9)) 	xplayUI.SetShowEffectObject(2, 9);
		                                   
		                xplayUI.SetObjectMaxIndex(xplayUI.Kind);
		                                              
		                xplayUI.ChangeObjectEnable(2, 9, false);
					}
				} else if(xplayUI.Index == 9)
				{
	                if(productScript[buttonIndex].isHave == false ) 	OnButtonBuy(iapIndexList[buttonIndex]); 
				} else OnButtonReturn();
			}
			
			/// UP
			
			if( Utility.onUpArrow_check() )
			{
				PlaySound(0);
				if (xplayUI.Kind == 1)
				{
					if (useThreeIcon)
					{
						if (xplayUI.Index >= 1 && xplayUI.Index < 4) 
						{
							xplayUI.Kind = 0;
							xplayUI.Index = 0;
						} else {
							if (xplayUI.CheckObjectEnable(1, xplayUI.Index-3))
							{
								xplayUI.Kind = 1;
								xplayUI.Index = xplayUI.Index-3;
							} else {
								xplayUI.Kind = 0;
								xplayUI.Index = 0;
							}
						}
					} else {
						if (xplayUI.Index >= 1 && xplayUI.Index < 5) 
						{
							xplayUI.Kind = 0;
							xplayUI.Index = 0;
						} else {
							if (xplayUI.CheckObjectEnable(1, xplayUI.Index-4))
							{
								xplayUI.Kind = 1;
								xplayUI.Index = xplayUI.Index-4;
							} else {
								xplayUI.Kind = 0;
								xplayUI.Index = 0;
							}
						}
					}
				} else if( xplayUI.Kind == 0)
				{
					if (xplayUI.CheckObjectEnable (2, 9)) {
							xplayUI.Kind = 2;
							xplayUI.Index = 9;
					} else {
			                    for (_i=0; _i<useIconNumber; _i++)
			                    {
			                        if (!getProductHave(useIconNumber - 1 - _i)) break;
			                    }
			                    // If every product is owned, focus stays where it is.
			                    if(_i<useIconNumber)
								if (xplayUI.CheckObjectEnable(1, 1 + useIconNumber-1- _i)) {
										xplayUI.Kind = 1;
										xplayUI.Index = 1 + (useIconNumber-1) - _i;
								} else
								{
										xplayUI.Kind = 1;
										xplayUI.Index = 1;
								} 
					}
            	} else if( xplayUI.Kind == 2)
				{
                    for (_i=0; _i<useIconNumber; _i++)
                    {
                        if (!getProductHave(useIconNumber - 1 - _i)) break;
                    }
                    if(_i<useIconNumber) {
						if (xplayUI.CheckObjectEnable(1, 1 + useIconNumber-1- _i)) {
							xplayUI.Kind = 1;
							xplayUI.Index = 1 + (useIconNumber-1) - _i;
						} else {
							xplayUI.Kind = 1;
							xplayUI.Index = 1;
						}
                    } else {
						xplayUI.Kind = 0;
						xplayUI.Index = 0;						
					}
				}
				
                // Converts the 1-based keypad index into a slot by counting active productObjects,
                // then selects that slot. The same mapping follows every move below.
                if (xplayUI.Kind == 1 )
                {
                    _ui_idx = xplayUI.Index - 1;
                    _idx = 0;
                    for (_i=0; _i<productObject.Length; _i++)
                    {
                        if (productObject[_i].activeSelf)
                        {
                            if ((_idx++) == _ui_idx)
                            {
                                OnButtonChoose(productScript[_i].itemIndex);
                                break;
                            }
                        }
                    }
                }
                xplayUI.SetShowEffectObject(xplayUI.Kind, xplayUI.Index);
                xplayUI.SetObjectMaxIndex(xplayUI.Kind);
			} else if( Utility.onDownArrow_check() )
			{
				// down
				PlaySound(0);
				// Down from the bottom row goes to buy, or to back if buy is disabled. From the
				// top row it moves one row down: in three columns, index 2 gives _idx 4 and index
				// 5, falling to buy if that entry is disabled.
				if (xplayUI.Kind == 1)
				{
						if (useThreeIcon)
						{
							if (xplayUI.Index >= 4 && xplayUI.Index < 7) 
							{
								if (xplayUI.CheckObjectEnable(2, 9))
								{
									xplayUI.Kind = 2;
									xplayUI.Index = 9;
								} else {
									xplayUI.Kind = 0;
									xplayUI.Index = 0;
								}
							} else {
								_idx = xplayUI.Index + 3 - 1;
								if (_idx < useIconNumber)
								{
									if (xplayUI.CheckObjectEnable(1, _idx+1))
									{
										xplayUI.Kind = 1;
										xplayUI.Index = _idx+1;
									} else {
										xplayUI.Kind = 2;
										xplayUI.Index = 9;
									}
								} else 
								{
									if (xplayUI.CheckObjectEnable(2, 9))
									{
										xplayUI.Kind = 2;
										xplayUI.Index = 9;
									} else {
										xplayUI.Kind = 0;
										xplayUI.Index = 0;
									}
								}
							}
						} else {
							if (xplayUI.Index >= 5 && xplayUI.Index < 9) 
							{
								if (xplayUI.CheckObjectEnable(2, 9))
								{
									xplayUI.Kind = 2;
									xplayUI.Index = 9;
								} else {
									xplayUI.Kind = 0;
									xplayUI.Index = 0;
								}
							} else {
								_idx = xplayUI.Index + 4 - 1;
								if (_idx < useIconNumber)
								{
									if (xplayUI.CheckObjectEnable(1, _idx+1))
									{
										xplayUI.Kind = 1;
										xplayUI.Index = _idx+1;
									} else {
										xplayUI.Kind = 2;
										xplayUI.Index = 9;
									}
								} else 
								{
									if (xplayUI.CheckObjectEnable(2, 9))
									{
										xplayUI.Kind = 2;
										xplayUI.Index = 9;
									} else {
										xplayUI.Kind = 0;
										xplayUI.Index = 0;
									}
								}
							}
						}
				} else if( xplayUI.Kind == 0)
				{
	                for (_i=0; _i<useIconNumber; _i++)
	                {
	                    if (!getProductHave(_i)) break;
	                }
	                if(_i<useIconNumber) {
						if (xplayUI.CheckObjectEnable(1, 1 + _i)) {
							xplayUI.Kind = 1;
							xplayUI.Index = 1 + _i;
						} else {
	                    	xplayUI.Kind = 2;
	                    	xplayUI.Index = 9;
						}
	                } else {
	                	xplayUI.Kind = 2;
	                    xplayUI.Index = 9;
					}
            	} else if( xplayUI.Kind == 2)
				{
                    if (xplayUI.CheckObjectEnable(0, 0))
                    {
                        xplayUI.Kind = 0;
                        xplayUI.Index = 0;
                    }
				}
				
                if (xplayUI.Kind == 1)
                {
                    _ui_idx = xplayUI.Index - 1;
                    _idx = 0;
                    for (_i=0; _i<productObject.Length; _i++)
                    {
                        if (productObject[_i].activeSelf)
                        {
                            if ((_idx++) == _ui_idx)
                            {
                                OnButtonChoose(productScript[_i].itemIndex);
                                break;
                            }
                        }
                    }
                }
                xplayUI.SetShowEffectObject(xplayUI.Kind, xplayUI.Index);
                xplayUI.SetObjectMaxIndex(xplayUI.Kind);
			}
			
			/// Left
			
			if( Utility.onLeftArrow_check() )
			{
				// The index is saved so the move sound plays only when focus actually changed.
				int _onItemIdx = xplayUI.Index;
				
				if (xplayUI.Kind == 1)
				{
					if (useThreeIcon)
					{
						// Left moves within the current row and wraps, trying up to one row's
						// width of candidates and skipping disabled entries. In three columns,
						// index 4 gives _ui_idx 2, below 3, so it becomes 5 and focus wraps to
						// index 6.
						for (_i=0; _i<3; _i++)
						{
							_ui_idx = (xplayUI.Index-1) - 1 - _i;
							if (xplayUI.Index<4)
							{
								if (_ui_idx<0)	_ui_idx += 3;
							} else if (xplayUI.Index>3)
							if (_ui_idx<3) _ui_idx += 3;
							
							if (xplayUI.CheckObjectEnable(1, 1 + _ui_idx))
							{
								xplayUI.Kind = 1;
			                   	xplayUI.Index = 1 + _ui_idx;
								break;
							}
						}
					} else {
						// In four columns, index 1 gives _ui_idx -1, which becomes 3, so focus
						// wraps to index 4.
						for (_i=0; _i<4; _i++)
						{
							_ui_idx = (xplayUI.Index-1) - 1 - _i;
							if (xplayUI.Index<5)
							{
								if (_ui_idx<0)	_ui_idx += 4;
							} else if (xplayUI.Index>4)
							if (_ui_idx<4) _ui_idx += 4;
							
							if (xplayUI.CheckObjectEnable(1, 1 + _ui_idx))
							{
								xplayUI.Kind = 1;
			                   	xplayUI.Index = 1 + _ui_idx;
								break;
							}
						}
					}
					
	                if (xplayUI.Kind == 1 )
	                {
	                    _ui_idx = xplayUI.Index - 1;
	                    _idx = 0;
	                    for (_i=0; _i<productObject.Length; _i++)
	                    {
	                        if (productObject[_i].activeSelf)
	                        {
	                            if ((_idx++) == _ui_idx)
	                            {
	                                OnButtonChoose(productScript[_i].itemIndex);
	                                break;
	                            }
	                        }
	                    }
	                }
	                xplayUI.SetShowEffectObject(xplayUI.Kind, xplayUI.Index);
	                xplayUI.SetObjectMaxIndex(xplayUI.Kind);
				}
				
				if (_onItemIdx != xplayUI.Index)	PlaySound(0);
			} else if( Utility.onRightArrow_check() )
			{
				int _onItemIdx = xplayUI.Index;
				
				if (xplayUI.Kind == 1)
				{
					if (useThreeIcon)
					{
						// Right is the mirror of left. In three columns, index 3 gives _ui_idx 3,
						// above 2, so it becomes 0 and focus lands on index 1.
						for (_i=0; _i<3; _i++)
						{
							_ui_idx = (xplayUI.Index+1) - 1 + _i;
							if (xplayUI.Index<4)
							{
								if (_ui_idx>2)	_ui_idx -= 3;
							} else if (xplayUI.Index>3)
							if (_ui_idx>5) _ui_idx -= 3;
							
							if (xplayUI.CheckObjectEnable(1, 1 + _ui_idx))
							{
								xplayUI.Kind = 1;
			                   	xplayUI.Index = 1 + _ui_idx;
								break;
							}
						}
					} else {
						// In four columns, index 4 gives _ui_idx 4, above 3, so it becomes 0 and
						// focus wraps to index 1.
						for (_i=0; _i<4; _i++)
						{
							_ui_idx = (xplayUI.Index+1) - 1 + _i;
							if (xplayUI.Index<5)
							{
								if (_ui_idx>3)	_ui_idx -= 4;
							} else if (xplayUI.Index>4)
							if (_ui_idx>7) _ui_idx -= 4;
							
							if (xplayUI.CheckObjectEnable(1, 1 + _ui_idx))
							{
								xplayUI.Kind = 1;
			                   	xplayUI.Index = 1 + _ui_idx;
								break;
							}
						}
					}
						
	                if (xplayUI.Kind == 1 )
	                {
	                    _ui_idx = xplayUI.Index - 1;
	                    _idx = 0;
	                    for (_i=0; _i<productObject.Length; _i++)
	                    {
	                        if (productObject[_i].activeSelf)
	                        {
	                            if ((_idx++) == _ui_idx)
	                            {
	                                OnButtonChoose(productScript[_i].itemIndex);
	                                break;
	                            }
	                        }
	                    }
	                }
	                xplayUI.SetShowEffectObject(xplayUI.Kind, xplayUI.Index);
	                xplayUI.SetObjectMaxIndex(xplayUI.Kind);
	
					if (_onItemIdx != xplayUI.Index)	PlaySound(0);
				}
			}
			
		}
			
        /// Back Button Focus Check!
	    if (Utility.onButtonFocused_check(backButton, ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED))
	    {
		    if(xplayUI != null && waitToContinueCnt == 0)
		    {
				if (xplayUI.Index != 0 || xplayUI.Kind != 0)
				{
					xplayUI.SetShowEffectObject(0, 0);
					xplayUI.OriginalColor = ConstParameter.COLOR_NORMAL;
					xplayUI.SetObjectMaxIndex(0);
				}
		    }
			
            if (Utility.onButtonClicked_check(backButton, ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED))
                OnButtonReturn();
        }

        /// Buy Button Focus Check!
        if(buttonIndex != -1)
        {
            if (Utility.onButtonFocused_check(buyButton, ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED))
            {
				if(xplayUI != null && waitToContinueCnt == 0 && xplayUI.CheckObjectEnable(2, 9))
				{
					if (xplayUI.Index != 9 || xplayUI.Kind != 2)
					{
						xplayUI.SetShowEffectObject(2, 9);
						xplayUI.OriginalColor = ConstParameter.COLOR_NORMAL;
						xplayUI.SetObjectMaxIndex(0);
					}
				}

                if (Utility.onButtonClicked_check(buyButton, ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_CLICKED) && 
                    productScript[buttonIndex].isHave == false)                
                    OnButtonBuy(iapIndexList[buttonIndex]);
            }
        }
    }


    // Back Button
    public void OnButtonReturn()
    {
		PlaySound(3);

		if (xplayUI != null)
			xplayUI.Release ();

		if (backlevelName == "MainMenu") {
						Application.LoadLevel (LevelLoadFade.GetSceneVersion (backlevelName));
				} else {
						LevelLoadFade.FadeAndLoadLevel (backlevelName, 0.5f);
				}
    }

    /// <summary>
    /// Takes ownership from the slot's ProductData.
    /// </summary>
    public void OnButtonChoose(int idx) { OnButtonChoose(idx, productScript[idx].isHave); }

    /// <summary>
    /// Buy is hidden for slot 0 and for owned products. In xplayUI the buy entry is only ever
    /// enabled here; other code disables it.
    /// </summary>
    public void OnButtonChoose(int idx, bool hasBuy)
    {
        buttonIndex = idx;
        buyTexture.enabled = ((idx != 0 && !hasBuy) ? true : false);
		if (xplayUI != null)
		{
    	         if(buyTexture.enabled)    xplayUI.ChangeObjectEnable(2, 9, buyTexture.enabled);
		}

        productDataGUITexture.enabled = true;
        productDataGUITexture.texture = productDataTexture[buttonIndex];

        // Moves the focus frame onto the chosen product's button.
        focusGUITexture.pixelInset = productScript[idx].buttonTexture.pixelInset;
    }

    /// <summary>
    /// Starts a store purchase for a store id; -1 is ignored, and so is any request while another
    /// purchase is pending.
    /// </summary>
    public void OnButtonBuy(int idx)
    {
        bool idxResult = true;

        if (idx == -1)
        {
			if(Debug.isDebugBuild)	Debug.Log("OnButtonBuy - idx = -1");
            return;
        }

        if (waitToContinueCnt > 0)
            return;

        PlaySound(0);
        loadingTexture.enabled = true;

		if (myStoreKit != null)
		{

			// Only an accepted request starts the wait; otherwise the loading image is hidden
			// again at once.
			if (myStoreKit.purchaseProduct( idx ) == idxResult)
			{
				savePurchaseIdx = idx;
				backTexture.enabled = false;
				buyTexture.enabled = false;
				waitToContinueCnt = waitToContinue;
				isTimeUp = true;
			}
			else
			{
				loadingTexture.enabled = false;
			}
		}
    }


    // update Money
    public void updateMoney(int useMoney)
    {
        ConstInstance.setPlayerMoney(useMoney);
        boardMoney.text = string.Empty + ConstInstance.getPlayerMoney();

        if (ConstInstance.getPlayerMoney() != 0)
            boardMoney.material.color = Color.white;
        else
            boardMoney.material.color = Color.red;

		ConstInstance.storeData(StoreDataType.PlayerInfo, true);
    }


    /// <summary>
    /// Each of these marks one fixed slot as owned on screen.
    /// </summary>
    private void setRemoveAD()
    {
        productScript[removeADIdx].showHaveProduct();
    }
    private void SetAllStagePass()
    {
        productScript[allStagePassIdx].showHaveProduct();
    }
    private void fillAllBullet()
    {
        productScript[fillAllBulletIdx].showHaveProduct();
    }
    private void fillAllGrenade()
    {
        productScript[fillAllGrenadeIdx].showHaveProduct();
    }

    /// Reset Button position
    private void checkAllButtonPos()
    {
        int i, _idx = 0;
        for (i=0; i<productObject.Length; i++)
        {
            if (productObject[i].activeSelf)
            {
                productScript[i].buttonTexture.pixelInset = saveBtnPos[_idx].btnPos;
                productScript[i].haveTexture.pixelInset = saveBtnPos[_idx].btnPos;
                _idx++;
            }
        }
    }

    /// Purchase Setting
    private void SetPurchaseWork(int idx)
    {
        if (idx == IAPData.Item_Idx_Gold1 || idx == IAPData.Item_Idx_Gold2 || idx == IAPData.Item_Idx_Gold3 || idx == IAPData.Item_Idx_Gold4)
        {
            updateMoney(0);
            buyTexture.enabled = true;
        }
        else if (idx == IAPData.Item_Idx_UnlockAllStages)
        {
            SetAllStagePass();
            checkAllButtonPos();
            buyTexture.enabled = false;
        }
        else if (idx == IAPData.Item_Idx_FreeBullets)
        {
            fillAllBullet();
            checkAllButtonPos();
            buyTexture.enabled = false;
        }
        else if (idx == IAPData.Item_Idx_FreeGrenades)
        {
            fillAllGrenade();
            checkAllButtonPos();
            buyTexture.enabled = false;
        }

        // Runs after every purchase type, so any purchase also marks the remove-ads slot as owned.
        setRemoveAD();

        // Ends any pending wait and brings back the back button.
        waitToContinueCnt = 0;
        backTexture.enabled = true;
        loadingTexture.enabled = false;
    }


    // get Product Index
    public bool getProductHave(int ui_idx)
    {
        bool _result = false;
        int i=0, _idx = 0;
        for (i=0; i<productObject.Length; i++)
        {
            if (productObject[i].activeSelf)
            {
                _idx++;
                if (_idx == ui_idx + 1)
                {
                    _result = productScript[i].isHave;
                    break;
                }
            }
        }
        return _result;
    }
    /// <summary>
    /// Maps a 0-based UI position to its slot index the same way, returning -1 when the position is
    /// past the last active slot.
    /// </summary>
    public int getProductIndex(int ui_idx)
    {
        // 값이 없을 경우.. return int값 -1!!
        int _result = -1;
        if (ui_idx >= productObject.Length) return _result;
        int i=0, _idx = 0;
        for (i=0; i<productObject.Length; i++)
        {
            if (productObject[i].activeSelf)
            {
                _idx++;
                if (_idx == ui_idx+1)
                {
                    _result = i;
                    break;
                }
            }
        }
        return _result;
    }
    /// <summary>
    /// Counts active slots up to and including _idx and returns the UI position of the last active
    /// one. With slot 4 hidden, 5 gives 4, while 4 gives 3, the position of slot 3.
    /// </summary>
    public int getUIIndex(int _idx)
    {
        int _result = -1;
        int _ui = 0;
        if (_idx >= productObject.Length) return _result;
        int i=0;
        for (i=0; i<_idx+1; i++)
        {
            if (productObject[i].activeSelf)
            {
                _result = _ui;
                _ui++;
            }
        }
        return _result;
    }

    // set UI Focused Setting
    public void setUIFunctionFocused(int _idx)
    {
	    if(xplayUI != null && waitToContinueCnt == 0)
	    {
        	int _ui_idx = getUIIndex(_idx);
	    	if (_ui_idx == -1) return;
	    	_ui_idx += 1;
            if (xplayUI.Index != _ui_idx || xplayUI.Kind != 1) 
            {
                xplayUI.SetShowEffectObject(1, _ui_idx);
				xplayUI.OriginalColor = productScript[_idx].isHave? productScript[_idx].color : productScript[_idx].color_focus;
                xplayUI.SetObjectMaxIndex(1);
            }
        }
    }
    /// <summary>
    /// If the selected slot is owned, focus jumps to the first unowned UI position and selects it,
    /// or goes to back when none remains.
    /// </summary>
    public void checkUIFunctionHave(int _idx) 
    {
        int _useboughts = 0;
        int _itemValueBoughts = 0;
        if (xplayUI != null)
        {
            if (productObject[_idx].activeSelf && productScript[_idx].isHave)
            {
                for (_useboughts=0; _useboughts<useIconNumber; _useboughts++)
                {
                    if ((getProductHave(_useboughts) == false) && xplayUI.CheckObjectEnable(1, _useboughts + 1))
                    {
		                xplayUI.SetShowEffectObject(1, _useboughts + 1);
		                xplayUI.SetObjectMaxIndex(xplayUI.Kind);

                        _itemValueBoughts = getProductIndex(_useboughts);
                        if (_itemValueBoughts != -1)
                            OnButtonChoose(_itemValueBoughts);
                        break;
                    }
                }
                if (_useboughts == useIconNumber)
                {
					xplayUI.SetShowEffectObject(0, 0);
					xplayUI.SetObjectMaxIndex(xplayUI.Kind);
                }
            }
        }

        // IAP 다 구매했나?
        _useboughts = 0;
        _itemValueBoughts = 0;
        // Counts owned visible products; when this equals useIconNumber, nothing is left to buy,
        // so buy and the focus frame are hidden.
        for (_itemValueBoughts=0; _itemValueBoughts<productObject.Length; _itemValueBoughts++)
        {
            if (productObject[_itemValueBoughts].activeSelf && productScript[_itemValueBoughts].isHave)
                _useboughts++;
        }

        // 다 구매했으면...
        if (_useboughts == useIconNumber)
        {
		    if(xplayUI != null)
		    {
                xplayUI.SetShowEffectObject(0, 0);
                xplayUI.SetObjectMaxIndex(xplayUI.Kind);
				xplayUI.ChangeObjectEnable(2, 9, false);
           	}
            buyTexture.enabled = false;        
            focusGUITexture.enabled = false;
        }
    }

	/// 실제로 구매시의 결제 페이지를 활성화.
	public IEnumerator  setPurchaseConfirm( bool _show )
	{
		isPurchaseConfirm = _show;

  		if( _show == true)
		{
				gui_money.guiTexture.texture = texture2D_money[buttonIndex];
		}

  		purchaseConfirmPage.SetActiveRecursively(_show);

		if(_show == false)
		{
		  yield return null;
		}
		
		waitToContinueCnt = (_show==false)?0 : 0.1f ;
	}
}
