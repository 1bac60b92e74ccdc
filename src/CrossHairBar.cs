/*
 * Each frame sets the bar's offset from its start position to rate times originalRate, so a
 * product of 2 doubles the gap.
 */
using UnityEngine;

public class CrossHairBar : MonoBehaviour
{
    public Vector3 originalPosition;
    public float rate = 1;
    public float originalRate = 1;

    void Start()
    {
        originalPosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = originalPosition * rate * originalRate;
    }
}
