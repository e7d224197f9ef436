/*
 * Drives a small-game result page. After a round, updateResults turns the round's counters into
 * displayed values, weighted scores, stars, best score and reward. It then saves progress and
 * decides what the fifth button shows. showGameResult and showAD switch the page and its ad object
 * on and off. Each frame, Update either waits and then shows queued unlock pop-ups one at a time,
 * or handles controller navigation and touch input over five buttons, dispatching to callbacks
 * that reload, change scene or open the store overlay. isPause, unlockPop and the tracked finger
 * and button are shared between these steps.
 */
using UnityEngine;
using System;
using Paladin.GUI;
using Paladin.Util;
using Paladin.Language;

/**
 *	Description:
 *		處理GameResultPage的Handler
 */

[Serializable]
public class SmallGameResultHandler: MonoBehaviour
{
	/// <summary>
	/// Index order matches the touch switch in Update: 0 try again, 1 store, 2 buy bullet, 3 quit,
	/// 4 next level or buy.
	/// </summary>
	public GUITexture[] buttonTextures = new GUITexture[5];
	/// <summary>
	/// Built in Awake with one CustomButton per texture, at the same index, so its length follows
	/// buttonTextures.
	/// </summary>
	private CustomButton[] pageButtons;

	public GUIText nextButtonText;
	public GUIText stageTexts;
	/// <summary>
	/// lineTexts are enabled only in en_US builds and localTextures in every other locale.
	/// Whichever set is active gives the left anchor from which updateResults places argTexts and
	/// scoreTexts[4].
	/// </summary>
	public GUIText[] lineTexts = new GUIText[5];
	public GUIText[] argTexts = new GUIText[4];
	public GUIText[] scoreTexts = new GUIText[6];
	public GUITexture[] starTexture = new GUITexture[3];
	public GUITexture[] localTextures = new GUITexture[7];
	public GUITexture[] newGUITextures = new GUITexture[2];
	
	/// <summary>
	/// Gap between a label's right edge and its value: 16 for en_US, 8 otherwise, multiplied by the
	/// current X scale in Awake.
	/// </summary>
	private float textOffset;

	public GameObject mainObject;
	private SmallGameControl gameControl;
	public GameObject pauseObject;
	private SmallGamePauseHandler gamePauseHandler;
	public GameObject gameStoreObject;
	private SmallGameStoreHandler gameStoreHandler;
	public GameObject gameUnlockObject;
	private GameUnlockHandler gameUnlockHandler;
	
	/// <summary>
	/// Seconds of real time that Update waits after checkUnlockPopUp before showing a pending
	/// unlock. realtimeSinceStartup is used, so the wait is not affected by Time.timeScale.
	/// </summary>
	private float PopUpHandleTime = 0.75f;
	private float WaitPopUpTime = 0.0f;
	private Vector2 currentLevel;

	[HideInInspector]
	public bool isStageChanged = false;
	[HideInInspector]
	public bool isShowNextLevel = false;
	[HideInInspector]
	public bool isShowUnlockPop = false;
	/// <summary>
	/// The first three entries hold a stage per unlock mode, with -1 meaning nothing pending.
	/// updateResults replaces the array with the result of updateLevelProgress and reads entry 3 ==
	/// 1 as a stage change.
	/// </summary>
	private int[] unlockPop = new int[]{ -1, -1, -1, -1 };

	//for xperia play
	protected XperiaPlayInput xplayInput;
	protected XperiaPlayUI xplayUI;
	/// <summary>
	/// For each page button i this holds {Index, Kind}, in that order, matching the Add calls in
	/// InitUI. For example, button 3 is {0, 1}: row 1, position 0.
	/// </summary>
	protected int[][] xplayFocusedList = new int[][]{ 
		new int[2], new int[]{ 1, 0 }, new int[]{ 2, 0 }, new int[]{ 0, 1 }, new int[]{ 1, 1 }  
	};
	
	/// <summary>
	/// While true, Update returns immediately. Each scene-changing callback sets it first so no
	/// more input is handled before the load.
	/// </summary>
	private bool isPause;
	/// <summary>
	/// Last value given to showAD. It starts as null, so the first call is never skipped as a
	/// repeat.
	/// </summary>
	private object isShowAD;
	private GameObject AdMobObject;

