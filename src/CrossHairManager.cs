/*
 * Drives crosshair spread: rate starts at 1 and changes by a per second. Each frame, rate is
 * capped at 4, scaled by gunRate and written to every bar. StartFire and StartMove set a positive
 * a, and EndMove sets a negative one. Update holds rate between 1 and 2.5 and sets a to 0 once it
 * falls back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrossHairManager : MonoBehaviour
{
    public CrossHairBar[] bars;

    public float a = 0;

    public bool isMoving = false;

    public float rate = 1;

    public void EndMove()
    {


        a = -4;
        isMoving = false;
    }

    public float gunRate = 1;
    public bool isSemi = true;

    IEnumerator EndMoveIEnumerator()
    {
        yield return new WaitForSeconds(0.5f);
        a = -3;
        isMoving = false;
    }

    void FixedUpdate()
    {

    }

    void LateUpdate()
    {

    }

    void Start()
    {
    }

    public void StartFire(bool isSemi)
    {
        if (isSemi)
        {
            this.a = 3f;
        }
        else
        {
            this.a = 7f;
        }
        this.isSemi = isSemi;
    }

    /// <summary>
    /// Spread grows at a per second.
    /// </summary>
    public void StartMove(float a)
    {
        this.a = a;
        isMoving = true;
    }

    // Update is called once per frame
    void Update()
    {
        rate += a * Time.smoothDeltaTime;

        if (rate > 2.5f && !isMoving)
        {

            rate = 2.5f;
            a = -4;

        }

        if (rate > 1.5f && isMoving)
        {
            a = 0;
        }

        // A semi-automatic shot spreads the crosshair once. Passing 1.2 snaps rate to 1.5 and
        // clears isSemi so this happens once per StartFire. Rate then starts shrinking unless the
        // player is moving.
        if (isSemi && rate > 1.2f)
        {
            rate = 1.5f;
            isSemi = false;
            if (!isMoving)
            {
                a = -3;
            }
        }

        if (rate < 1)
        {
            rate = 1;
            a = 0;
        }
        foreach (CrossHairBar bar in bars)
        {
            bar.rate = (rate <= 4f ? rate : 4f) * gunRate;
        }
    }
}
