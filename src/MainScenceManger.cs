/*
 * Runs the boat-racing menu scene as a state listener. Awake registers with Messenger and enters
 * NULL_STATE. Start then picks the first real state, either after a platform wait on first launch
 * or from GameManager.mainState. EnterState builds or shows the UI prefabs and camera pose for a
 * state, while ExitState destroys the per-state objects of whatever state Messenger currently
 * reports. Update and the click handlers turn Escape, taps and button presses into the next
 * Messenger.EnterState call. The flags isClickMain, isNoResponse and
 * MySingleTouchPointButton.isDialogState decide whether input is acted on.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 场景管理
/// </summary>
public class MainScenceManger : EventState
{
    /// <summary>
    /// UI对象
    /// </summary>
    const int MAX_LEVEL = 45;
    /// <summary>
    /// UI roots. Several of these start null, are created from Resources the first time a state
    /// needs them, and are destroyed again in ExitState, so a null check means the object is not
    /// built right now.
    /// </summary>
    public GameObject	UIQuickRace					= null;
    public GameObject 	UIShowBoat 					= null;
    public GameObject 	UIBack 						= null;
	public GameObject	UIMainBtn					= null;
    public GameObject 	UISelectEvent 				= null;
    public GameObject 	UISelectEventLevelRoot		= null;
    public GameObject 	UISelectEventFlag			= null;
    public GameObject 	UISelectSeriesLevelRoot 	= null;
    /// <summary>
    /// Texture1 is put on UISelectEventFlag in SELECT_EVENT_STATE and Texture2 in
    /// SELECT_SERIES_STATE.
    /// </summary>
    public Texture2D	UISelectEventFlagTexture1 	= null;
    public Texture2D	UISelectEventFlagTexture2 	= null;
    public GameObject 	UILastShow 					= null;
    public GameObject 	UIBottomBtn 				= null;
	public GameObject 	UISelectBoat				= null;
	public GameObject	UIBuyCoins					= null;
	public GameObject 	UICarrerButton				= null;
	public GameObject	UIPropButton				= null;
	public GameObject	UIQuickRaceButton			= null;
	public GameObject	UIMoreGameButton			= null;
	/// <summary>
	/// Latches the first tap in SHOW_BOAT_STATE so the tap starts only one transition or scene
	/// load; entering SHOW_BOAT_STATE resets it to false.
	/// </summary>
	private bool isInShowBoatState					= false;	
	/// <summary>
	/// Time.time recorded on entering SHOW_BOAT_STATE; Update ignores start taps until 1.8 seconds
	/// after this.
	/// </summary>
	private float time								= 0.0f;		
	public GameObject 	UILastBk 					= null;
    public GameObject   CameraObject                = null;
    public GameObject  Loading                      = null;
	public GameObject UIOptions						= null;
	public GameObject	UIDialogBuyCoins			= null;
	private GameObject 	UIPicHelp					= null;
	public GameObject  	UIOnline 					= null;
	/// <summary>
	/// Receives the total computed by ShowAllCp in the event and series selection states.
	/// </summary>
	public SimplifyShowNum UIShowAllCpNumShow 			= null;
    /// <summary>
    /// 相机位置信息
    /// </summary>
    private Vector3 mainScenePosition = new Vector3(-4.32225f, 1.668995f, 3.755929f);
    private Vector3 mainSceneAngel = new Vector3(12.47534f, 137.4764f, 2.233538f);
    /// <summary>
    /// Camera pose for boat selection, applied only when SELECT_MOTOR_BOATSTATE is entered while no
    /// boat-selection UI exists.
    /// </summary>
    private Vector3 selectBoatPosition = new Vector3(-3.74028f, 2.13721f, 4.384f);
    private Vector3 selectBoatAngel = new Vector3(20.78565f, 129.376f, 0f);

    /// <summary>
    /// Recomputed every frame in SHOW_BOAT_STATE: it becomes false when any touch lies on
    /// UIPopUpBk, which blocks the start tap.
    /// </summary>
    private bool noTouchOnPopUp = true;
    /// <summary>
    /// While true, Update returns at once, so Escape and start taps do nothing; this class only
    /// ever sets it back to false.
    /// </summary>
    public static bool isNoResponse = false;

    /// <summary>
    /// Found by name on entering SHOW_BOAT_STATE; it may be null, in which case no touch is
    /// filtered out.
    /// </summary>
    private GameObject UIPopUpBk = null;
	
	/// <summary>
	/// Set while a menu button coroutine waits for the exit animation, so further button presses
	/// are ignored until the state change is done.
	/// </summary>
	private bool isClickMain = false;
	/// <summary>
	/// Records which mode opened boat selection (0 career, 1 quick race, 2 online); Back and Escape
	/// from SELECT_MOTOR_BOATSTATE use it to pick the return state, and any other value causes no
	/// transition.
	/// </summary>
	public static int inType = 0;
    /// <summary>
    /// 设置开始游戏界面的相机位置信息
    /// </summary>
    private void SetMainSceneCameraPar()
    {
        CameraObject.transform.position = mainScenePosition;
        CameraObject.transform.eulerAngles = mainSceneAngel;
    }

    /// <summary>
    /// 设置船界面的相机的位置信息
    /// </summary>
    private void SetSelectBoatCameraPar()
    {
        CameraObject.transform.position = selectBoatPosition;
        CameraObject.transform.eulerAngles = selectBoatAngel;
    }
	
	void Start()
	{
        // Static pop-up flag checked by the mode buttons; clearing it here keeps them from being
        // blocked when the scene starts.
        UIPopUp.isPop = false;
		// On first launch, wait the time AndroidManger supplies before the boat intro. Otherwise,
		// resume the menu state stored in GameManager.mainState (0 to 6). Any other value leaves
		// the scene in the NULL_STATE set by Awake, although the menu music still plays.
		if (GameManager.isFirstEnterGame)
        {
			StartCoroutine(WaitStartTime(AndroidManger.WaitTime()));
        }
        else
        {
			if(GameManager.mainState == 0)
			{
            	Messenger.EnterState(ScenceState.MAIN_STATE);
	
			}
			else if(GameManager.mainState == 1)
			{
            	Messenger.EnterState(ScenceState.LAST_SHOW_STATE);
			}
		 	else if(GameManager.mainState == 2)
			{
				Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
			}
			else if(GameManager.mainState == 3)
			{
				Messenger.EnterState(ScenceState.ONLINE_STATE);
			}
			else if(GameManager.mainState == 4)
			{
				Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
			}
			else if(GameManager.mainState == 5)
			{
				Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
			}
			else if(GameManager.mainState == 6)
			{
				Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
			}
            // Music for the resume path only; the first-launch path starts it in WaitStartTime.
            AudioController.playSound(AUDIO_NAME.Music_Menu);
        }
		
		// Clear all input gates so a fresh scene accepts clicks even if a static flag was still
		// set.
		isClickMain = false;
		isNoResponse = false;
		MySingleTouchPointButton.isDialogState = false;
	}
	
	void Awake()
	{
        // Awake runs before Start, so the listener is registered and NULL_STATE entered before
        // Start issues the real state.
        Messenger.AddListener(this);
        Messenger.EnterState(ScenceState.NULL_STATE);
		
		if (GameManager.isFirstEnterGame == false)
        {
			// The loading overlay stays visible only on first launch, where WaitStartTime hides it
			// after the wait.
			Loading.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// The parameter time hides the field time; the field is set later, when SHOW_BOAT_STATE is
	/// entered.
	/// </summary>
	IEnumerator WaitStartTime(float time)
	{
		yield return new WaitForSeconds(time);
        AndroidManger.StopWaitView();

        Messenger.EnterState(ScenceState.SHOW_BOAT_STATE);
        // Cleared after the intro state is entered, so later loads of this scene take the
        // mainState path in Start and hide Loading in Awake.
        GameManager.isFirstEnterGame = false;
        AudioController.playSound(AUDIO_NAME.Music_Menu);
        Loading.gameObject.active = false;
    }

    void OnDisable()
    {
        // Unregisters so Messenger stops calling state methods on this disabled manager.
        Messenger.RemoveListener(this);
    }
	
	
	/// <summary>
	/// 显示满分还差多少分
	/// </summary>
	void ShowAllCp()
	{
		// Counts the grade points still missing across unlocked career levels. Topic i has
		// GameManager.careerModeLevel[i] levels, and each adds 3 minus its grade when the grade is
		// below 3. For example, two levels graded 1 and 3 give 2 + 0 = 2, and the label shows
		// "2k". Grades of 3 or more add nothing.
		int num = 0;
		for(int i = 0 ; i < GameManager.CARRER_MAX_TOPIC; i++)
		{
			for(int j = 0 ; j < GameManager.careerModeLevel[i]; j++)
			{
				int grade = GameData.ReadLevelGetGrade(i, j);
				if(grade < 3)
				{
					num += ( 3 - grade);
				}
			}
		}
		UIShowAllCpNumShow.show(num.ToString() + 'k', 8, SimplifyShowNum.NumberAlignment.Left);
	}

	/// <summary>
	/// Plays the exit animations of the three main buttons; callers wait 0.7 seconds after this
	/// before changing state.
	/// </summary>
	void PlayQuitMainButton()
	{
		UICarrerButton.animation.Play("CareerOut");
		UIQuickRaceButton.animation.Play("QuickOut");
		UIMoreGameButton.animation.Play("MoreGameOut");
	}
	
	
	
	void DestoryGameObject(GameObject obj)
	{
		if(obj != null)
		{
			Destroy(obj);
			// This clears only the local parameter. Callers' fields still compare equal to null
			// afterwards because Unity's equality treats a destroyed object as null, so the lazy
			// null checks rebuild the object.
			obj = null;
		}
	}


    /// <summary>
    /// 进入状态的操作
    /// </summary>
    /// <param name="state"></param>
    override public void EnterState(ScenceState state)
    {
        switch (state)
        {

            case ScenceState.SHOW_BOAT_STATE:
                {
					// Each entry into the intro re-arms the start tap and restarts the 1.8 second
					// delay from this moment.
					isInShowBoatState = false;
				
					isClickMain = false;
					isNoResponse = false;
					MySingleTouchPointButton.isDialogState = false;
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					 AndroidManger.isHaveInvitation();
					 UIPopUpBk = GameObject.Find ("UIPopUpBk");
					 time = Time.time;
					// Boat selection UI is removed on returning to the intro so it is rebuilt,
					// with the selection camera pose, next time.
					if(UISelectBoat != null)
					{
						Destroy(UISelectBoat);
					}
				}
                break;
            case ScenceState.MAIN_STATE:
                {
					
					// Resets quick-race mode selection and the smoothing value every time the main
					// menu is shown.
					QuickRace.selectGameMode = 0;
					
					GameManager.currentSmoothValue = 0.0f;
					
					isClickMain = false;
					isNoResponse = false;
					MySingleTouchPointButton.isDialogState = false;
					
					AndroidManger.DisableFeatureView();
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					
                    UISelectEvent.SetActiveRecursively(false);
                    UIBack.SetActiveRecursively(false);
					UIMainBtn.SetActiveRecursively(true);
				
                    // The bottom buttons are only reactivated if inactive; SetActiveRecursively
                    // also switches all their children.
                    if (!UIBottomBtn.active)
                    {
                        UIBottomBtn.SetActiveRecursively(true);
                    }
                }
                break;
			case ScenceState.ONLINE_STATE:
                {
					isClickMain = false;
					isNoResponse = false;
					MySingleTouchPointButton.isDialogState = false;
					AndroidManger.showFeatureView(1);
					
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					UIBack.SetActiveRecursively(true);
					UIMainBtn.SetActiveRecursively(false);
					UIBottomBtn.SetActiveRecursively(false);
					
					// The online UI is built once per visit and destroyed by ExitState of
					// ONLINE_STATE.
					if(UIOnline == null)
					{
						UIOnline = Instantiate(Resources.Load("UIOnline")) as GameObject;
					}
					
					if(UISelectBoat != null)
					{
						Destroy(UISelectBoat);
					}
                }
                break;
            case ScenceState.SELECT_EVENT_STATE:
                {
                    AndroidManger.showFeatureView(1);
					
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					
					UIBack.SetActiveRecursively(true);
					UIMainBtn.SetActiveRecursively(false);
					UIBottomBtn.SetActiveRecursively(false);
					
                    if (!UISelectEvent.active)
                    {
                        UISelectEvent.SetActiveRecursively(true);
                    }
                    // A fresh level list is instantiated at z = 2 on every entry; ExitState of
                    // SELECT_EVENT_STATE destroys it.
                    UISelectEventLevelRoot =
                            Instantiate(Resources.Load("UISelectEventLevelRoot"), new Vector3(0.0f, 0.0f, 2.0f), Quaternion.identity) as GameObject;
                    UISelectEventFlag.guiTexture.texture = UISelectEventFlagTexture1;
					
					ShowAllCp();
                }
                break;
            case ScenceState.SELECT_SERIES_STATE:
                {
                    AndroidManger.showFeatureView(1);
					
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
                    if (!UISelectEvent.active)
                    {
                        UISelectEvent.SetActiveRecursively(true);
                    }
					
                    // A fresh series list is instantiated on every entry, like the event list, and
                    // destroyed by ExitState of SELECT_SERIES_STATE.
                    UISelectSeriesLevelRoot =
                        Instantiate(Resources.Load("UISelectSeriesLevelRoot"), new Vector3(0.0f, 0.0f, 2.0f), Quaternion.identity) as GameObject;
					UIBack.SetActiveRecursively(true);
					UIBottomBtn.SetActiveRecursively(false);
					
					UISelectEventFlag.guiTexture.texture = UISelectEventFlagTexture2;
					
					ShowAllCp();
                }
                break;
            case ScenceState.LAST_SHOW_STATE:
                {
                    AndroidManger.showFeatureView(1);
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					
					UIBack.SetActiveRecursively(true);
					UIBottomBtn.SetActiveRecursively(false);
					
                    // The last-show UI is created once and is not destroyed by ExitState.
                    if (UILastShow == null)
                    {
                        UILastShow = Instantiate(Resources.Load("UILastShow")) as GameObject;
                    }
                }
                break;
            case ScenceState.SELECT_MOTOR_BOATSTATE:
                {
                    isClickMain = false;
					isNoResponse = false;
					MySingleTouchPointButton.isDialogState = false;
                    UIMainBtn.SetActiveRecursively(false);
                    AndroidManger.DisableFeatureView();
                    // Camera move and background animation run only when boat selection is not
                    // already built, that is, on arriving from a state that removed it.
                    if (UISelectBoat == null)
                    {
                        SetSelectBoatCameraPar();
						UILastBk.active = true;
						UILastBk.animation.Play();
                    }
					
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					
                    UIBottomBtn.SetActiveRecursively(false);
					UISelectEvent.SetActiveRecursively(false);
                    // The boat selection prefab is created one frame later by WaitFor, after the
                    // other UI has been switched off.
                    StartCoroutine(WaitFor());
                }
                break;
            case ScenceState.BUY_COINS_STATE:
				AndroidManger.DisableFeatureView();
				// The coin shop is built at z = 5 on first use and reactivated otherwise;
				// ExitState of BUY_COINS_STATE destroys it.
				if(UIBuyCoins == null)
				{
					UIBuyCoins = Instantiate(Resources.Load("UIBuyCoins"), new Vector3(0.0f, 0.0f, 5.0f), Quaternion.identity) as GameObject;
				}
				else
				{
					UIBuyCoins.SetActiveRecursively(true);
				}
                break;
            case ScenceState.QUICK_RACE_STATE:
                {
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					
                    UIBottomBtn.SetActiveRecursively(false);
					
					UIMainBtn.SetActiveRecursively(false);
				
					UIBottomBtn.SetActiveRecursively(false);
					
                    UIBack.SetActiveRecursively(true);
					
					if (UIQuickRace == null)
					{
						UIQuickRace = Instantiate(Resources.Load("UIQuickRace")) as GameObject;
					}
					else
					{
						UIQuickRace.SetActiveRecursively(true);
					}
					
                }
                break;
            case ScenceState.OPTIONS_STATE:
                {
                    AndroidManger.showFeatureView(1);	
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
                    UIBottomBtn.SetActiveRecursively(false);
					 UISelectEvent.SetActiveRecursively(false);
					 UIMainBtn.SetActiveRecursively(false);
					if(UIOptions == null)
					{
						UIOptions = Instantiate(Resources.Load("UIOptions")) as GameObject;
					}
					else
					{
						UIOptions.SetActiveRecursively(true);
					}
					UIBack.SetActiveRecursively(true);
                }
                break;
            case ScenceState.PICHELP_STATE:
                {
                    AndroidManger.showFeatureView(1);
                    SetMainSceneCameraPar();
                    if (UIShowBoat == null)
                    {
                        UIShowBoat = Instantiate(Resources.Load("UIShowBoat")) as GameObject;
                    }
					
					UIBottomBtn.SetActiveRecursively(false);
					
					UISelectEvent.SetActiveRecursively(false);
					
					UIMainBtn.SetActiveRecursively(false);
					
					if(UIPicHelp == null)
					{
						UIPicHelp = Instantiate(Resources.Load("UIPicHelp")) as GameObject;
					}
					else
					{
						UIPicHelp.SetActiveRecursively(true);
					}
					UIBack.SetActiveRecursively(true);
                }
                break;
			case ScenceState.BUY_COINS_TIPS:
				AndroidManger.DisableFeatureView();
				// The dialog flag stays true while the buy-coins tip is open; ExitState of
				// BUY_COINS_TIPS clears it.
				MySingleTouchPointButton.isDialogState = true;
				if(UIDialogBuyCoins == null)
				{
					UIDialogBuyCoins = Instantiate(Resources.Load("UIDialogBuyCoins")) as GameObject;
				}
				break;
        }
    }
    /// <summary>
    /// Waits one frame, then checks for null again, since another entry may have built the UI
    /// during that frame.
    /// </summary>
    IEnumerator WaitFor()
    {
        yield return null;
        if (UISelectBoat == null)
        {
            UISelectBoat = Instantiate(Resources.Load("UISelectBoat")) as GameObject;
        }
    }

    /// <summary>
    /// 离开状态的操作
    /// </summary>
    /// <param name="state"></param>
    override public void ExitState(ScenceState state)
    {
        // Switches on the state Messenger reports as current, not on the parameter. States without
        // a case here (main, intro, last show, update boat) keep their objects.
        switch (Messenger.GetCurrentState())
        {
            case ScenceState.BUY_COINS_STATE:
                DestoryGameObject(UIBuyCoins);
                break;
            case ScenceState.SELECT_MOTOR_BOATSTATE:
                // Cancels any pending Invoke of PlayIdleAnim on this component when boat selection
                // is left.
                CancelInvoke("PlayIdleAnim");
                break;
            case ScenceState.OPTIONS_STATE:
				AndroidManger.DisableFeatureView();
                DestoryGameObject(UIOptions);
                UIBack.SetActiveRecursively(false);
                break;
            case ScenceState.PICHELP_STATE:
                AndroidManger.DisableFeatureView();
                DestoryGameObject(UIPicHelp);
                UIBack.SetActiveRecursively(false);
                break;
            case ScenceState.QUICK_RACE_STATE:
                AndroidManger.DisableFeatureView();
                DestoryGameObject(UIQuickRace);
                break;
			case ScenceState.BUY_COINS_TIPS:
				MySingleTouchPointButton.isDialogState = false;
				DestoryGameObject(UIDialogBuyCoins);
                break;
            case ScenceState.SELECT_SERIES_STATE:
				DestoryGameObject(UISelectSeriesLevelRoot);
                break;
            case ScenceState.SELECT_EVENT_STATE:
				DestoryGameObject(UISelectEventLevelRoot);
                break;
			case ScenceState.ONLINE_STATE:
				AndroidManger.DisableFeatureView();
				DestoryGameObject(UIOnline);
				break;
        }
    }
	
	/// <summary>
	/// 点击生涯模式，需要更新UI
	/// </summary>
	IEnumerator UICareerBtnOnClick()
	{
		// Ignores the click while another button coroutine is running or a pop-up is shown.
		// Otherwise it locks clicks, waits 0.7 seconds for the exit animations, then sets career
		// mode and moves to event selection.
		if(!isClickMain && !UIPopUp.isPop)
		{
			isClickMain = true;
			
			PlayQuitMainButton();
			yield return new WaitForSeconds(0.7f);
			
			inType = 0;
			GameMode.SetGameMode(GameMode.GAMEMODE.CAREER);
			Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
			
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
	}
	
	/// <summary>
	/// 点击联网对战按钮
	/// </summary>
	IEnumerator UIOnlineModeBtnOnClick()
	{
		// Online play goes ahead only if the Android activity's Init call returns true; otherwise
		// the click does nothing.
		if(!AndroidManger.currentActivity.Call<bool>("Init"))
		{
			 yield return null;
		}
		else if(!isClickMain  && !UIPopUp.isPop)
		{
			isClickMain = true;
			
			PlayQuitMainButton();
			yield return new WaitForSeconds(0.7f);
			
			// inType 2 makes Back from boat selection return to the online screen.
			inType = 2;
			GameMode.SetGameMode(GameMode.GAMEMODE.ONLINE);
			Messenger.EnterState(ScenceState.ONLINE_STATE);
			
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
	}
	
	
	/// <summary>
	/// 点击快速比赛按钮
	/// </summary>
	IEnumerator UIQuickRaceBtnOnClick()
	{
		if(!isClickMain  && !UIPopUp.isPop)
		{
			isClickMain = true;
			
			PlayQuitMainButton();
			yield return new WaitForSeconds(0.7f);
			
			// inType 1 makes Back from boat selection return to quick race.
			inType = 1;
			
			GameMode.SetGameMode(GameMode.GAMEMODE.QUICKRACE);
			Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
			
			isClickMain = false;
		}
		else
		{
			yield return null;
		}
		
	}
	/// <summary>
    /// 赛事按钮监听
    /// </summary>
    void EventItemSrollViewOnClick()
    {
        // Any event item opens series selection; the chosen event is not read here.
        Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
    }

    /// <summary>
    /// 级别按钮监听
    /// </summary>
    void SeriesItemSrollViewOnClick(int index)
    {
        // The tapped series index becomes GameManager.currentLevel before boat selection opens.
        GameManager.currentLevel = index;
        Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
    }

    /// <summary>
    /// 返回监听
    /// </summary>
    void UIBackButtonOnClick()
    {

        // Mirrors the Escape handling in Update. Options, help and coin shop use EnterPreState, so
        // they return to whichever state opened them.
        switch (Messenger.GetCurrentState())
        {
            case ScenceState.LAST_SHOW_STATE:
                Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
                break;
            case ScenceState.SELECT_EVENT_STATE:
                Messenger.EnterState(ScenceState.MAIN_STATE);
                break;
            case ScenceState.SELECT_MOTOR_BOATSTATE:
				if(inType == 0)
                {
					Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
				}
				else if(inType == 1)
				{
					Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
				}
				else if(inType == 2)
				{
					Messenger.EnterState(ScenceState.ONLINE_STATE);
				}
                break;
            case ScenceState.SELECT_SERIES_STATE:
                Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
                break;
            case ScenceState.UPDATE_MOTOR_BOATSTATE:
                Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
                break;
			case ScenceState.BUY_COINS_STATE:
                Messenger.EnterPreState();
                break;
			case ScenceState.QUICK_RACE_STATE:
                Messenger.EnterState(ScenceState.MAIN_STATE);
                break;
			case ScenceState.OPTIONS_STATE:
                Messenger.EnterPreState();
                break;
			case ScenceState.PICHELP_STATE:
                Messenger.EnterPreState();
                break;
			case ScenceState.ONLINE_STATE:
				Messenger.EnterState(ScenceState.MAIN_STATE);
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// 点击设置按钮
    /// </summary>
    IEnumerator UISettingBtnOnClick()
    {
		// Unlike the mode buttons, this does not check UIPopUp.isPop. It waits for the exit
		// animation only when leaving the main menu; from any other state the wait is zero
		// seconds.
		if(!isClickMain)
		{
		    isClickMain = true;

            if (Messenger.GetCurrentState() == ScenceState.MAIN_STATE)
            {
                PlayQuitMainButton();
                yield return new WaitForSeconds(0.7f);
            }
            else
            {
                yield return new WaitForSeconds(0.0f);
            }

			Messenger.EnterState(ScenceState.OPTIONS_STATE);
		    isClickMain = false;
		}
		else
		{
			yield return null;
		}
    }

    /// <summary>
    /// Strict comparisons put points lying exactly on the rectangle's border outside it.
    /// </summary>
    bool inArea(Vector2 position, GameObject mArea)
    {
        if (position.x > mArea.guiTexture.GetScreenRect().xMin
            && position.x < mArea.guiTexture.GetScreenRect().xMax
            && position.y > mArea.guiTexture.GetScreenRect().yMin
            && position.y < mArea.guiTexture.GetScreenRect().yMax)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 点击帮助按钮
    /// </summary>
    IEnumerator UIHelpBtnOnClick()
    {
		if(!isClickMain)
		{
		    isClickMain = true;

            if (Messenger.GetCurrentState() == ScenceState.MAIN_STATE)
            {
                PlayQuitMainButton();
                yield return new WaitForSeconds(0.7f);
            }
            else
            {
                yield return new WaitForSeconds(0.0f);
            }

			Messenger.EnterState(ScenceState.PICHELP_STATE);
		    isClickMain = false;
		}
		else
		{
			yield return null;
		}
    }
	
	void UIRateBtnOnClick()
	{
		// Opening the store is skipped while a button coroutine is pending.
		if(!isClickMain)
		{
			AndroidManger.DirectToMarket();
		}
	}

    void UIMoreGameBtnOnClick()
    {
        if (!isClickMain)
        {
            AndroidManger.DirectToMoreGame();
        }
    }
	
    /// <summary>
    /// Rectangles under 50 pixels high are extended 10 pixels toward the screen bottom, since touch
    /// y grows upward. For example, y 100 and height 40 become y 90 and height 50, covering 90 to
    /// 140, so thin targets are easier to hit.
    /// </summary>
    bool inArea(Touch touch, GameObject mArea)
    {
        Rect rect = mArea.guiTexture.GetScreenRect();
        if(rect.height < 50)
        {
            rect.y -= 10;
            rect.height += 10;
        }
        if (touch.position.x > rect.xMin
            && touch.position.x < rect.xMax
            && touch.position.y > rect.yMin
            && touch.position.y < rect.yMax)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    void Update()
    {
		if(isNoResponse)
		{
			return ;
		}
        switch (Messenger.GetCurrentState())
        {
			
            // Escape in the main menu saves data, releases billing and quits the application.
            case ScenceState.MAIN_STATE:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    GameData.Save();
					AndroidManger.DestoryBilling();
					Application.Quit();
                }
                break;
            case ScenceState.LAST_SHOW_STATE:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
                }
                break;
            case ScenceState.SELECT_EVENT_STATE:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Messenger.EnterState(ScenceState.MAIN_STATE);
                }
                break;
            // Return target follows inType, as in UIBackButtonOnClick.
            case ScenceState.SELECT_MOTOR_BOATSTATE:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    if (inType == 0)
                    {
                        Messenger.EnterState(ScenceState.SELECT_SERIES_STATE);
                    }
					else if(inType == 1)
					{
						Messenger.EnterState(ScenceState.QUICK_RACE_STATE);
					}
					else if(inType == 2)
					{
						Messenger.EnterState(ScenceState.ONLINE_STATE);
					}
                }
                break;
            case ScenceState.SELECT_SERIES_STATE:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Messenger.EnterState(ScenceState.SELECT_EVENT_STATE);
                }
                break;
            case ScenceState.UPDATE_MOTOR_BOATSTATE:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Messenger.EnterState(ScenceState.SELECT_MOTOR_BOATSTATE);
                }
                break;
            case ScenceState.BUY_COINS_STATE:
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					Messenger.EnterPreState();
				}
                break;
			case ScenceState.OPTIONS_STATE:
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					Messenger.EnterPreState();
				}
				break;
			case ScenceState.PICHELP_STATE:
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					Messenger.EnterPreState();
				}
				break;
			case ScenceState.ONLINE_STATE:
				if(Input.GetKeyDown(KeyCode.Escape))
				{
					Messenger.EnterState(ScenceState.MAIN_STATE);
				}
				break;
            case ScenceState.SHOW_BOAT_STATE:
				// Any touch on the pop-up background this frame blocks the start tap, so using the
				// pop-up does not also leave the intro.
				noTouchOnPopUp = true;
				if(UIPopUpBk != null)
				{
					foreach (Touch touch in Input.touches)
					{
						if (inArea(touch,UIPopUpBk))
						{
							noTouchOnPopUp = false;
							break;
						}
					}
				}
				// After 1.8 seconds in the intro, the first touch or left click starts the game
				// exactly once, guarded by isInShowBoatState.
				if (noTouchOnPopUp && (Time.time - time > 1.8f))
            	{
					if(Input.touchCount > 0 || Input.GetMouseButtonDown(0))
				    {
						if(!isInShowBoatState)
						{
							isInShowBoatState = true;
							// If the career tutorial flag reads true, help mode is set and the
							// Loading scene is loaded; otherwise the camera animation plays before
							// the main menu.
							if (GameData.ReadShowTutorials((int)GameMode.GAMEMODE.CAREER))
					        {
								GameManager.HelpMode(); 
								Application.LoadLevel("Loading");
					        }
					        else
					        {
					            StartCoroutine(StartMainState());
					        }
						}
                	}
				}
				// Escape on the intro saves data and quits.
				if (Input.GetKeyDown(KeyCode.Escape))
                {
                    GameData.Save();
                    Application.Quit();
                }
                break;
        }
    }

    IEnumerator StartMainState()
    {
        // The camera animation gets one second before the main menu state is entered.
        CameraObject.animation.Play("cameraAnim2");
        yield return new WaitForSeconds(1.0f);
        Messenger.EnterState(ScenceState.MAIN_STATE);
    }
}
