/*
 * Decides at startup whether to show a tutorial step, and loads that step's prefab under parent
 * after a delay. While a tutorial is shown, every other UICamera's event mask is cleared so that
 * input reaches only this controller's camera. enableEventMask later hands input back. OnStateOver
 * records the next step to show, except in endless mode.
 */
using UnityEngine;
using System.Collections;

public class PlayerTutorialsController : MonoBehaviour {
    public Transform parent;
    public int debugIndex;
    public UICamera selfCamera;
    public bool isEndlessSniper;
    /// <summary>
    /// Gives each other UICamera only the NGUI layer and allows multi-touch, rather than restoring
    /// its earlier mask; this controller's camera stops receiving events.
    /// </summary>
    public void enableEventMask()
    {
        foreach (Camera camera in Camera.allCameras)
        {
            UICamera uiCamera = camera.GetComponent<UICamera>();
            if (uiCamera!=null&&uiCamera!=selfCamera)
            {
                uiCamera.eventReceiverMask = 1<<LayerMask.NameToLayer("NGUI");
                uiCamera.allowMultiTouch = true;
            }
        }
        selfCamera.eventReceiverMask = 0;
    }
    public void loadTutorialsState(int state, float delay)
    {
        this.StartCoroutine(this.loadTutorialsStateDelay(state, delay));
    }

    /// <summary>
    /// For steps 25, 26, 31 and 32 it sets UIRoot.manualHeight to 640 before waiting, if this
    /// object has a UIRoot. The prefab path then depends on the mode: step 3 loads
    /// Tutorials/Tutorials_3, or Tutorials/Tutorials_Endless_3 in endless mode.
    /// </summary>
    private IEnumerator loadTutorialsStateDelay(int state, float delay)
    {
        if (state == 25 || state == 26 || state == 31 || state == 32)
        {
            UIRoot root = this.gameObject.GetComponent<UIRoot>();
            if (root != null)
            {
                root.manualHeight = 640;
            }
        }
        yield return new WaitForSeconds(delay);
        string path = "Tutorials/Tutorials_" + state;
        if (isEndlessSniper)
        {
            path = "Tutorials/Tutorials_Endless_" + state;
        }
        // The loaded prefab must carry a TutorialsBase, which receives this controller so it can
        // call back.
        GameObject tutorials = Instantiate(Resources.Load(path)) as GameObject;
        tutorials.transform.parent = parent;
        tutorials.transform.localScale = new Vector3(1f, 1f, 1f);
        tutorials.transform.localPosition = new Vector3(0f, 0f, 0f);
        tutorials.GetComponent<TutorialsBase>().playerTutorialsController = this;
        // Moves the parent of parent to its local origin once the step is shown.
        parent.transform.parent.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Saves state+1 as the next step, so finishing step 5 stores 6; endless mode leaves the saved
    /// progress alone.
    /// </summary>
    public void OnStateOver(int state)
    {
        if (!isEndlessSniper)
        {
            GameSetting.GetInstance().playerConfiguration.tutorialsState = state + 1;
            GameSetting.GetInstance().save();
            Debug.Log("OnStateOver:" + state);
        }
    }

    /// <summary>
    /// Acts only while the TutorialOver preference is 0 or in endless mode. A step is shown when
    /// debugIndex is positive, which takes priority, when the saved step is in 1..48, or when
    /// endless mode has not yet seen scope mode; otherwise this object deactivates.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("TutorialOver", 0) == 0 || isEndlessSniper)
        {
            if (GameSetting.GetInstance().playerConfiguration.tutorialsState > 0 && GameSetting.GetInstance().playerConfiguration.tutorialsState <= 48 || (debugIndex > 0 || (isEndlessSniper && !GameSetting.GetInstance().playerConfiguration.isNotNewToScopeMode)))
            {
                if (debugIndex > 0)
                {
                    loadTutorialsState(debugIndex, 0);
                }
                else if (isEndlessSniper)
                {
                    if (!GameSetting.GetInstance().playerConfiguration.isNotNewToScopeMode)
                    {              
                        loadTutorialsState(1, 0);
                    }
                }
                else
                {
                    loadTutorialsState(GameSetting.GetInstance().playerConfiguration.tutorialsState, 0);
                }
                // selfCamera is replaced by the first child's UICamera, so that child must exist;
                // the masking loop below skips that camera.
                selfCamera = transform.GetChild(0).GetComponent<UICamera>();

              

                foreach (Camera camera in Camera.allCameras)
                {
                    UICamera uiCamera = camera.GetComponent<UICamera>();
                    if (uiCamera != null && uiCamera != selfCamera)
                    {
                        uiCamera.eventReceiverMask = 0;
                    }
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {

    }
}