	//處理多點觸碰
	private int lastFingerId = -1;
	private int lastFocusId = -1;
	/// <summary>
	/// Set to false in updateResults, so button 2 is skipped by touch input and coloured disabled,
	/// which InitUI then also registers as disabled for the controller.
	/// </summary>
	private bool isBuyBullet;
	
	//for debug
	public int[] testArgs = new int[]{ 50, 75, 20, 1, 120 }; 
	/// <summary>
	/// Multipliers for args[2], the hit percentage, waves shown, and the per-unit clear bonus.
	/// </summary>
	private int[] ScoreWeight = new int[]{ 200, 100, 200, 10 };
	private int testHurtScoreUpBound = 1000;

	private InputControl playSoundScript;
	/**
	 * 系统音效
	 * 索引为ConstInstance.soundLabelList表
	 * 0：通用
	 * 1：退出/返回 按鈕
	 */

	public virtual void Awake()
	{
		//檢查UI
		gameControl = (SmallGameControl)mainObject.GetComponent( typeof( SmallGameControl ) );
		gamePauseHandler = (SmallGamePauseHandler)mainObject.GetComponent( typeof( SmallGamePauseHandler ) );
		gameStoreHandler = (SmallGameStoreHandler)gameStoreObject.GetComponent( typeof( SmallGameStoreHandler ) );
		gameUnlockHandler = (GameUnlockHandler)gameUnlockObject.GetComponent( typeof( GameUnlockHandler ) );
		
		pageButtons = new CustomButton[buttonTextures.Length];
		for( int i = 0; i < pageButtons.Length; ++i )
			pageButtons[i] = new CustomButton( buttonTextures[i] );

		xplayInput = ConstInstance.GetXPlayInputObject();
		xplayUI = ConstInstance.GetXPlayUIObject();


		for( int i = 0; i < lineTexts.Length; ++i ) {
			lineTexts[i].enabled = ( ConstInstance.buildLocal == Local.en_US );
		}
		for( int i = 0; i < localTextures.Length; ++i )
			localTextures[i].enabled = !( ConstInstance.buildLocal == Local.en_US ); 
		textOffset = ( ConstInstance.buildLocal != Local.en_US ) ? 8 : 16;
		textOffset *= ScreenParameter.getCurrentScaleX();
	}

	public virtual void Start()
	{
		GameObject player = GameObject.FindWithTag("Player");
		// Used only by PlaySound; if no InputControl is found, sounds are silently skipped.
		playSoundScript = (InputControl)player.GetComponentInChildren( typeof( InputControl ) );
		if( playSoundScript == null && Debug.isDebugBuild ) 
			Debug.Log(" InputControl is Empty!!");
	}

	public virtual void PlaySound( int idx )
	{
		if( playSoundScript != null )
			playSoundScript.PlayOtherSound( idx );
	}

	public virtual void showGameResult( bool isShow )
	{
		// The ad follows the page's visibility. When showing, the marker for new items is also
		// refreshed.
		showGameResult( isShow, isShow );
		if( isShow == true )
			updateNewGUITexture(); 
	}

	public virtual void showGameResult( bool isShowResult, bool isShowAD )
	{
		GameObject parent = this.gameObject;
		// Activates or deactivates this object and all its children. InitUI then rebuilds
		// controller focus for the shown page.
		parent.SetActiveRecursively( isShowResult );

		showAD( isShowAD );

		if( isShowResult == true )
			InitUI();
	}

	public virtual void showAD(object isShow)
	{
		// Repeated requests with the same value do nothing. A true creates the ad object only if
		// none is held, and a false destroys the held one.
		if( object.Equals( isShowAD, isShow ) )
			return;

		isShowAD = isShow;
		if( AdMobObject == null && object.Equals( isShow, true ) )
			AdMobObject = ConstInstance.CreateADGameObject( 
			                    DeviceOrientation.LandscapeRight,
			                    0,
			                    1,
			                    1,
			                    2,
			                    0,
			                    0
			                   );
		else
		{
			if( object.Equals( isShow, false ) )
			{
				GameObject.Destroy( AdMobObject );
			}
		}
	}

	public virtual void Reset()
	{
		// Only the finger is released. lastFocusId is left as is, but it is only consulted when
		// lastFingerId matches a live finger.
		lastFingerId = -1;
	}

