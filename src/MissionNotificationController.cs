using System;
using System.Collections;
using UnityEngine;

public class MissionNotificationController : MonoBehaviour
{
    public GameObject originalObject;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Words appear one after another. Each waits for the display time returned by the previous
    /// word.
    /// </summary>
    public void ShowNotification(string[] ws)
    {
        StartCoroutine(ShowNotificationDelay(ws));
    }

    IEnumerator ShowNotificationDelay(string[] ws)
    {
        for (int i = 0; i < ws.Length; i++)
        {
            String w = ws[i];
            GameObject go = Instantiate(originalObject) as GameObject;
            // The clone is activated explicitly, and its scale is copied from the template because
            // reparenting keeps world scale.
            go.SetActive(true);
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = originalObject.transform.localScale;
            Debug.Log("ws:" + w);
            float delta = go.GetComponent<MissionNotificationWord>().ShowNotification(w);
            yield return new WaitForSeconds(delta);
        }
    }
}
