using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UICloudManager : MonoBehaviour
{
    public GameObject originalCloud;
    public UIRoot root;
    public bool debugGenerate;
    // A copy of originalCloud drifts at a random height from beyond the left edge of the screen to
    // beyond the right edge in 30 seconds, and is destroyed there.
    void generateCloud()
    {
        float w = root.GetFixedWidth();
        float y = UnityEngine.Random.Range(-root.manualHeight / 2f, root.manualHeight / 2f);
        GameObject cloud = (GameObject)Instantiate(originalCloud);
        cloud.transform.parent = transform;
        cloud.transform.localScale = originalCloud.transform.localScale;
        cloud.transform.localPosition = new Vector3(-w, y, 0f);
        TweenPosition.Begin(cloud, 30f, new Vector3(w, y, 0f));
        Destroy(cloud, 30f);
    }


    // Use this for initialization
    void Start()
    {
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();
        StartCoroutine(startGenerate());
    }

    /// <summary>
    /// The first call comes after a random 0 to 2 seconds, then one follows every 6 to 12 seconds.
    /// This repeats until the GameObject is deactivated or destroyed.
    /// </summary>
    IEnumerator startGenerate()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 2f));
        
        while (true)
        {
            generateCloud();
            yield return new WaitForSeconds(UnityEngine.Random.Range(6f, 12f));
        }
    }
    // Update is called once per frame
    void Update()
    {
        // An inspector toggle for one generation. It is cleared so that it runs only once.
        if (debugGenerate)
        {
            generateCloud();
            debugGenerate = false;
        }
    }
}