	public virtual void Update()
	{
		if( isPause )
			return;

		// At most one pop-up is shown per frame, for the lowest mode still pending, and its entry
		// is cleared. For example, with {-1, 3, -1, 1}, mode 1 stage 3 appears after 0.75 s. The
		// flag stays true even once all entries are -1, so input below stays blocked until
		// checkUnlockPopUp runs again.
		if( isShowUnlockPop )
		{
			if( Time.realtimeSinceStartup - WaitPopUpTime > PopUpHandleTime )
			{
				for( int i = 0 ; i < 3 ; ++i )
					if( unlockPop[i] != -1 )
					{ 
						gameUnlockHandler.setDisplayData( this.gameObject, OptionMode.SmallGamePage1, i, unlockPop[i] );
						gameUnlockHandler.showPage(true); 
						unlockPop[i] = -1;
						return;
					}
			}
		}
		else
		{	
			//for xperia play controller
			bool show_ui = true;
			if( xplayInput != null )
				show_ui = xplayInput.GetKeyboardState();

			if( xplayUI != null )
			{
				xplayUI.ShowEffect( show_ui );
				//select event
				if( Utility.onXBtn_check() )
				{
					if( xplayUI.Kind == 0 )
					{
						if( xplayUI.Index == 0 )
							OnButtonTryAgain();
						else if( xplayUI.Index == 1 )
							OnButtonStore();
						else if( xplayUI.Index == 2 )
							OnButtonBuyBullet(2);
					}
					else
					{
						if( xplayUI.Index == 1 )
							OnButtonPlay();
						else
							OnButtonQuit();
					}
				}
				//control event
				if( Utility.onUpArrow_check() ) {
					PlaySound(0);
					if( xplayUI.Kind == 0 )
					{
						if( xplayUI.Index == 0 )
						{ //放棄
							xplayUI.Kind = 1;
							xplayUI.Index = 0;
						}
						else if( xplayUI.CheckObjectEnable( 1, 1 ) )
						{	//繼續
							xplayUI.Kind = 1;
							xplayUI.Index = 1;
						}
						else{
							xplayUI.Kind = 1;
							xplayUI.Index = 0;
						}
					}
					else
					{
						if( xplayUI.Index == 0 )
						{
							xplayUI.Kind = 0;
							xplayUI.Index = 0;
						}
						else if( xplayUI.Index == 1 )
						{
							if( xplayUI.CheckObjectEnable( 0, 2 ) ){ //升層
								xplayUI.Kind = 0;
								xplayUI.Index = 2;
							}else{   //商店
								xplayUI.Kind = 0;
								xplayUI.Index = 1;
							}
						}
					}
					xplayUI.SetShowEffectObject(xplayUI.Kind, xplayUI.Index);
					xplayUI.SetObjectMaxIndex(xplayUI.Kind);
				}else if( Utility.onDownArrow_check() ) {
					PlaySound(0);
					if( xplayUI.Kind == 0 )
					{
						if( xplayUI.Index == 0 )
						{ //放棄
							xplayUI.Kind = 1;
							xplayUI.Index = 0;
						}
						else if( xplayUI.CheckObjectEnable( 1, 1 ) )
						{	//繼續
							xplayUI.Kind = 1;
							xplayUI.Index = 1;
						}
						else{
							xplayUI.Kind = 1;
							xplayUI.Index = 0;
						}
					}
					else
					{
						if( xplayUI.Index == 0 )
						{
							xplayUI.Kind = 0;
							xplayUI.Index = 0;
						}
						else if( xplayUI.Index == 1 )
						{
							if( xplayUI.CheckObjectEnable( 0, 2 ) ){ //升層
								xplayUI.Kind = 0;
								xplayUI.Index = 2;
							}else{   //商店
								xplayUI.Kind = 0;
								xplayUI.Index = 1;
							}
						}
					}
					xplayUI.SetShowEffectObject(xplayUI.Kind, xplayUI.Index);
					xplayUI.SetObjectMaxIndex(xplayUI.Kind);
				}

				//左右鍵
				int lastIndex = 0;
				// The sound plays only when the index actually moved, so pressing against the end
				// of a row stays silent.
				if( Utility.onLeftArrow_check() )
				{						
					lastIndex = xplayUI.Index;
					xplayUI.NextIndexShowEffectObject(false);
					if( lastIndex != xplayUI.Index )
						PlaySound( 0 );
				}
				else if( Utility.onRightArrow_check() )
				{						
					lastIndex = xplayUI.Index;
					xplayUI.NextIndexShowEffectObject(true);
					if( lastIndex != xplayUI.Index )
						PlaySound( 0 );
				}				
			}
			
			int touchCount = Input.touchCount;
			//表示無觸碰，離開觸碰
			if( touchCount == 0 )
			{
				// With no touches, the finger is released so the next Began touch can claim a
				// button.
				Reset();
			}
			else
			{
				// Only the first touch is examined; other fingers are ignored.
				Touch touch = Input.GetTouch(0);
				
				if( Debug.isDebugBuild )
					Debug.Log( "->Input.touchCount=" + Input.touchCount + ",touch.fingerId = " + touch.fingerId + ",touch.phase=" + touch.phase + ",touch.position=" + touch.position + ",touch.deltaTime=" + touch.deltaTime );
				
				for( int i = 0; i < pageButtons.Length; ++i )
				{
					//檢查購買特殊子彈按鈕是否生效
					if( i == 2 && !isBuyBullet ){
						continue;
					}

					// A button is tested either when no finger is tracked and this touch has just
					// begun, or when the tracked finger is still on the button it began on. For
					// example, if finger 3 began on button 1, later frames test only button 1, so
					// dragging onto another button never moves focus.
					if( ( lastFingerId == -1 && touch.phase == TouchPhase.Began ) || ( lastFingerId == touch.fingerId && lastFocusId == i ) )
						if( Utility.onButtonFocused_check( pageButtons[i], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED ) )
						{
							//for xperia play controller
							if( lastFingerId == -1 && touch.phase == TouchPhase.Began )
							{
								lastFingerId = touch.fingerId;
								lastFocusId = i;
							}

							// Moves the controller highlight to the touched button so both inputs
							// agree on focus.
							if( xplayUI != null )
								if( xplayUI.Index != xplayFocusedList[i][0] || xplayUI.Kind != xplayFocusedList[i][1] )
								{
									xplayUI.SetShowEffectObject( xplayFocusedList[i][1], xplayFocusedList[i][0] );
									xplayUI.OriginalColor = ConstParameter.COLOR_NORMAL;		
									xplayUI.SetObjectMaxIndex( xplayFocusedList[i][1] );
								}

							if( Debug.isDebugBuild )
								Debug.Log( "GameResultHandler button focus = " + i );
							// An action fires only when the touch ends and the click check passes.
							// On other phases the loop stops at the focused button for this frame.
							if( touch.phase == TouchPhase.Ended )
							{
								if( Utility.onButtonClicked_check( pageButtons[i], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_NORMAL ) )
								{
									if( Debug.isDebugBuild )
										Debug.Log( "GameResultHandler button click = " + i );
									switch(i)
									{
										case 0:	//try again
											OnButtonTryAgain();
											break;
										case 1: //商店購買
											OnButtonStore();
											break;
										case 2: //buy bullet
											OnButtonBuyBullet( i );
											break;
										case 3: //quit
											OnButtonQuit();
											break;
										case 4: //next
											OnButtonPlay();
											break;
									}
									break;
								}
							}
							else
							{
								break;
							}
						}
				}
			}
		}	
	}

