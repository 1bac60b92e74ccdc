/*
 * Shows a list of notification words one after another. Each word gets a fresh active copy of
 * originalObject under this transform. The next copy appears only after the stay time returned by
 * MissionNotificationWord.ShowNotification.
 */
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

    public void ShowNotification(string[] words)
    {
        StartCoroutine(ShowNotificationDelay(words));
    }

    IEnumerator ShowNotificationDelay(string[] words)
    {
        for (int i = 0; i < words.Length; i++)
        {
            String word = words[i];
            GameObject go = Instantiate(originalObject) as GameObject;
            go.SetActive(true);
            go.transform.parent = transform;
            go.transform.localPosition = new Vector3(0, 0, 0);
            go.transform.localScale = originalObject.transform.localScale;
            Debug.Log("ws:" + word);
            float stayTime = go.GetComponent<MissionNotificationWord>().ShowNotification(word);
            // Waiting for the returned stay time keeps the words from overlapping; each copy
            // destroys itself.
            yield return new WaitForSeconds(stayTime);
        }
    }
}
