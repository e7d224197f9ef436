/*
 * Drives the end-of-round results screen: updateResults fills labels, scores, stars and bonus
 * text, saves progress, money and leaderboard data, and configures the next-level button. Each
 * frame, Update handles, in order of priority, a pause flag, delayed unlock or rating pop-ups,
 * Xperia Play key navigation over a two-row button grid, and single-finger touch on five buttons.
 * The button handlers either reload a scene, load another scene, or open overlays (store, IAP
 * page) that can later call setPause or setPurchaseWork. showGameResult activates the screen and
 * must run after updateResults so that InitUI sees the final button states.
 */
using UnityEngine;
using System;
using Paladin.GUI;
using Paladin.Util;
using Paladin.Language;

[Serializable]
public class GameResultHandler : MonoBehaviour
{
	/// <summary>
	/// Five buttons by index: 0 try again, 1 store, 2 buy bullets, 3 quit, 4 next level or buy full
	/// game; Update and InitUI both rely on this order.
	/// </summary>
	public GUITexture[] buttonTextures = new GUITexture[5];
	
	private CustomButton[] pageButtons;
	
	public GUIText nextButtonText;
	
	public GUIText stageTexts;
	
	public GUITexture resultTexts;
	
	/// <summary>
	/// Plain-text labels used only in the en_US build; Awake hides them in other builds, where
	/// localTextures take their place.
	/// </summary>
	public GUIText[] lineTexts = new GUIText[5];
	
	public GUIText[] argTexts = new GUIText[4];
	
	public GUIText[] scoreTexts = new GUIText[6];
	
	public GUITexture[] starTexture = new GUITexture[3];
	
	public Texture2D[] resultTextures = new Texture2D[2];
	
	public GUITexture[] localTextures = new GUITexture[8];
	
	public GUITexture[] newGUITextures = new GUITexture[2];
	
	/// <summary>
	/// Gap in pixels between a label's right edge and its value text; Awake sets it to 16 for en_US
	/// and 8 otherwise, scaled by the screen's X scale.
	/// </summary>
	private float textOffset;
	
	public GameObject mainObject;
	
	private GameControl gameControl;
	
	public GameObject pauseObject;
	
	private GamePauseHandler gamePauseHandler;
	
	public GameObject gameStoreObject;
	
	private GameStoreHandler gameStoreHandler;
	
	public GameObject gameUnlockObject;
	
	private GameUnlockHandler gameUnlockHandler;
	
	/// <summary>
	/// Seconds of real time that an unlock or rating pop-up waits, counted from WaitPopUpTime,
	/// before Update shows it.
	/// </summary>
	private float PopUpHandleTime = 0.75f;
	
	private float WaitPopUpTime;
	
	public GameObject gameRatingObject;
	
	private GameRatingHandler gameRatingHandler;
	
	private Vector2 currentLevel;
	
	[HideInInspector]
	public bool isStageChanged = false;
	
	[HideInInspector]
	public bool isShowNextLevel = false;
	
	[HideInInspector]
	public bool isShowUnlockPop = false;
	
	/// <summary>
	/// Pending unlocks from updateLevelProgress: slots 0 to 2 hold a stage per mode, with -1
	/// meaning none; slot 3 equal to 1 marks a stage change.
	/// </summary>
	private int[] unlockPop = new int[]
	{
			-1,
			-1,
			-1,
			-1};
	[HideInInspector]
	public bool isShowRatingPop = false;
	/// <summary>
	/// Last ad state passed to showAD, kept as an object so that repeated calls with the same boxed
	/// bool return early.
	/// </summary>
	private object isShowAD;
	protected XperiaPlayInput xplayInput;
	protected XperiaPlayUI xplayUI;
	/// <summary>
	/// Maps button j to {Index, Kind} in the key-navigation grid, e.g. button 4 to {1, 1}; it
	/// matches the Add calls in InitUI.
	/// </summary>
	protected int[][] xplayFocusedList = new int[][]
	{
		new int[]{0, 0},
		new int[]{1, 0},
		new int[]{2, 0},
		new int[]{0, 1},
		new int[]{1, 1}
	};
	
	/// <summary>
	/// Set by the scene-changing handlers and by setPause; while true, Update ignores all input and
	/// pop-ups.
	/// </summary>
	private bool isPause = false;
	
	public Texture btnBuyFullGame;
	
	private GameObject AdMobObject;
	
	/// <summary>
	/// Finger that began a touch on a button, or -1 when no touch is captured; lastFocusId holds
	/// the button it captured.
	/// </summary>
	private int lastFingerId = -1;
	
	private int lastFocusId = -1;
	
	private bool isBuyBullet = false;
	