	/// <summary>
	/// args must have at least six entries, since index 5 is written. args[0] and args[5] are
	/// overwritten in place before the leaderboard update, so the caller's array changes.
	/// </summary>
	public virtual void updateResults( int[] args, bool isDead )
	{
		float pivot;
		Vector2 offset;
		Rect inset;
		//基礎資料顯示
		for( int i = 0; i < argTexts.Length; ++i )
		{
			//fine tune
			argTexts[i].text = string.Empty + args[i];
			if( ConstInstance.buildLocal == Local.en_US )
				pivot = lineTexts[i].pixelOffset.x + lineTexts[i].GetScreenRect().width;
			else
				pivot = localTextures[i].pixelInset.x + localTextures[i].GetScreenRect().width;
			offset = argTexts[i].pixelOffset;
			offset.x = pivot + textOffset;
			argTexts[i].pixelOffset = offset;
		}
		argTexts[0].text = string.Empty + args[2];
		// The integer division happens before rounding. For example, args[1]=7 and args[4]=9 gives
		// 700/9=77, shown as "77%". A zero or negative args[4] shows 0%.
		argTexts[1].text = string.Empty + ( ( args[4] <= 0 ) ? 0 : Mathf.RoundToInt( 100 * args[1] / args[4] ) ) + "%";
		// Shows one less than realWaveNumCnt; for example, 5 shows 4, and 0 shows 0 rather than
		// -1.
		if( gameControl.realWaveNumCnt > 0 )
			argTexts[2].text = string.Empty + ( gameControl.realWaveNumCnt - 1 );
		else
			argTexts[2].text = "0";
		//get current level

		stageTexts.enabled = ( ConstInstance.buildLocal == Local.en_US );

		currentLevel = ConstInstance.getCurrentLevel();

		//update GUIText
		int[] wd = new int[4];
		int score = 0;

		// Worked example: args[2]=12 gives 2400, 77% gives 7700, and 4 waves give 800, for a total
		// of 10900.
		wd[0] = args[2] * ScoreWeight[0];
		wd[1] = ( ( args[4] <= 0 ) ? 0 : Mathf.RoundToInt( 100 * args[1] / args[4] ) ) * ScoreWeight[1];
		if( gameControl.realWaveNumCnt > 0 )
			wd[2] = ( gameControl.realWaveNumCnt - 1 ) * ScoreWeight[2];
		else
			wd[2] = 0;
		
		//get score
		for( int i = 0; i < 3; ++i )
		{
			scoreTexts[i].text = string.Empty + wd[i];
			score += wd[i];
		}
		scoreTexts[3].text = string.Empty + score;
		
		//update evaluate star
		int evaluateUnit = ( isDead ) ? 0 : ConstInstance.updateEvaluateLevel( score );
		
		// Stars are enabled while evaluateUnit > i, so a value of 2 lights the first two. A death
		// always gives 0 stars.
		for( int i = 0; i < 3; ++i )
			starTexture[i].enabled = ( evaluateUnit > i );
		
		//update best score
		if( ConstInstance.buildLocal == Local.en_US )
			scoreTexts[4].text = StringLoader.getString(5) + ConstInstance.updateBestScore( ( evaluateUnit <= 0 ) ? 0 : score );
		else
		{
			scoreTexts[4].text = string.Empty + ConstInstance.updateBestScore( ( evaluateUnit <= 0 ) ? 0 : score );
			pivot = localTextures[5].pixelInset.x + localTextures[5].GetScreenRect().width + textOffset;
			offset = scoreTexts[4].pixelOffset;
			offset.x = pivot;
			scoreTexts[4].pixelOffset = offset;
		}

		//update clear bonus
		scoreTexts[5].text = ( !isDead ) ? ( args[2] * ScoreWeight[3] + " +" ) : ( args[2] * ScoreWeight[3] + string.Empty );
		starTexture[3].enabled = !isDead;
		
		if( !isDead )
		{
			// Layout chains left to right: the star icon sits 10 px after the bonus text, and the
			// capsule text 5 px after the star.
			pivot = scoreTexts[5].pixelOffset.x + scoreTexts[5].GetScreenRect().width + 10;
			inset = starTexture[3].pixelInset;
			inset.x = pivot;
			starTexture[3].pixelInset = inset;
		}
		
		// For example, 2 stars with a coefficient of 50 give 100. With args[2]=12 the text reads
		// "100 = 220", the same total added to money below.
		int capsule = evaluateUnit * ConstInstance.getEvaluateCoefficient();
		scoreTexts[6].text = !isDead ? ( capsule + " = " + ( args[2] * ScoreWeight[3] + capsule ) ) : string.Empty;

		if( !isDead )
		{
			pivot = starTexture[3].pixelInset.x + starTexture[3].GetScreenRect().width + 5;
			offset = scoreTexts[6].pixelOffset;
			offset.x = pivot;
			scoreTexts[6].pixelOffset = offset;
		}

		calcFieldPosition();	//計算位置

		//計算關卡資料
		if( evaluateUnit > 0 )
		{
			// Progress is updated only with at least one star. Otherwise unlockPop keeps its
			// previous content.
			unlockPop = ConstInstance.updateLevelProgress();
			isStageChanged = ( unlockPop[3] == 1 );
		}

		Vector2 nextLevel = ConstInstance.getNextLevel();

		// Three outcomes for button 4: a next level the build allows shows its name; otherwise a
		// purchasable build swaps in btnBuyFullGame, keeping the old texture for setPurchaseWork;
		// otherwise the button is hidden. If btnBuyFullGame is null in the second case, the button
		// is left untouched.
		if( nextLevel != Vector2.zero && ConstInstance.VersionLevelCheck( (int)nextLevel.x ) )
		{
			nextButtonText.text = ConstInstance.getNextLevelString();
			buttonTextures[4].enabled = true;
			isShowNextLevel = true;
		}
		else if( ConstInstance.GetCanBuyButton() )
		{
			if( btnBuyFullGame != null)
			{
				buttonTextures[4].enabled = true;
				saveBtnGUITexture = buttonTextures[4].texture;
				buttonTextures[4].texture = btnBuyFullGame;
				nextButtonText.text = string.Empty;
			}
		}
		else
		{
			buttonTextures[4].enabled = false;
			nextButtonText.text = string.Empty;
		}

		isBuyBullet = false;
		buttonTextures[2].color = ( !isBuyBullet ) ? ConstParameter.COLOR_DISABLED : ConstParameter.COLOR_NORMAL;

		//update money
		ConstInstance.updatePlayerMoney( args[2] * ScoreWeight[3] + capsule );

		//更新最佳記錄
		int timeArg = (int)Time.timeSinceLevelLoad;
		// Saving comes last so the best score, money, progress, leaderboard and achievement
		// updates above are all written together.
		args[0] = timeArg;
		args[5] = !isDead? 1:0; 
		ConstInstance.updateLeaderBoards( args );
		//刷新成就
		ConstInstance.checkArchievements();

		//存擋
		ConstInstance.writeFile();
	}

