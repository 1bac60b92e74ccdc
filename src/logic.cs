/*
 * Unity scripts for a scene's UI, effects and tutorial flow. Lens flare brightness pulses, and a
 * set of overlay sprites fades in and out while the environment's zombieMotionSpeed is below 1. A
 * timer trigger fires for AI behaviours, and a top bar shows level, gold, cash and experience
 * along with a stored cooldown for a video reward. Tutorial steps run through a shared
 * TutorialsUIController, which lifts chosen UI widgets onto a Tutorials layer and panel above a
 * mask. Each step component sets itself as the controller's eventObject so taps are forwarded to
 * it by SendMessage. When done, a step reports OnStateOver, asks playerTutorialsController for the
 * next state, calls ShowMaskDisappear to put the widgets back, then destroys itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestEndless : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}

/// <summary>
/// Moves the lens flare brightness back and forth between min and max at speed units per second.
/// </summary>
public class TestFlares : MonoBehaviour {
    public LensFlare lensFlare;
    public float max = 0.8f;
    public float min = 0.3f;
    public float speed = 1f;
    public float currentSpeed;
	// Use this for initialization
	void Start () {
        // Update reads lensFlare every frame, so this object needs a LensFlare component.
        lensFlare = GetComponent<LensFlare>();
        currentSpeed = speed;
	}
	
	// Update is called once per frame
	void Update () {
        // Direction flips only after a bound is passed, so brightness can overshoot by one frame's
        // step: with max 0.8, speed 1 and a 1/60 s frame, it can reach about 0.8167 before
        // falling. Between bounds, currentSpeed keeps its last sign.
        if (lensFlare.brightness > max)
        {
            currentSpeed = -speed;
        }

        if (lensFlare.brightness < min)
        {
            currentSpeed = speed;
        }

        lensFlare.brightness += currentSpeed * Time.deltaTime;
	}
}

/// <summary>
/// Ticking test in the Inspector resets GameSetting once on the next frame, then clears the flag so
/// the reset does not repeat.
/// </summary>
public class TestMission : MonoBehaviour {
    public bool test = false;
    public int index;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (test)
        {
            GameSetting.GetInstance().reset();
            test = false;
        }
	}
}

/// <summary>
/// Holds eleven serialized ints and has no behaviour.
/// </summary>
public class TestPrefab : MonoBehaviour {

    public int a1;
    public int a2;
    public int a3;
    public int a4;
    public int a5;
    public int a6;
    public int a7;
    public int a8;
    public int a9;
    public int a10;
    public int a11;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/// <summary>
/// Fades the overlay sprites while the environment's zombieMotionSpeed is below 1. The fade pulses
/// between minAlpha and maxAlpha, then drops to zero and hides the sprites once speed returns to 1
/// or more.
/// </summary>
public class TimeFreezeFXController : MonoBehaviour
{

    /// <summary>
    /// Static means hidden and waiting, Increase means fading in, Decrease means fading out.
    /// </summary>
    private enum State
    {
        Static,
        Increase,
        Decrease
    }
    public UISprite[] sprites;
    public IZombieEnvironment iZombieEnvironment;
    private State state = State.Static;

    public float maxAlpha = 2f;
    public float minAlpha = 0.5f;
    public float speed = 5f;
    /// <summary>
    /// The getter reads only the first sprite, and returns 0 when there are none. The setter writes
    /// every sprite and disables any whose alpha is zero or below, so fully faded sprites are
    /// switched off rather than drawn transparent.
    /// </summary>
    private float alpha
    {
        get
        {
            if (sprites != null && sprites.Length > 0)
            {
                return sprites[0].alpha;
            }
            return 0;
        }
        set
        {
            if (sprites != null && sprites.Length > 0)
            {
                foreach (UIWidget sprite in sprites)
                {
                    sprite.alpha = value;

                    if (value <= 0)
                    {
                        sprite.enabled = false;
                    }
                    else
                    {
                        sprite.enabled = true;
                    }
                }
            }
        }
    }
    // Use this for initialization
    void Start()
    {
        // The environment comes from SnipUIManager's playerPropsManager when that component
        // exists, otherwise from EndlessSniperUIManager. Update dereferences it every frame, so
        // one of the two must be on this object.
        if (GetComponent<SnipUIManager>() != null)
        {
            iZombieEnvironment = GetComponent<SnipUIManager>().playerPropsManager;
        }
        else {
            iZombieEnvironment = GetComponent<EndlessSniperUIManager>().endlessSniperController;
        }
        // Starts hidden, so the sprites are disabled until slow motion begins.
        alpha = 0;
        state = State.Static;
    }

    // Update is called once per frame
    void Update()
    {
        // The fade is only ever started from Static, and only while motion is slowed.
        if (state == State.Static && iZombieEnvironment.zombieMotionSpeed < 1f)
        {
            state = State.Increase;
        }

        // The three blocks run one after another in the same frame. A switch to Decrease here lets
        // the Decrease block subtract right away: with speed 5 and a 0.02 s frame, alpha 1.95
        // becomes 2.05, is clamped to 2, then drops to 1.9 in that same frame.
        if (state == State.Increase)
        {
            alpha += speed * Time.deltaTime;

            if (alpha > maxAlpha)
            {

                alpha = maxAlpha;

                state = State.Decrease;
            }
        }

        if (state == State.Decrease)
        {
            alpha -= speed * Time.deltaTime;

            // While motion stays slow, alpha bounces between minAlpha and maxAlpha. Once speed is
            // back at 1 or more, it keeps falling past minAlpha until it goes below zero, then
            // clamps to 0 and waits in Static.
            if (alpha < minAlpha && iZombieEnvironment.zombieMotionSpeed < 1f)
            {

                alpha = minAlpha;

                state = State.Increase;
            }
            else if (alpha < 0)
            {
                alpha = 0f;
                state = State.Static;
            }
        }
    }
}

/// <summary>
/// An AI trigger that reports true once Time.time passes an expiry set in Init.
/// </summary>
public class TimerTrigger : BaseTrigger
{

    public float duration = 1f;
    public float plusOrMinusDuration;
    /// <summary>
    /// Stays 0 until Init or ResetTimer runs, so before that DidTimeExpire is true for any positive
    /// time.
    /// </summary>
    private float timerExpiration;

    public TimerTrigger()
    {
    }

    public bool DidTimeExpire(float currentTime)
    {
        // The comparison is strict, so the trigger is still false at the exact expiry time.
        return currentTime > this.timerExpiration;
    }

    protected override bool Evaluate(AIBehaviors fsm)
    {
        return this.DidTimeExpire(Time.time);
    }

    protected override void Init()
    {
        // The jitter is the difference of two independent Random.value draws scaled by
        // plusOrMinusDuration, so it lies between minus and plus that amount and clusters near
        // zero. With duration 1, plusOrMinusDuration 0.5 and draws 0.8 and 0.2, the timer runs 1 +
        // 0.4 - 0.1 = 1.3 seconds.
        this.ResetTimer(Time.time, this.duration + (Random.value * this.plusOrMinusDuration - Random.value * this.plusOrMinusDuration));
    }

    /// <summary>
    /// The duration parameter hides the field of the same name, so callers can restart the timer
    /// with any length.
    /// </summary>
    public void ResetTimer(float currentTime, float duration)
    {
        this.timerExpiration = currentTime + duration;
    }
}


public class ToolsBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
public class ToolsLogic : MonoBehaviour {
	public void OnBack() {
		// Returns to the previous level through LevelController.
		LevelController.GetInstance().backLastLevel();
	}
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}


/// <summary>
/// Sets its width to the frame's width times the player's experience rate, and hides itself when
/// that rate is zero or less.
/// </summary>
public class TopBarExperienceBar : MonoBehaviour
{

    public TopBarLogic topBarLogic;
    public Transform frame;
    public float rate = 0;

    // Use this for initialization
    void Start()
    {
        updateData();
        // Update is called directly so the scale is correct on the first frame. Update no longer
        // runs once the object is inactive, so only updateData can show the bar again.
        Update();
    }

    // Update is called once per frame
    void Update()
    {

        if (rate <= 0)
        {
            gameObject.SetActive(false);
            return;
        }
        // Only x is scaled. With a frame x-scale of 200 and a rate of 0.35, the bar's x-scale is
        // 70, and y and z are kept.
        transform.localScale = new Vector3(frame.localScale.x * rate, transform.localScale.y, transform.localScale.z);
    }

    public void updateData()
    {
        rate = topBarLogic.GetExperienceRate();

        if (rate <= 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}

public class TopBarLogic : MonoBehaviour
{

    public UILabel levelLabel;
    public UILabel goldLabel;
    public UILabel cashLabel;
    public TopBarExperienceBar topBarExperienceBar;
    public GameObject panelLoading;
    public GameObject panelSetting;
    public GameObject panelHint;
    public bool goBack = true;
    public bool isTop;
    public Transform backBtn;


    public UILabel videoTime;
    public UISprite videoSprite;

    /// <summary>
    /// Stored as a string by DateTime.ToString and read back with DateTime.Parse, both using the
    /// current culture. On the first read with nothing stored, it saves the current time, so the
    /// cooldown starts already elapsed.
    /// </summary>
    public System.DateTime nextBonusDate
    {
        get
        {

            string dateTime = PlayerPrefs.GetString("nextBonusDate_", "-");


            if (dateTime.Equals("-"))
            {
                dateTime = System.DateTime.Now.ToString();
                PlayerPrefs.SetString("nextBonusDate_", dateTime);
            }

            return System.DateTime.Parse(dateTime);

        }
        set
        {
            PlayerPrefs.SetString("nextBonusDate_", value.ToString());
        }
    }

    /// <summary>
    /// True only when the back button is the nearest visible collider under its own centre, so
    /// Escape does nothing while a popup covers the button. The button's local position plus its
    /// collider centre (y negated) is turned into viewport fractions using the UIRoot fixed width
    /// and manual height, then into screen pixels for the ray.
    /// </summary>
    public bool canGoBack()
    {
        Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
        Vector3 buttonCenter = ((backBtn.localPosition) + new Vector3(backBtn.GetComponent<BoxCollider>().center.x, -backBtn.GetComponent<BoxCollider>().center.y, 0));
        // Local x is centred, so 0.5 is added. For example, a fixed width of 1280 and a centre x
        // of -600 give 0.5 - 0.46875 = 0.03125 of the screen width. For y, 300 with a manual
        // height of 720 gives 1 - 0.4167 = 0.5833.
        float viewportX = 0.5f + ((buttonCenter.x) / NGUITools.GetRoot(gameObject).GetComponent<UIRoot>().GetFixedWidth());
        float viewportY = 1 - ((buttonCenter.y) / NGUITools.GetRoot(gameObject).GetComponent<UIRoot>().manualHeight);
        Ray ray = cam.ScreenPointToRay(new Vector3(viewportX * Screen.width,
                                          viewportY * Screen.height, 0));
        RaycastHit hit = new RaycastHit();


        // The ray is 5 units long and hits only this object's layer and the NGUIPopup layer;
        // shifts bind tighter than the bitwise or.
        RaycastHit[] hits = Physics.RaycastAll(ray, 5, 1 << (gameObject.layer) | 1 << LayerMask.NameToLayer("NGUIPopup"));

        // When there are several hits, they are sorted by distance and the first one UICamera
        // reports as visible wins. If none is visible, hit keeps its default with a null collider
        // and the method returns false.
        if (hits.Length > 1)
        {
            System.Array.Sort(hits, delegate(RaycastHit r1, RaycastHit r2) { return r1.distance.CompareTo(r2.distance); });

            for (int i = 0; i < hits.Length; i++)
            {
                if (UICamera.IsVisible(ref hits[i]))
                {
                    hit = hits[i];
                    break;
                }
            }
        }
        else if (hits.Length == 1)
        {
            hit = hits[0];
        }

        return hit.collider != null && hit.collider.transform.gameObject == backBtn.gameObject;
    }

    public float GetExperienceRate()
    {
        return GameSetting.GetInstance().playerConfiguration.GetLevelRate();

    }
    public void OnBack()
    {
        // The loading panel is shown before the level change is requested.
        panelLoading.SetActive(true);
        LevelController.GetInstance().backLastLevel();
    }

    public void OnPushToBank()
    {
        // Records that the bank was entered from the top bar, and passes "bank" through
        // transmitObject before loading the shop scene.
        GameSetting.GetInstance().bankSource = GameSetting.BANK_SOURCE.TOPBAR;
        LevelController.GetInstance().transmitObject = "bank";

        
        LevelController.GetInstance().loadLevelAsync("shop");
        showLoading();
    }

    public void OnPushToEquip()
    {
        GameSetting.GetInstance().bankSource = GameSetting.BANK_SOURCE.TOPBAR;
        LevelController.GetInstance().loadLevelAsync("Equip");
        showLoading();
    }

    public void OnPushToWeapon()
    {

        GameSetting.GetInstance().bankSource = GameSetting.BANK_SOURCE.TOPBAR;
            LevelController.GetInstance().loadLevelAsync("weapon");
        showLoading();
    }


    /// <summary>
    /// Runs every frame. When the cooldown has elapsed, or the _firsttimes_q flag is still 0, the
    /// video button is enabled and the countdown hidden. Otherwise the button is disabled and the
    /// remaining time is shown.
    /// </summary>
    public void updatetime()
    {
        System.DateTime nowDate = System.DateTime.Now;

        System.TimeSpan nowTime = new System.TimeSpan(nowDate.Ticks);
        // The nextBonusDate getter reads PlayerPrefs and parses the string on every call, so this
        // happens every frame.
        System.TimeSpan bonusTime = new System.TimeSpan(nextBonusDate.Ticks);


        System.TimeSpan remaining = bonusTime.Subtract(nowTime);

        if (remaining.TotalSeconds <= 0 || PlayerPrefs.GetInt("_firsttimes_q", 0) == 0)
        {
            if (videoTime != null)
            {

                videoTime.transform.parent.GetComponent<UIButton>().isEnabled = true;
                videoTime.gameObject.SetActive(false);
            }
        }
        else
        {
            if (videoTime != null)
            {
                videoTime.transform.parent.GetComponent<UIButton>().isEnabled = false;
                videoTime.gameObject.SetActive(true);
                // Shows the Hours, Minutes and Seconds components of the span. With the 5-minute
                // cooldown set after a video, 4 min 30 s remaining shows 00:04:30.
                videoTime.text = string.Format("{0:00}:{1:00}:{2:00}", remaining.Hours, remaining.Minutes, remaining.Seconds);


            }
        }

    }

    public void OpenGiftDialog()
    {
        // GP_PlayVideoSuccess is passed as the callback for when the video succeeds.
        CytarenSdk.PlayVideo(GP_PlayVideoSuccess);
    }


    private void GP_PlayVideoSuccess()
    {
        // Adds the reward to the player's resources through Resource's + operator and refreshes
        // the labels. It then starts a 5-minute cooldown, sets the flag that lets updatetime show
        // the countdown, and saves.
        Resource resource = new Resource(30, 10000);
        GameSetting.GetInstance().playerConfiguration.resource += resource;

        updateUserInfo();

        nextBonusDate = System.DateTime.Now.AddMinutes(5);
        PlayerPrefs.SetInt("_firsttimes_q", 1);
        GameSetting.GetInstance().save();


    }

    private void FreeGoldListener()
    {

        // Grants 100 cash and 5 gold through purchaseSingleResource, then refreshes the labels.
        Resource resource = new Resource();
        resource.cash = 100;
        resource.gold = 5;

        GameSetting.GetInstance().purchaseSingleResource(resource);
        updateUserInfo();
    }

    public void showLoading()
    {
        panelLoading.SetActive(true);
    }

    public void ShowPanelSetting()
    {

        // The settings panel is created as a child of the top bar at unit scale and z -160, and an
        // interstitial is requested after it.
        GameObject settingpanel = Instantiate(panelSetting) as GameObject;
        settingpanel.transform.parent = transform;
        settingpanel.transform.localScale = new Vector3(1f, 1f, 1f);
        settingpanel.transform.localPosition = new Vector3(0, 0, -160);

        CytarenSdk.Instance.ShowInterstitial();
    }

    public void ShowPanelHint()
    {

        // Placed the same way as the settings panel, but with no interstitial.
        GameObject hintpanel = Instantiate(panelHint) as GameObject;
        hintpanel.transform.parent = transform;
        hintpanel.transform.localScale = new Vector3(1f, 1f, 1f);
        hintpanel.transform.localPosition = new Vector3(0, 0, -160);
    }

    // Use this for initialization
    void Start()
    {
        updateUserInfo();
    }

    void OnDestroy()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Escape goes back only when the back button is topmost, the tutorials are over and goBack
        // is set.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (canGoBack())
            {
                if (GameSetting.GetInstance().isTutorialsOver)
                {
                    if (goBack)
                    {
                        OnBack();
                    }
                }
            }
        }

        updatetime();
    }

    /// <summary>
    /// Also refreshes the experience bar, which may hide or show itself.
    /// </summary>
    public void updateUserInfo()
    {

        //titlebar

        levelLabel.text = "Lv." + GameSetting.GetInstance().playerConfiguration.GetLevel().ToString();
        goldLabel.text = GameSetting.GetInstance().playerConfiguration.resource.gold.ToString();
        cashLabel.text = GameSetting.GetInstance().playerConfiguration.resource.cash.ToString();

        topBarExperienceBar.updateData();

    }

    void GetFreeCoin(int gold)
    {
        // Adds gold, refreshes the labels, then saves.
        GameSetting.GetInstance().addGold(gold);
        updateUserInfo();
        GameSetting.GetInstance().save();
    }
}
/// <summary>
/// Fills its labels once in Start from a cached playerConfiguration. Later resource changes are not
/// shown, because updateUIContent is called only from Start.
/// </summary>
public class TopMenuController : MonoBehaviour
{

    public UILabel cashLabel;
    public UILabel goldLabel;
    public UILabel levelLabel;
    private PlayerConfiguration playerConfiguration;
    public void OnBack()
    {
       Debug.Log("TopMenuController OnBack");
        LevelController.GetInstance().backLastLevel();
    }
    // Use this for initialization

    void Start()
    {

        playerConfiguration = GameSetting.GetInstance().playerConfiguration;

        updateUIContent();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void updateUIContent()
    {

        cashLabel.text = playerConfiguration.resource.cash.ToString();
        goldLabel.text = playerConfiguration.resource.gold.ToString();
        levelLabel.text = playerConfiguration.GetLevel().ToString();
    }
}
/// <summary>
/// A trigger whose Evaluate always returns true and whose Init does nothing.
/// </summary>
public class TriggerSkeleton : BaseTrigger
{

    public TriggerSkeleton()
    {
    }

    protected override bool Evaluate(AIBehaviors fsm)
    {
        return true;
    }

    protected override void Init()
    {
    }
}
/// <summary>
/// Runs the camera's rendered image through mat with Graphics.Blit on every rendered frame, and
/// logs each time.
/// </summary>
public class TryCameraEffect : MonoBehaviour
{
    public Material mat;
    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
Debug.Log("OnRenderImage");
        Graphics.Blit(src, dest, mat);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
public class Tutorials0_ZombieGenerator : SZEvent {
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}

/// <summary>
/// References shared by the tutorial step components: the UI controller that forwards events, and
/// the controller that advances tutorial states.
/// </summary>
public class TutorialsBase : MonoBehaviour
{
    public TutorialsUIController controller;
    public PlayerTutorialsController playerTutorialsController;
}

public class TutorialsFixDescriptionWidth : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
/// <summary>
/// Fades the mask's _Alpha shader value between 0 and 0.5 at 1.5 per second of NGUI RealTime, so
/// the fade ignores time scale. It also sends the maskHelper's rectangle to _Rect as normalized
/// screen coordinates. disappear reverses the fade direction.
/// </summary>
public class TutorialsMaskController : MonoBehaviour
{

    public Transform maskHelper;
    public UIRoot root;
    public float alpha = 0f;
    public float acc = 1.5f;
    public void disappear()
    {
        // A negative rate makes Update fade the mask down to 0, where it stops.
        acc = -1.5f;
    }
    // Use this for initialization
    void Start()
    {
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();

        alpha = 0f;
        // Called once here so the material gets its values before the first frame.
        Update();
    }

    // Update is called once per frame
    void Update()
    {

        // At 1.5 per second, the mask reaches 0.5 in about 0.33 s. acc is zeroed at either bound,
        // so the mask stays put until disappear changes it.
        alpha += acc * RealTime.deltaTime;

        if (alpha > 0.5f)
        {
            alpha = 0.5f;
            acc = 0f;
        }

        if (alpha < 0f)
        {
            alpha = 0f;
            acc = 0f;
        }

        if (root != null)
        {

            float fixWidth = root.GetFixedWidth();
            float fixHeight = root.activeHeight;
            if (maskHelper != null && renderer != null && maskHelper.gameObject.activeSelf)
            {
                
                // The helper's position is taken as the centre and its scale as the size, giving
                // the bottom-left and top-right corners.
                Vector3 vecLeftDown = maskHelper.localPosition + new Vector3(-maskHelper.localScale.x, -maskHelper.localScale.y, 0) / 2;
                Vector3 vecRightUp = maskHelper.localPosition + new Vector3(maskHelper.localScale.x, maskHelper.localScale.y, 0) / 2;

                // Offsets are divided by the UIRoot size and shifted by 0.5, with y flipped. A
                // helper at (0,0) scaled (200,100), with width 1280 and height 720, gives (0.4219,
                // 0.4306, 0.5781, 0.5694).
                Vector4 end = new Vector4((vecLeftDown.x / fixWidth) + 0.5f, -(vecRightUp.y / fixHeight) + 0.5f, (vecRightUp.x / fixWidth) + 0.5f, -(vecLeftDown.y / fixHeight) + 0.5f);

                renderer.material.SetVector("_Rect", end);
                renderer.material.SetFloat("_Alpha", alpha);
            }
            else
            {
                // A zero rectangle is sent when there is no active helper, but alpha is still
                // updated.
                renderer.material.SetVector("_Rect", new Vector4(0, 0, 0, 0));
                renderer.material.SetFloat("_Alpha", alpha);
            }

        }

    }
}
/// <summary>
/// A data-driven tutorial step. It shows its message, then finishes on a mask release or on a
/// trigger click, depending on isMaskEvent.
/// </summary>
public class TutorialsStateUniversallyController : TutorialsBase
{
    public int tab;
    public int endless;

    public int state;
    public bool isMaskEvent;
    public string eventObjectName;
    public string eventFuncName;
    public bool shouldLoadNextState;
    public float loadNextStateDelay;




    public void OnMaskRelease()
    {
        // Only mask steps react here, and enabled is cleared below so repeated releases are
        // ignored.
        if (isMaskEvent && enabled)
        {

            playerTutorialsController.OnStateOver(state);
            // The extra message is sent only when both the object name and the function name are
            // non-empty.
            if (eventObjectName != null && eventObjectName.Length > 0 && eventFuncName != null && eventFuncName.Length > 0)
            {
                GameObject.Find(eventObjectName).SendMessage(eventFuncName);
            }

            if (shouldLoadNextState)
            {
                // With state 4 and loadNextStateDelay 1, state 5 is requested with a 1.2 s delay.
                playerTutorialsController.loadTutorialsState(state + 1, loadNextStateDelay + 0.2f);
            }
            // Fades the first child from 1 to 0 over 0.35 s, which finishes before the object is
            // destroyed at 0.4 s.
            TweenAlpha fadeOut = transform.GetChild(0).gameObject.AddComponent<TweenAlpha>();

            fadeOut.duration = 0.35f;
            fadeOut.from = 1f;
            fadeOut.to = 0f;
            controller.ShowMaskDisappear();
            enabled = false;
            Destroy(gameObject, 0.4f);
        }
    }
    public void OnTriggerClick()
    {
        // Mirrors OnMaskRelease, but only for steps that are not mask events.
        if (!isMaskEvent && enabled)
        {
            
                playerTutorialsController.OnStateOver(state);
                if (eventObjectName != null && eventObjectName.Length>0 && eventFuncName != null && eventFuncName.Length > 0)
                {
                    GameObject.Find(eventObjectName).SendMessage(eventFuncName);
                }

                if (shouldLoadNextState)
                {
                    playerTutorialsController.loadTutorialsState(state + 1, loadNextStateDelay + 0.2f);
                }
                TweenAlpha fadeOut = transform.GetChild(0).gameObject.AddComponent<TweenAlpha>();

                fadeOut.duration = 0.35f;
                fadeOut.from = 1f;
                fadeOut.to = 0f;
                controller.ShowMaskDisappear();
                enabled = false;
                Destroy(gameObject, 0.4f);
        }
    }
    // Use this for initialization
    void Start()
    {
        // With tab 1, the text key is "p" plus endless. Otherwise it is "m" plus the next state
        // number, so state 3 shows "m4".
        if (tab == 1)
        {
            controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("p" + endless));
        }
        else {
            controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m" + (state + 1)));
        }
        // Makes the shared controller forward OnMaskRelease and OnTriggerClick to this step.
        controller.eventObject = gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
public class TutorialsStory1Helper : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Finds the player by its full hierarchy path and drops its hit points to 20 for this
        // tutorial.
        FPSPlayer player = GameObject.Find("!!!FPS Player Main/FPS Player").GetComponent<FPSPlayer>();

        player.hitPoints = 20f;
        player.updateHitPoint();
    }

    // Update is called once per frame
    void Update()
    {

    }
}public class TutorialsUIController : MonoBehaviour
{

    /// <summary>
    /// Hierarchy paths passed to GameObject.Find in Init. Each object found is moved, with all its
    /// descendants, onto the Tutorials layer.
    /// </summary>
    public string[] uiPaths;
    public string triggerPath;
    public bool disableOriginalMessage = false;

    public TypewriterEffect description;
    public GameObject mmModeObject;
    public bool debug = false;
    public UIPanel mask;
    public UIRoot root;
    public UIPanel panel;
    public GameObject eventObject;
    public float delayShowTime;
    public GameObject[] delayShowObjects;
    public GameObject triggerObject;
    public float delayInit;

    public UILabel notifyLabel;

    /// <summary>
    /// One entry for every object touched by changeLayerRecursively, descendants included.
    /// ShowMaskDisappear walks it to restore panels and layers.
    /// </summary>
    private List<UIInfo> infoList = new List<UIInfo>();

    /// <summary>
    /// Records the object's panel, only when it has a UIWidget, and its layer, as they are at
    /// construction time.
    /// </summary>
    private class UIInfo
    {
        public GameObject uiObject;
        public UIPanel originalPanel;
        public int originalLayer;
        public UIInfo(GameObject uiObject)
        {
            this.uiObject = uiObject;
            if (uiObject.GetComponent<UIWidget>() != null)
            {
                originalPanel = uiObject.GetComponent<UIWidget>().panel;
            }

            originalLayer = uiObject.layer;
        }
    }

    private int originalLayer;
    private void changeLayerRecursively(GameObject uiObject, int layer)
    {
        // The entry is recorded before the layer changes, so originalLayer keeps the value to
        // restore.
        infoList.Add(new UIInfo(uiObject));
        uiObject.layer = layer;

        foreach (Transform child in uiObject.transform)
        {
            changeLayerRecursively(child.gameObject, layer);
        }
    }
    private UIButtonMessage triggerButtonMessage;

    /// <summary>
    /// After delayShowTime, activates the delayed objects and moves the trigger back by
    /// Vector3.one, undoing the offset applied in Start.
    /// </summary>
    public IEnumerator delayShow()
    {
        yield return new WaitForSeconds(delayShowTime);
        foreach (GameObject delayedObject in delayShowObjects)
        {
            delayedObject.SetActive(true);
        }

        if (triggerObject != null)
        {
            triggerObject.transform.localPosition -= Vector3.one;
        }
    }

    /// <summary>
    /// Waits delayInit seconds, then lifts the listed objects onto the Tutorials layer. It next
    /// moves their widgets into this panel, and finally hooks the trigger object.
    /// </summary>
    private IEnumerator Init()
    {
        yield return new WaitForSeconds(delayInit);
        panel = GetComponent<UIPanel>();
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();

        foreach (string path in uiPaths)
        {
            if (path != null && path.Length > 0)
            {
                GameObject uiObject = GameObject.Find(path);
                if (uiObject != null)
                {
                    changeLayerRecursively(uiObject, LayerMask.NameToLayer("Tutorials"));
                    Vector3 oldScale = uiObject.transform.localScale;
                    uiObject.transform.localScale = oldScale * 0.9999f;




                    Debug.Log("path:" + path);
                }
                else
                {
                    Debug.LogError("Cannot find gameobject:" + path);
                }
            }
        }

        // Only objects with both a widget and an original panel are moved into this panel. The
        // others get only the layer change.
        foreach (UIInfo info in infoList)
        {
            UIWidget widget = info.uiObject.GetComponent<UIWidget>();
            UIPanel originalPanel = info.originalPanel;
            if (widget != null && originalPanel != null)
            {
                widget.panel = panel;
                originalPanel.RemoveWidget(widget);
                panel.AddWidget(widget);

            }
        }

        // Replaces the inspector value with the object found at triggerPath. If
        // disableOriginalMessage is set, that object must already have a UIButtonMessage, which is
        // disabled. The added UIButtonMessage calls OnTriggerClick here on click.
        triggerObject = GameObject.Find(triggerPath);
        if (triggerObject != null)
        {
            if (disableOriginalMessage)
            {
                UIButtonMessage originalMessage = triggerObject.GetComponent<UIButtonMessage>();
                originalMessage.enabled = false;
            }
            triggerButtonMessage = triggerObject.AddComponent<UIButtonMessage>();
            triggerButtonMessage.target = gameObject;
            triggerButtonMessage.functionName = "OnTriggerClick";
            triggerButtonMessage.trigger = UIButtonMessage.Trigger.OnClick;
            Vector3 oldScale = triggerObject.transform.localScale;
            triggerObject.transform.localScale = oldScale * 0.99f;
        } 
    }
    // Use this for initialization
    public GameObject SkipBtn;
    /// <summary>
    /// Init runs as a coroutine, so triggerObject here is still the inspector value and only that
    /// object is offset.
    /// </summary>
    void Start()
    {


        if (triggerObject != null)
        {
            triggerObject.transform.localPosition += Vector3.one;
        }

        StartCoroutine(Init());

        if (delayShowObjects != null && delayShowObjects.Length > 0)
        {
            StartCoroutine(delayShow());
        }
    }

    /// <summary>
    /// Saves TutorialOver as 1 and hides the skip button; CancelTutorials only hides the button.
    /// </summary>
    public void ShipTutorials()
    {
        PlayerPrefs.SetInt("TutorialOver", 1);
        if (SkipBtn != null)
        {
            SkipBtn.SetActive(false);
        }
    }

    public void CancelTutorials()
    {
        if (SkipBtn != null)
        {
            SkipBtn.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Ticking debug in the Inspector runs ShowMaskDisappear once.
        if (debug)
        {
            ShowMaskDisappear();
            debug = false;
        }
    }

    /// <summary>
    /// The first tap while text is still typing completes the text. A later tap forwards the
    /// release to the current step, with no error if it has no handler.
    /// </summary>
    public void OnMaskRelease()
    {
        if (description != null && !description.isFinished())
        {
            description.finishLabel();
        }
        else
        {
            eventObject.SendMessage("OnMaskRelease", SendMessageOptions.DontRequireReceiver);
        }
    }


    public void OnTriggerClick()
    {
        eventObject.SendMessage("OnTriggerClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Fades the mask out and returns each widget to its original panel if it is active and
    /// enabled; otherwise the widget is left with no panel. It also restores layers, removes the
    /// added click message and re-enables the trigger's button messages.
    /// </summary>
    public void ShowMaskDisappear()
    {
        if (mask != null)
        {
            TweenAlpha.Begin(mask.gameObject, 0.35f, 0f);
        }

        foreach (UIInfo info in infoList)
        {
            UIWidget widget = info.uiObject.GetComponent<UIWidget>();
            UIPanel originalPanel = info.originalPanel;
            if (widget != null && originalPanel != null)
            {
                panel.RemoveWidget(widget);
                Debug.Log("originalPanel:" + originalPanel.gameObject.name + " " +widget.gameObject.name+ " "+widget.gameObject.activeInHierarchy);
                if (widget.gameObject.activeInHierarchy && widget.enabled)
                {
                    widget.panel = originalPanel;
                    originalPanel.AddWidget(widget);
                    
                }
                else
                {
                    widget.panel = null;
                }

                widget.MarkAsChanged();
            }
            Debug.Log("Check object:" + info.uiObject.name);
                // The layer is restored for every recorded object, including those without
                // widgets.
                info.uiObject.layer = info.originalLayer;
        }



        if (triggerButtonMessage != null)
        {
            Destroy(triggerButtonMessage);
        }

        if (disableOriginalMessage)
        {
            // Every UIButtonMessage on the trigger is enabled again, not just the one disabled in
            // Init.
            UIButtonMessage[] buttonMessages = triggerObject.GetComponents<UIButtonMessage>();

            foreach(UIButtonMessage buttonMessage in buttonMessages){
                buttonMessage.enabled = true;
            }
        }
    }

    /// <summary>
    /// Uses the typewriter when mmModeObject is active, and otherwise sets notifyLabel directly.
    /// </summary>
    public void ShowMMAndWord(string word)
    {


        if (mmModeObject.activeSelf)
        {
            description.ShowText(word);
        }
        else
        {
            notifyLabel.text = word;
        }




        
    }


}
/// <summary>
/// Step 18 finishes two seconds after a mask release, then requests state 19.
/// </summary>
public class Tutorials_18_Controller : TutorialsBase
{

    private IEnumerator finishDelay(float delay)
    {
        yield return new WaitForSeconds(delay);

        playerTutorialsController.OnStateOver(18);
        playerTutorialsController.loadTutorialsState(19, 0.2f);
        TweenAlpha fadeOut = transform.GetChild(0).gameObject.AddComponent<TweenAlpha>();

        fadeOut.duration = 0.35f;
        fadeOut.from = 1f;
        fadeOut.to = 0f;
        controller.ShowMaskDisappear();
        enabled = false;
        Destroy(gameObject, 0.4f);
    }


    public void OnMaskRelease()
    {
        if (enabled)
        {
			
            StartCoroutine(finishDelay(2f));
            // Disabling the component blocks further releases but does not stop the coroutine
            // already started, so finishDelay still completes.
            enabled = false;
          
        }
    }
    // Use this for initialization
    void Start()
    {
        controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m19"));
        controller.eventObject = gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
/// <summary>
/// Step 1 takes two mask releases. The first shows the "m2" text; the second finishes state 1,
/// requests state 2 with no delay and destroys this object at once. A release while step is 0 does
/// nothing.
/// </summary>
public class Tutorials_1_Controller : TutorialsBase
{

    public int step;
    public void OnMaskRelease()
    {
        if (step == 1)
        {
            controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m2"));
            step++;
        }
        else if (step > 1)
        {
            playerTutorialsController.OnStateOver(1);
            playerTutorialsController.loadTutorialsState(2, 0);
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {
        controller.eventObject = gameObject;
        controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m1"));
        step = 1;
    }

    // Update is called once per frame
    void Update()
    {

    }
}public class Tutorials_25_Controller : TutorialsBase
{

    public SnipUIPauseManager pauseManager;
    private UIButtonMessage message;
    private UIButtonMessage messageThumb;

    /// <summary>
    /// Called when the sensitivity slider or its thumb is released. The step completes only when
    /// sensitivity is above 0.4. It then removes the added messages, requests state 26 after 0.35 s
    /// and sets sensitivity to exactly 0.5.
    /// </summary>
    public void OnRegionClick()
    {
        Debug.Log("OnRegionClick");
        if (enabled && GameSetting.GetInstance().playerConfiguration.sensitivity > 0.4f)
        {
            Destroy(message);
            Destroy(messageThumb);
            playerTutorialsController.OnStateOver(25);
            playerTutorialsController.loadTutorialsState(26, 0.35f);
            TweenAlpha fadeOut = transform.GetChild(0).gameObject.AddComponent<TweenAlpha>();

            fadeOut.duration = 0.35f;
            fadeOut.from = 1f;
            fadeOut.to = 0f;
            controller.ShowMaskDisappear();
            enabled = false;

            GameSetting.GetInstance().playerConfiguration.sensitivity = 0.5f;

            Destroy(gameObject, 0.4f);
        }
    }
    // Use this for initialization
    void Start()
    {
        controller.eventObject = gameObject;
        // Finds the pause UI by name, gives the slider to the mask helper in a child, and adds
        // OnRelease messages to both the slider and its thumb so either one reports here.
        pauseManager = GameObject.Find("PauseUI_C").GetComponent<SnipUIPauseManager>();
        GetComponentInChildren<Tutorials_25_MaskHelper>().slider = pauseManager.sensitivitySlider;
        message = pauseManager.sensitivitySlider.gameObject.AddComponent<UIButtonMessage>();
        message.trigger = UIButtonMessage.Trigger.OnRelease;
        message.target = gameObject;
        message.functionName = "OnRegionClick";

        messageThumb = pauseManager.sensitivitySlider.thumb.gameObject.AddComponent<UIButtonMessage>();
        messageThumb.trigger = UIButtonMessage.Trigger.OnRelease;
        messageThumb.target = gameObject;
        messageThumb.functionName = "OnRegionClick";
        controller.ShowMMAndWord(GameSetting.GetInstance().wordManager.GetWord("m26"));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
