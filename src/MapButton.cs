using UnityEngine;

/// <summary>
/// Map button that sends missionIndex as the message argument when its chosen trigger happens.
/// </summary>
public class MapButton : MonoBehaviour
{
	public int _missionIndex;
    public UISprite colorChangerSprie;
	public int missionIndex
	{
        get
        {
            return _missionIndex;
        }
		set
		{
			_missionIndex = value;
			// Setting the index reads the missions array, so an out-of-range index throws.
			StaticMissionContent.Mission mission = GameSetting.GetInstance().staticMissionContent.missions[_missionIndex];
		}
	}

	/// <summary>
	/// Target game object on which to call the event functions.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Name of the function to call on the target when the right event happens.
	/// </summary>

	public string functionName;

	/// <summary>
	/// Trigger condition -- when should the script send the messages?
	/// </summary>

	public Trigger trigger = Trigger.OnClick;

	/// <summary>
	/// Whether to also send the message to all the children of the target.
	/// </summary>

	public bool includeChildren = false;

	bool mHighlighted = false;
	bool mStarted = false;
	/// <summary>
	/// Trigger condition specifies exactly when the message gets sent out.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}

	//-------------------------------------------------------------------------

	void OnClick () { if (enabled && trigger == Trigger.OnClick) Send(); }
	void OnDoubleClick () { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

	void OnEnable ()
	{ 
		// Hover state is re-synced on re-enable, but only after Start and if the button was
		// highlighted before.
		if (mStarted && mHighlighted) OnHover(UICamera.IsHighlighted(gameObject));
	}

	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut) Send();
			mHighlighted = isOver;
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease) Send();
		}
	}

	void Send ()
	{
		if (!string.IsNullOrEmpty(functionName))
		{
			// With no target, the message goes to this button's own object.
			if (target == null) target = gameObject;

			if (includeChildren)
			{
				Transform[] transforms = target.GetComponentsInChildren<Transform>();

				for (int i = 0, imax = transforms.Length; i < imax; ++i)
				{
					Transform t = transforms[i];
					// GetComponentsInChildren includes the target itself. Objects without the
					// method are ignored.
					t.gameObject.SendMessage(functionName, missionIndex, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				target.SendMessage(functionName, missionIndex, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void Start ()
	{
		mStarted = true;
		// Start replaces any inspector target with the object named PanelLogic. If none is found,
		// Send falls back to this object.
		target  = GameObject.Find("PanelLogic");
        
    }
}