	public virtual void checkUnlockPopUp()
	{
		// Only the first pending mode matters here. It starts the timer that Update checks and
		// raises the flag, which blocks normal input.
		for( int i = 0; i < 3; ++i )
			if( unlockPop[i] != -1 ) 
			{
				if( Debug.isDebugBuild )
					Debug.Log( "SmallGameResultHandler unlock mode=" + i + ",stage=" + unlockPop[i] );
				isShowUnlockPop = true;
				WaitPopUpTime = Time.realtimeSinceStartup;
				return;
			}
		isShowUnlockPop = false;
	}

	/// <summary>
	/// Called after all result texts are set. It does nothing in this class.
	/// </summary>
	public virtual void calcFieldPosition()
	{
	}

	public virtual void setPause(bool pause)
	{
		// Pausing hides the ad. Resuming shows it again and re-registers the buttons with the
		// controller.
		isPause = pause;

		showAD(!pause);

		if( !pause )
			InitUI();
	}

	public virtual void setPurchaseWork()
	{

		Vector2 nextLevel = ConstInstance.getNextLevel();

		// Same next-level test as updateResults, used to restore the button. It puts back the
		// texture saved when btnBuyFullGame was swapped in, and restarts RotateSingleGUI on the
		// label if present.
		if( nextLevel != Vector2.zero && ConstInstance.VersionLevelCheck((int)nextLevel.x) )
		{
			nextButtonText.text = ConstInstance.getNextLevelString();
			buttonTextures[4].enabled = true;
			buttonTextures[4].texture = saveBtnGUITexture;
			
			isShowNextLevel = true;
			RotateSingleGUI rSingleGUI = (RotateSingleGUI)nextButtonText.gameObject.GetComponent( typeof( RotateSingleGUI ) );
			if( rSingleGUI != null )
				rSingleGUI.Start();

		}
		else
		{
			buttonTextures[4].enabled = false;
			nextButtonText.text = string.Empty;
		}
	}