	/// <summary>
	/// Indices 0 and 1 are read in updateResults: points lost per hurt point and points per
	/// percentage point.
	/// </summary>
	private int[] ScoreWeight = new int[]
	{
			100,
			100,
			50,
			50};
	/// <summary>
	/// Ceiling of the campaign hurt score; with weight 100, 30 hurt gives 10000 - 3000 = 7000, and
	/// 100 or more gives 0.
	/// </summary>
	private int HurtScoreUpBound = 10000;
	
	private InputControl playSoundScript;
	
	/// <summary>
	/// Original texture of button 4, saved when it is swapped for btnBuyFullGame so that
	/// setPurchaseWork can put it back.
	/// </summary>
	private Texture saveBtnGUITexture;
	
	/// <summary>
	/// Caches sibling handlers and wraps each button texture in a CustomButton, then shows either
	/// text labels or localized textures depending on the build language.
	/// </summary>
	public virtual void Awake()
	{
		this.gameControl = this.mainObject.GetComponent(typeof(GameControl)) as GameControl;
		this.gamePauseHandler = this.mainObject.GetComponent(typeof(GamePauseHandler)) as GamePauseHandler;
		this.gameStoreHandler = this.gameStoreObject.GetComponent(typeof(GameStoreHandler)) as GameStoreHandler;
		this.gameUnlockHandler = this.gameUnlockObject.GetComponent(typeof(GameUnlockHandler)) as GameUnlockHandler;
		this.gameRatingHandler = this.gameRatingObject.GetComponent(typeof(GameRatingHandler)) as GameRatingHandler;
		this.pageButtons = new CustomButton[this.buttonTextures.Length];
		for (int i = 0; i < this.pageButtons.Length; i++)
		{
			this.pageButtons[i] = new CustomButton(this.buttonTextures[i]);
		}
		this.xplayInput = ConstInstance.GetXPlayInputObject();
		this.xplayUI = ConstInstance.GetXPlayUIObject();
		for (int j = 0; j < this.lineTexts.Length; j++)
		{
			this.lineTexts[j].enabled = (ConstInstance.buildLocal == Local.en_US);
		}
		for (int k = 0; k < this.localTextures.Length; k++)
		{
			this.localTextures[k].enabled = (ConstInstance.buildLocal != Local.en_US);
		}
		this.textOffset = (ConstInstance.buildLocal != Local.en_US) ? 8 : 16;
		this.textOffset *= ScreenParameter.getCurrentScaleX();
	}
	
	public virtual void Start()
	{
		GameObject player = GameObject.FindWithTag("Player");
		// Sound playback goes through the InputControl found under the Player-tagged object; if it
		// is missing, PlaySound does nothing.
		this.playSoundScript = ((InputControl)player.GetComponentInChildren(typeof(InputControl)));
		if (this.playSoundScript == null && Debug.isDebugBuild)
		{
			Debug.Log(" InputControl is Empty!!");
		}
	}
	
	public virtual void  PlaySound(int idx)
	{
		if (this.playSoundScript != null)
		{
			this.playSoundScript.PlayOtherSound(idx);
		}
	}
	
	/// <summary>
	/// Shows or hides the result screen together with the ad, and refreshes the "new" markers only
	/// when showing.
	/// </summary>
	public virtual void  showGameResult(bool isShow)
	{
		this.showGameResult(isShow, isShow);
		if (isShow)
		{
			this.updateNewGUITexture();
		}
	}
	
	/// <summary>
	/// Activates or deactivates the whole object tree, sets the ad state, and rebuilds key
	/// navigation when shown; InitUI reads the button colors and enabled flags set by
	/// updateResults.
	/// </summary>
	public virtual void  showGameResult(bool isShowResult, bool isShowAD)
	{
		bool value = true;
		GameObject obj = this.gameObject;
		obj.SetActiveRecursively(isShowResult);
		this.showAD(isShowAD);
		if (isShowResult == value)
		{
			this.InitUI();
		}
	}
	
	/// <summary>
	/// Compares with object.Equals, so only a boxed true creates the ad object, and only when none
	/// exists yet; a boxed false destroys it.
	/// </summary>
	public virtual void  showAD(object isShow)
	{
		if (object.Equals(this.isShowAD, isShow))
		{
			return;
		}
		this.isShowAD = isShow;
		if (this.AdMobObject == null && object.Equals(isShow, true))
		{
			this.AdMobObject = ConstInstance.CreateADGameObject(DeviceOrientation.LandscapeRight, 0, 1, 1, 2, 0, 0);
		}
		else if (object.Equals(isShow, false) && this.AdMobObject != null)
		{
			UnityEngine.Object.Destroy(this.AdMobObject);
		}
	}
	
