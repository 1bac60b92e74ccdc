/*
 * Spins this object about Z to the angle given to OnSpin over duration seconds, with speed ramping
 * linearly up at the start and down at the end.
 */
using UnityEngine;

public class CasinoTableSpinItem : MonoBehaviour
{
    public float duration = 6;
    public float speedUpDuration = 2;
    public float slowDownDuration = 2;

    public float currentAnimationTime = 0;

    float leftRotation = 0;

    float maxRotationSpeed = 0;


    // Ease out quad function
    float easeOutQuad(float start, float end, float value)
    {
        end -= start;
        return -end * value * (value - 2) + start;
    }

    // start the spin animation
    public void OnSpin(float rotation)
    {
        leftRotation = rotation;
        currentAnimationTime = 0;


        // Each ramp covers half its time at full speed, so the divisor is the
        // full-speed-equivalent time: with 6, 2 and 2 it is 4, and a 2900-degree target from 0
        // gives 725 degrees per second.
        maxRotationSpeed = (rotation - transform.rotation.eulerAngles.z) / (duration - speedUpDuration / 2 - slowDownDuration / 2);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (currentAnimationTime < duration)
        {

            // no lap time
            if (currentAnimationTime + Time.deltaTime * 2 > duration)
            {
                // Within two frames of the end, the exact target is set and time stops advancing,
                // so this branch repeats on later frames.
                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, leftRotation));
                return;
            }


            float currentSpeed = maxRotationSpeed;

            if (currentAnimationTime < speedUpDuration)
            {
                currentSpeed = Mathf.Lerp(0, maxRotationSpeed, currentAnimationTime / speedUpDuration);
            }

            if (currentAnimationTime > (duration - slowDownDuration))
            {
                currentSpeed = Mathf.Lerp(maxRotationSpeed, 0, (currentAnimationTime - (duration - slowDownDuration)) / slowDownDuration);
            }


            float deltaRotation = currentSpeed * Time.deltaTime;
            transform.Rotate(new Vector3(0f, 0f, deltaRotation));

            currentAnimationTime += Time.deltaTime;
        }
    }
}