	public virtual void resetHandler()
	{
		// Releases the tracked finger, hides the ad and resets the game control before leaving the
		// page.
		Reset();
		showAD( false );
		gameControl.reset(); 
	}

	//****** callback function for each button ******
	public virtual void OnButtonTryAgain()
	{
		isPause = true;
		resetHandler();
		PlaySound( 0 );
		// Reloads the current scene by name to restart the round.
		Application.LoadLevel( Application.loadedLevelName );
	}

	public virtual void OnButtonPlay()
	{
		isPause = true;
		//for xperia play controller
		if( xplayUI != null )
			xplayUI.Release();

		resetHandler();
		PlaySound( 0 );

		Vector2 nextLevel = ConstInstance.getNextLevel();
		
		// The next level is loaded from mainLevelName, chosen by game mode and that mode's
		// selected index, after setLevelIndex stores it. Otherwise the page pauses, which hides
		// the ad, and an IAP page is created with this object passed to it.
		if(  nextLevel != Vector2.zero && ConstInstance.VersionLevelCheck((int)nextLevel.x) )
		{
			ConstInstance.setLevelIndex( ConstInstance.getNextLevel() );
			LevelLoadFade.FadeAndLoadLevel( ConstInstance.mainLevelName[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex[(int)ConstInstance.gameMode]], 0.5f );
		}
		else
		{
			setPause(true);
			GameObject IAPObj = (GameObject)Instantiate(Resources.Load(LevelLoadFade.GetSceneVersion("Prefab/IAPPage")));
			IAPHandler iapHandler= (IAPHandler)IAPObj.GetComponent(typeof(IAPHandler));
			if(iapHandler != null)
				iapHandler.setDisplayData(this.gameObject);

		}
	}