	/// <summary>
	/// Releases touch capture so that the next Began touch can pick any button.
	/// </summary>
	public virtual void  Reset()
	{
		this.lastFingerId = -1;
	}
	
	/// <summary>
	/// Runs once per frame; only one of the unlock pop-up, the rating pop-up or button input is
	/// handled each frame, in that priority.
	/// </summary>
	public virtual void  Update()
	{
		if (this.isPause)
		{
			return;
		}
		if (this.isShowUnlockPop)
		{
			// After the delay, each frame shows the first pending unlock in mode order and clears
			// that slot, so several unlocks appear one per frame.
			if (Time.realtimeSinceStartup - this.WaitPopUpTime > this.PopUpHandleTime)
			{
				for (int i = 0; i < 3; i++)
				{
					if (this.unlockPop[i] != -1)
					{
						this.gameUnlockHandler.setDisplayData(this.gameObject, OptionMode.GamePage, i, this.unlockPop[i]);
						this.gameUnlockHandler.showPage(true);
						this.unlockPop[i] = -1;
						break;
					}
				}
			}
		}
		else if (this.isShowRatingPop)
		{
			if (Time.realtimeSinceStartup - this.WaitPopUpTime > this.PopUpHandleTime)
			{
				this.gameRatingHandler.setDisplayData(this.gameObject, OptionMode.GamePage);
				this.gameRatingHandler.showPage(true);
			}
		}
		else
		{
			// With no Xperia input object, keyboardState defaults to true.
			bool keyboardState = true;
			if (this.xplayInput != null)
			{
				keyboardState = this.xplayInput.GetKeyboardState();
			}
			int previousIndex;
			if (this.xplayUI != null)
			{
				this.xplayUI.ShowEffect(keyboardState);
				// X-button confirm acts on the focused cell: row 0 maps index 0, 1 and 2 to try
				// again, store and buy bullets; row 1 maps index 1 to play and any other index to
				// quit.
				if (Utility.onXBtn_check())
				{
					if (this.xplayUI.Kind == 0)
					{
						if (this.xplayUI.Index == 0)
						{
							this.OnButtonTryAgain();
						}
						else
						{
							if (this.xplayUI.Index == 1)
							{
								this.OnButtonStore();
							}
							else
							{
								if (this.xplayUI.Index == 2)
								{
									this.OnButtonBuyBullet(2);
								}
							}
						}
					}
					else
					{
						if (this.xplayUI.Index == 1)
						{
							this.OnButtonPlay();
						}
						else
						{
							this.OnButtonQuit();
						}
					}
				}
				// Up and down both swap rows with the same rules: from row 0 index 0 go to quit;
				// from index 1 or 2 go to play if enabled, else quit; from quit go to try again;
				// from play go to buy bullets if enabled, else store.
				if (Utility.onUpArrow_check())
				{
					PlaySound(0);
					if (this.xplayUI.Kind == 0)
					{
						if (this.xplayUI.Index == 0)
						{
							this.xplayUI.Kind = 1;
							this.xplayUI.Index = 0;
						}
						else
						{
							if (this.xplayUI.CheckObjectEnable(1, 1))
							{
								this.xplayUI.Kind = 1;
								this.xplayUI.Index = 1;
							}
							else
							{
								this.xplayUI.Kind = 1;
								this.xplayUI.Index = 0;
							}
						}
					}
					else
					{
						if (this.xplayUI.Index == 0)
						{
							this.xplayUI.Kind = 0;
							this.xplayUI.Index = 0;
						}
						else
						{
							if (this.xplayUI.Index == 1)
							{
								if (this.xplayUI.CheckObjectEnable(0, 2))
								{
									this.xplayUI.Kind = 0;
									this.xplayUI.Index = 2;
								}
								else
								{
									this.xplayUI.Kind = 0;
									this.xplayUI.Index = 1;
								}
							}
						}
					}
					this.xplayUI.SetShowEffectObject(this.xplayUI.Kind, this.xplayUI.Index);
					this.xplayUI.SetObjectMaxIndex(this.xplayUI.Kind);
				}
				else
				{
					if (Utility.onDownArrow_check())
					{
						PlaySound(0);
						if (this.xplayUI.Kind == 0)
						{
							if (this.xplayUI.Index == 0)
							{
								this.xplayUI.Kind = 1;
								this.xplayUI.Index = 0;
							}
							else
							{
								if (this.xplayUI.CheckObjectEnable(1, 1))
								{
									this.xplayUI.Kind = 1;
									this.xplayUI.Index = 1;
								}
								else
								{
									this.xplayUI.Kind = 1;
									this.xplayUI.Index = 0;
								}
							}
						}
						else
						{
							if (this.xplayUI.Index == 0)
							{
								this.xplayUI.Kind = 0;
								this.xplayUI.Index = 0;
							}
							else
							{
								if (this.xplayUI.Index == 1)
								{
									if (this.xplayUI.CheckObjectEnable(0, 2))
									{
										this.xplayUI.Kind = 0;
										this.xplayUI.Index = 2;
									}
									else
									{
										this.xplayUI.Kind = 0;
										this.xplayUI.Index = 1;
									}
								}
							}
						}
						this.xplayUI.SetShowEffectObject(this.xplayUI.Kind, this.xplayUI.Index);
						this.xplayUI.SetObjectMaxIndex(this.xplayUI.Kind);
					}
				}
				previousIndex = 0;
				// Left and right move within the row; the sound plays only if the index really
				// changed, i.e. focus did not hit an edge or a disabled cell.
				if (Utility.onLeftArrow_check())
				{
					previousIndex = this.xplayUI.Index;
					this.xplayUI.NextIndexShowEffectObject(false);
					if (previousIndex != this.xplayUI.Index)
					{
						PlaySound(0);
					}
				}
				else
				{
					if (Utility.onRightArrow_check())
					{
						previousIndex = this.xplayUI.Index;
						this.xplayUI.NextIndexShowEffectObject(true);
						if (previousIndex != this.xplayUI.Index)
						{
							PlaySound(0);
						}
					}
				}
			}
			int touchCount = Input.touchCount;
			// Only the first touch is tracked; once no fingers remain, the capture is cleared.
			if (touchCount == 0)
			{
				this.Reset();
			}
			else
			{
				Touch touch = Input.GetTouch(0);
				if (Debug.isDebugBuild)
				{
					Debug.Log("->Input.touchCount=" + Input.touchCount + ",touch.fingerId = " + touch.fingerId + ",touch.phase=" + touch.phase + ",touch.position=" + touch.position + ",touch.deltaTime=" + touch.deltaTime);
				}
				for (int j = 0; j < this.pageButtons.Length; j++)
				{
					// Buy bullets takes no touch while updateEquipmentInfo reports it unavailable.
					if (j == 2 && !this.isBuyBullet)
					{
						continue;
					}
					// A button is tested either when no capture exists and a touch just began, or
					// when the same finger that captured this button is still down; this keeps a
					// drag from firing another button.
					if (this.lastFingerId == -1 && touch.phase == TouchPhase.Began || this.lastFingerId == touch.fingerId && this.lastFocusId == j)
					{
						if (Utility.onButtonFocused_check(this.pageButtons[j], ConstParameter.COLOR_NORMAL, ConstParameter.COLOR_FOCUSED))
						{
							if (this.lastFingerId == -1 && touch.phase == TouchPhase.Began)
							{
								this.lastFingerId = touch.fingerId;
								this.lastFocusId = j;
							}
							if (this.xplayUI != null)
							{
								// Moves the key-navigation highlight to the touched button so both
								// inputs agree on focus.
								if (this.xplayUI.Index != this.xplayFocusedList[j][0] || this.xplayUI.Kind != this.xplayFocusedList[j][1])
								{
									this.xplayUI.SetShowEffectObject(this.xplayFocusedList[j][1], this.xplayFocusedList[j][0]);
									this.xplayUI.OriginalColor = ConstParameter.COLOR_NORMAL;
									this.xplayUI.SetObjectMaxIndex(this.xplayFocusedList[j][1]);
								}
							}
							if (Debug.isDebugBuild)
							{
								Debug.Log("GameResultHandler button focus = " + j);
							}
							// The action fires only on Ended and only if the click check passes; a
							// focused but unfinished touch breaks the loop so no other button is
							// tested that frame.
							if (touch.phase == TouchPhase.Ended)
							{
								if (Utility.onButtonClicked_check(this.pageButtons[j], ConstParameter.COLOR_FOCUSED, ConstParameter.COLOR_NORMAL))
								{
									if (Debug.isDebugBuild)
									{
										Debug.Log("GameResultHandler button click = " + j);
									}
									if (j == 0)
									{
										this.OnButtonTryAgain();
									}
									else
									{
										if (j == 1)
										{
											this.OnButtonStore();
										}
										else
										{
											if (j == 2)
											{
												this.OnButtonBuyBullet(j);
											}
											else
											{
												if (j == 3)
												{
													this.OnButtonQuit();
												}
												else
												{
													if (j == 4)
													{
														this.OnButtonPlay();
													}
												}
											}
										}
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
	}
	
	/// <summary>
	/// Fills the results page from args, in which the code reads indices 0 to 6 and overwrites 0, 5
	/// and 6 in place. It then saves money, progress, best score, leaderboards and achievements,
	/// and ends with writeFile.
	/// </summary>
	public virtual void  updateResults(int[] args, bool isDead)
	{
		ConstInstance.resumeDailyGiftCount();
		if (ConstInstance.gameMode == GameMode.Survival)
		{
			// In Survival the reward in args[6] is halved with integer division, e.g. 25 becomes
			// 12, before any display or payout.
			args[6] = args[6] / 2;
		}
		ConstInstance.refreshFlashedComboKill();
		if (ConstInstance.buildLocal == Local.en_US)
		{
			this.lineTexts[0].text = ((ConstInstance.gameMode != GameMode.Campaign) ? "WAVES:" : "HURT:");
		}
		else
		{
			this.localTextures[0].enabled = (ConstInstance.gameMode == GameMode.Campaign);
			this.localTextures[7].enabled = (ConstInstance.gameMode != GameMode.Campaign);
		}
		float labelRight = 0f;
		int index = 0;
		// Shows args[0..3] and places each value textOffset pixels right of its label, measuring
		// either the text label or the localized texture.
		for (; index < this.argTexts.Length; index++)
		{
			this.argTexts[index].text = string.Empty + args[index];
			if (ConstInstance.buildLocal == Local.en_US)
			{
				labelRight = this.lineTexts[index].pixelOffset.x + this.lineTexts[index].GetScreenRect().width;
			}
			else
			{
				labelRight = this.localTextures[index].pixelInset.x + this.localTextures[index].GetScreenRect().width;
			}
			float argOffsetX = labelRight + this.textOffset;
			Vector2 argOffset = this.argTexts[index].pixelOffset;
			argOffset.x = argOffsetX;
			this.argTexts[index].pixelOffset = argOffset;
		}
		// Replaces slot 1 with a percentage using integer division, e.g. args[1]=30, args[4]=40
		// gives 3000/40 = 75, shown as "75%"; a zero or negative args[4] shows 0.
		this.argTexts[1].text = string.Empty + (args[4] <= 0 ? 0 : Mathf.RoundToInt(args[1] * 100 / args[4])) + "%";
		if (ConstInstance.buildLocal == Local.en_US)
		{
			if (ConstInstance.gameMode == GameMode.Campaign)
			{
				this.stageTexts.text = StringLoader.getString(0) + " " + ConstInstance.getCurrentLevelString();
			}
			else
			{
				this.stageTexts.text = LevelData.Stage_Name[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex[(int)ConstInstance.gameMode]] + " Survival";
			}
		}
		else
		{
			if (ConstInstance.gameMode == GameMode.Campaign)
			{
				this.stageTexts.text = " " + ConstInstance.getCurrentLevelString();
				float stageOffsetX = this.localTextures[6].pixelInset.x + this.localTextures[6].GetScreenRect().width + this.textOffset;
				Vector2 stageOffset = this.stageTexts.pixelOffset;
				stageOffset.x = stageOffsetX;
				this.stageTexts.pixelOffset = stageOffset;
			}
			else
			{
				this.stageTexts.enabled = false;
				this.localTextures[6].texture = (Texture2D)Resources.Load(LevelData.Stage_Name_Texture[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex[(int)ConstInstance.gameMode]], typeof(Texture2D));
			}
		}
		// resultTextures[0] is shown on death, [1] otherwise.
		this.resultTexts.texture = (!isDead) ? this.resultTextures[1] : this.resultTextures[0];
		this.currentLevel = ConstInstance.getCurrentLevel();
		int[] scoreItems = new int[]
		{
			0,
			0,
			0,
			0
		};
		int totalScoreValue = 0;
		if (ConstInstance.gameMode == GameMode.Campaign)
		{
			// Campaign scores hurt downward from HurtScoreUpBound and clamps at zero.
			scoreItems[0] = Mathf.Max(0, this.HurtScoreUpBound - args[0] * this.ScoreWeight[0]);
		}
		else
		{
			// Survival sums 100 + 20k over the waves survived, e.g. 3 waves give (200 + 40) * 3 /
			// 2 = 360 = 100 + 120 + 140.
			scoreItems[0] = (200 + (args[0] - 1) * 20) * args[0] / 2;
		}
		// The same percentage as above, times 100 points, e.g. 75 becomes 7500.
		scoreItems[1] = ((args[4] <= 0) ? 0 : Mathf.RoundToInt(args[1] * 100 / args[4])) * this.ScoreWeight[1];
		scoreItems[2] = args[5];
		index = 0;
		for (; index < 3; index++)
		{
			this.scoreTexts[index].text = string.Empty + scoreItems[index];
			totalScoreValue += scoreItems[index];
		}
		this.scoreTexts[3].text = string.Empty + totalScoreValue;
		int evaluateMultiValue = 0;
		if (ConstInstance.gameMode == GameMode.Campaign)
		{
			// Star count: in campaign a death scores 0 and a win is rated by total score; Survival
			// passes 1000 when alive, otherwise the wave count.
			evaluateMultiValue = (!isDead) ? ConstInstance.updateEvaluateLevel(totalScoreValue) : 0;
		}
		else
		{
			evaluateMultiValue = ConstInstance.updateEvaluateLevel((!isDead) ? 1000 : args[0]);
		}
		index = 0;
		for (; index < 3; index++)
		{
			// Star i is lit when the count exceeds i, so 2 stars light stars 0 and 1.
			this.starTexture[index].enabled = (evaluateMultiValue > index);
		}
		if (ConstInstance.buildLocal == Local.en_US)
		{
			// The best score is updated with the total only when at least one star was earned;
			// otherwise 0 is passed.
			this.scoreTexts[4].text = StringLoader.getString(5) + ConstInstance.updateBestScore((evaluateMultiValue <= 0) ? 0 : totalScoreValue);
		}
		else
		{
			this.scoreTexts[4].text = string.Empty + ConstInstance.updateBestScore((evaluateMultiValue <= 0) ? 0 : totalScoreValue);
			float bestOffsetX = this.localTextures[5].pixelInset.x + this.localTextures[5].GetScreenRect().width + this.textOffset;
			Vector2 bestOffset = this.scoreTexts[4].pixelOffset;
			bestOffset.x = bestOffsetX;
			this.scoreTexts[4].pixelOffset = bestOffset;
		}
		// The reward line gains " +" and the bonus line, except after a campaign death, where only
		// the bare reward shows.
		this.scoreTexts[5].text = ((!isDead || ConstInstance.gameMode != GameMode.Campaign) ? string.Empty + args[6] + " +" : string.Empty + args[6]);
		this.starTexture[3].enabled = (!isDead || ConstInstance.gameMode == GameMode.Survival);
		if (!isDead || ConstInstance.gameMode == GameMode.Survival)
		{
			// Layout chain: the coin star sits 10 px right of the reward text, and the bonus text
			// sits 5 px right of the star; each text must be set before its width is measured.
			float starInsetX = this.scoreTexts[5].pixelOffset.x + this.scoreTexts[5].GetScreenRect().width + 10;
			Rect starInset = this.starTexture[3].pixelInset;
			starInset.x = starInsetX;
			this.starTexture[3].pixelInset = starInset;
		}
		// Star bonus, e.g. 2 stars with a coefficient of 50 gives 100, so the lines read "200 +"
		// and "100 = 300" for a reward of 200.
		int scoreMultiValue = evaluateMultiValue * ConstInstance.getEvaluateCoefficient();
		this.scoreTexts[6].text = ((!isDead || ConstInstance.gameMode != GameMode.Campaign) ? scoreMultiValue + " = " + (args[6] + scoreMultiValue) : string.Empty);
		if (!isDead || ConstInstance.gameMode == GameMode.Survival)
		{
			float bonusOffsetX = this.starTexture[3].pixelInset.x + this.starTexture[3].GetScreenRect().width + 5;
			Vector2 bonusOffset = this.scoreTexts[6].pixelOffset;
			bonusOffset.x = bonusOffsetX;
			this.scoreTexts[6].pixelOffset = bonusOffset;
		}
		this.calcFieldPosition();
		// Progress is saved on any win, or on a Survival death with at least one star; unlockPop
		// keeps the result for checkUnlockPopUp.
		if (!isDead || ConstInstance.gameMode == GameMode.Survival && evaluateMultiValue > 0)
		{
			this.unlockPop = ConstInstance.updateLevelProgress();
			this.isStageChanged = (this.unlockPop[3] == 1);
		}
		Vector2 vector = ConstInstance.getNextLevel();
		// Button 4 becomes next-level when a next level exists and passes the version check;
		// otherwise it becomes buy-full-game if buying is allowed and a texture is set, or it is
		// hidden.
		if (vector != Vector2.zero && ConstInstance.VersionLevelCheck((int)vector.x))
		{
			this.nextButtonText.text = ConstInstance.getNextLevelString();
			this.buttonTextures[4].enabled = true;
			this.isShowNextLevel = true;
		}
		else
		{
			if (ConstInstance.GetCanBuyButton())
			{
				if (this.btnBuyFullGame != null)
				{
					this.buttonTextures[4].enabled = true;
					this.saveBtnGUITexture = this.buttonTextures[4].texture;
					this.buttonTextures[4].texture = this.btnBuyFullGame;
					this.nextButtonText.text = string.Empty;
				}
			}
			else
			{
				this.buttonTextures[4].enabled = false;
				this.nextButtonText.text = string.Empty;
			}
		}
		this.isBuyBullet = ConstInstance.updateEquipmentInfo();
		// A dim color both shows buy bullets as unavailable and makes InitUI register it as
		// disabled.
		this.buttonTextures[2].color = ((!this.isBuyBullet) ? ConstParameter.COLOR_DISABLED : ConstParameter.COLOR_NORMAL);
		ConstInstance.updatePlayerMoney(args[6] + scoreMultiValue);
		int timeSinceStarted = (int)Time.timeSinceLevelLoad;
		// The leaderboard gets a different meaning for args: index 0 becomes seconds since level
		// load and index 5 becomes 1 for a win, 0 for a death.
		args[0] = timeSinceStarted;
		args[5] = isDead ? 0 : 1;
		ConstInstance.updateLeaderBoards(args);
		ConstInstance.checkArchievements();
		if (!isDead && ConstInstance.gameMode == GameMode.Campaign)
		{
			// Each campaign win counts down currentPassingCount, which checkRatingPopUp compares
			// against zero.
			ConstInstance.currentPassingCount--;
			ConstInstance.storeData(StoreDataType.Rating, true);
		}
		ConstInstance.writeFile();
	}
	
	/// <summary>
	/// Arms the unlock pop-up timer if any mode slot in unlockPop is pending; otherwise clears the
	/// flag.
	/// </summary>
	public virtual void  checkUnlockPopUp()
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.unlockPop[i] != -1)
			{
				if (Debug.isDebugBuild)
				{
					Debug.Log("GameResultHandler unlock mode=" + i + ",stage=" + this.unlockPop[i]);
				}
				this.isShowUnlockPop = true;
				this.WaitPopUpTime = Time.realtimeSinceStartup;
				return;
			}
		}
		this.isShowUnlockPop = false;
	}
	
	/// <summary>
	/// Arms the rating pop-up when rating is not turned off, no rating bonus was given and the pass
	/// countdown has reached zero or below.
	/// </summary>
	public virtual void  checkRatingPopUp()
	{
		if (ConstInstance.isNoRating)
		{
			return;
		}
		if (ConstInstance.hasRatingBonus == 0 && ConstInstance.currentPassingCount <= 0)
		{
			this.isShowRatingPop = true;
			this.WaitPopUpTime = Time.realtimeSinceStartup;
		}
	}
	
	public virtual void  calcFieldPosition()
	{
	}
	
	/// <summary>
	/// Common teardown before leaving the page: drop touch capture, hide the ad and reset
	/// GameControl.
	/// </summary>
	public virtual void  resetHandler()
	{
		this.Reset();
		this.showAD(false);
		this.gameControl.reset();
	}
	
	/// <summary>
	/// Sets isPause first so that Update handles no more input while the same scene reloads.
	/// </summary>
	public virtual void  OnButtonTryAgain()
	{
		this.isPause = true;
		this.resetHandler();
		PlaySound(0);
		Application.LoadLevel(Application.loadedLevelName);
	}
	
	/// <summary>
	/// Loads the next level's scene, reloading the current one if the name matches; with no valid
	/// next level, pauses (which hides the ad) and opens the IAP page with this object.
	/// </summary>
	public virtual void  OnButtonPlay()
	{
		this.isPause = true;
		if (this.xplayUI != null)
		{
			this.xplayUI.Release();
		}
		this.resetHandler();
		PlaySound(0);
		Vector2 vector = ConstInstance.getNextLevel();
		if (vector != Vector2.zero && ConstInstance.VersionLevelCheck((int)vector.x))
		{
			ConstInstance.setLevelIndex(ConstInstance.getNextLevel());
			if (ConstInstance.mainLevelName[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex[(int)ConstInstance.gameMode]] != Application.loadedLevelName)
			{
				LevelLoadFade.FadeAndLoadLevel(ConstInstance.mainLevelName[(int)ConstInstance.gameMode][ConstInstance.mainLevelSelectIndex[(int)ConstInstance.gameMode]], 0.5f);
			}
			else
			{
				Application.LoadLevel(Application.loadedLevelName);
			}
		}
		else
		{
			this.setPause(true);
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(LevelLoadFade.GetSceneVersion("Prefab/IAPPage")));
			IAPHandler iaphandler = (IAPHandler)gameObject.GetComponent(typeof(IAPHandler));
			if (iaphandler != null)
			{
				iaphandler.setDisplayData(this.gameObject);
			}
		}
	}
	
	public virtual void  OnButtonQuit()
	{
		this.isPause = true;
		if (this.xplayUI != null)
		{
			this.xplayUI.Release();
		}
		this.resetHandler();
		PlaySound(1);
		LevelLoadFade.FadeAndLoadLevel("GameLevelSelect", 0.5f);
	}
	
	/// <summary>
	/// Unlike the other handlers, does not pause: it opens the store overlay, restores the button's
	/// color and hides the page while keeping the ad.
	/// </summary>
	public virtual void  OnButtonBuyBullet(int i)
	{
		this.Reset();
		PlaySound(0);
		this.gameStoreHandler.showGameStore(true);
		this.pageButtons[i].reset(ConstParameter.COLOR_NORMAL);
		this.showGameResult(false, true);
	}
	
	public virtual void  OnButtonStore()
	{
		this.isPause = true;
		if (this.xplayUI != null)
		{
			this.xplayUI.Release();
		}
		this.resetHandler();
		PlaySound(0);
		ConstInstance.openStorefromGame = true;
		LevelLoadFade.FadeAndLoadLevel("StoreMenu", 0.5f);
	}
	
	/// <summary>
	/// Rebuilds the key-navigation grid: row 0 holds try again, store and buy bullets (enabled
	/// unless dimmed), row 1 holds quit and next (enabled when visible).
	/// </summary>
	public virtual void  InitUI()
	{
		bool value = true;
		if (this.xplayUI != null)
		{
			this.xplayUI.Init();
			// Clears any leftover focus color, but keeps the disabled color that updateResults
			// set.
			for (int i = 0; i < this.buttonTextures.Length; i++)
			{
				if (this.buttonTextures[i].color != ConstParameter.COLOR_DISABLED)
				{
					this.buttonTextures[i].color = ConstParameter.COLOR_NORMAL;
				}
			}
			this.xplayUI.Add(this.buttonTextures[0].gameObject, 0, 0);
			this.xplayUI.Add(this.buttonTextures[1].gameObject, 0, 1);
			this.xplayUI.Add(this.buttonTextures[2].gameObject, 0, 2, this.buttonTextures[2].color != ConstParameter.COLOR_DISABLED);
			this.xplayUI.Add(this.buttonTextures[3].gameObject, 1, 0);
			this.xplayUI.Add(this.buttonTextures[4].gameObject, 1, 1, this.buttonTextures[4].enabled);
			this.xplayUI.SetObjectMaxKind();
			// Initial focus goes to next level when shown, otherwise to try again.
			if (this.buttonTextures[4].enabled == value)
			{
				this.xplayUI.SetObjectMaxIndex(1);
				this.xplayUI.SetShowEffectObject(1, 1);
			}
			else
			{
				this.xplayUI.SetObjectMaxIndex(0);
				this.xplayUI.SetShowEffectObject(0, 0);
			}
		}
	}
	
	/// <summary>
	/// Overlays call this: pausing hides the ad and stops input; resuming shows the ad and rebuilds
	/// navigation.
	/// </summary>
	public virtual void  setPause(bool pause)
	{
		this.isPause = pause;
		this.showAD(!pause);
		if (!pause)
		{
			this.InitUI();
		}
	}
	
	/// <summary>
	/// Re-checks the next level after a purchase; if it is now playable, the saved texture is
	/// restored and the button's rotation restarted, otherwise button 4 is hidden.
	/// </summary>
	public virtual void  setPurchaseWork()
	{
		Vector2 vector = ConstInstance.getNextLevel();
		if (vector != Vector2.zero && ConstInstance.VersionLevelCheck((int)vector.x))
		{
			this.nextButtonText.text = ConstInstance.getNextLevelString();
			this.buttonTextures[4].enabled = true;
			this.buttonTextures[4].texture = this.saveBtnGUITexture;
			this.isShowNextLevel = true;
			RotateSingleGUI rotateSingleGUI = (RotateSingleGUI)this.nextButtonText.gameObject.GetComponent(typeof(RotateSingleGUI));
			if (rotateSingleGUI != null)
			{
				rotateSingleGUI.Start();
			}
		}
		else
		{
			this.buttonTextures[4].enabled = false;
			this.nextButtonText.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Marker 0 shows when any of the first four gun-remind flags is set; marker 1 follows
	/// checkBuyBulletRemind, stored in isRemind[0] as a temporary value.
	/// </summary>
	public virtual void  updateNewGUITexture()
	{
		bool[] isRemind = ConstInstance.getGunRemindState();
		if (this.newGUITextures[0] != null)
		{
			if (isRemind[0] || isRemind[1] || isRemind[2] || isRemind[3])
			{
				this.newGUITextures[0].enabled = true;
			}
			else
			{
				this.newGUITextures[0].enabled = false;
			}
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError("newGUITextures is Empty!");
			}
		}
		isRemind[0] = ConstInstance.checkBuyBulletRemind();
		if (this.newGUITextures[1] != null)
		{
			this.newGUITextures[1].enabled = isRemind[0];
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				Debug.LogError("newGUITextures is Empty!");
			}
		}
	}
}