	public virtual void OnButtonQuit()
	{
		isPause = true;
		//for xperia play controller
		if( xplayUI != null )
			xplayUI.Release();
		resetHandler();
		PlaySound( 1 );

		LevelLoadFade.FadeAndLoadLevel( "GameLevelSelect", 0.5f );
	}

	public virtual void OnButtonBuyBullet(int i)
	{
		// This does not pause. The result page is hidden while the ad stays on, and the button
		// colour is reset so it is not left focused.
		Reset();
		PlaySound( 0 );
		gameStoreHandler.showGameStore( true );
		pageButtons[i].reset( ConstParameter.COLOR_NORMAL );
		showGameResult( false, true );
	}

	public virtual void OnButtonStore()
	{
		isPause = true;
		//for xperia play controller
		if( xplayUI != null )
			xplayUI.Release();
		resetHandler();
		PlaySound( 0 );
		// Set before loading the store scene.
		ConstInstance.openStorefromGame = true;
		LevelLoadFade.FadeAndLoadLevel( "StoreMenu", 0.5f );
	}
	//****** callback function for each button ******

	//****** for xperiaPlay ******
	public virtual void InitUI()
	{
		bool test = true;

		if( xplayUI != null )
		{
			xplayUI.Init();
			for( int i = 0; i < buttonTextures.Length; ++i )
				if( buttonTextures[i].color != ConstParameter.COLOR_DISABLED ) 
					buttonTextures[i].color = ConstParameter.COLOR_NORMAL; 
			xplayUI.Add( buttonTextures[0].gameObject, 0, 0 );
			xplayUI.Add( buttonTextures[1].gameObject, 0, 1 );
			xplayUI.Add( buttonTextures[2].gameObject, 0, 2, ( buttonTextures[2].color != ConstParameter.COLOR_DISABLED ) );
			xplayUI.Add( buttonTextures[3].gameObject, 1, 0 );
			xplayUI.Add( buttonTextures[4].gameObject, 1, 1, buttonTextures[4].enabled );

			xplayUI.SetObjectMaxKind();
			if( buttonTextures[4].enabled == test )
			{
				xplayUI.SetObjectMaxIndex(1);
				xplayUI.SetShowEffectObject( 1, 1 );
			}
			else
			{
				xplayUI.SetObjectMaxIndex(0);
				xplayUI.SetShowEffectObject( 0, 0 );
			}
		}
	}
	//****** for xperiaPlay ******

	public virtual void updateNewGUITexture()
	{
		//update innerNewTexture
		bool[] getGunRemindState = ConstInstance.getGunRemindState();
		// The marker is shown when any of the first four remind flags is set.
		if( newGUITextures[0] != null )
			if( getGunRemindState[0] || getGunRemindState[1] || getGunRemindState[2] || getGunRemindState[3] )
				newGUITextures[0].enabled = true;
			else
				newGUITextures[0].enabled = false;
		else if( Debug.isDebugBuild )
			Debug.LogError("newGUITextures is Empty!");
	}

    /// <summary>
    /// Holds the next-level texture while btnBuyFullGame is displayed, so setPurchaseWork can
    /// restore it.
    /// </summary>
    private Texture saveBtnGUITexture;
    public Texture btnBuyFullGame;
}
