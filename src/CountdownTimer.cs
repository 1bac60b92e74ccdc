/*
 * Runs one game-wide countdown that gets longer over five stages and then starts the cycle again.
 * The first object to wake keeps itself and calls DoStart, which moves to the next stage and loads
 * that stage's length in seconds. Update on that object then removes one second for each second of
 * frame time until the count reaches zero, which stops it and sets the completed flag. Other code
 * reads the remaining time, the stage and its Resource, and asks IsEnd whether the count has
 * finished.
 */
using UnityEngine;

public class CountdownTimer : MonoBehaviour
{
    /// <summary>
    /// IsEnd reports false below this player level, whatever the timer state.
    /// </summary>
    public static int unlockLevel = 5;

    private const int TIME_STEP1 = 90;  

    private const int TIME_STEP2 = 210; 

    private const int TIME_STEP3 = 450; 

    private const int TIME_STEP4 = 810; 

    private const int TIME_STEP5 = 1200;

    //20 minute

    private static float elapsed;

    private static bool isCompleted;

    private static bool isStart;

    /// <summary>
    /// 0 until the first DoStart, then always 1..5.
    /// </summary>
    private static int step;

    private static float timer;

    private static CountdownTimer instance;

    private void Awake()
    {
        // All state is static: one timer runs across levels, and the copies later levels make are dropped.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        DoStart();
    }

    public static void DoStart()
    {
        step++;
        // Wraps after the last stage, so the stages run 5 → 6 → 1 and then 2, 3 again.
        if (step >= 6)
            step = 1;

        elapsed = 0;
        isStart = true;
        isCompleted = false;
        switch (step)
        {
            case 1:
                timer = TIME_STEP1;
                break;
            case 2:
                timer = TIME_STEP2;
                break;
            case 3:
                timer = TIME_STEP3;
                break;
            case 4:
                timer = TIME_STEP4;
                break;
            case 5:
                timer = TIME_STEP5;
                break;
            default:
                break;
        }
    }

    public static Resource GetResource()
    {
        switch (step)
        {
            case 1:
                return new Resource(0, 200);
            case 2:
                return new Resource(1, 200);
            case 3:
                return new Resource(1, 800);
            case 4:
                return new Resource(2, 1500);
            case 5:
                return new Resource(5, 3000);
            // Only reached while step is still 0, before any DoStart, and gives the stage-5
            // values.
            default:
                Debug.Log("Step:" + step);
                return new Resource(5, 3000);

        }
    }

    public static float GetTime()
    {
        return timer;
    }

    public static bool IsEnd()
    {
        if (GameSetting.GetInstance().playerConfiguration.GetLevel() < unlockLevel)
        {
            return false;
        }
        return isCompleted;
    }

    public static int StepNum()
    {
        return step;
    }

    private void Update()
    {
        if (isStart)
        {
            elapsed += Time.deltaTime;
            // At most one second comes off per frame, and the rest stays in elapsed. A 1.5 s frame
            // removes one second and leaves 0.5 for the next frame.
            if (elapsed >= 1)
            {
                elapsed -= 1;
                timer--;
            }
            if (timer <= 0)
            {
                timer = 0;
                isStart = false;
                isCompleted = true;
            }
        }
    }
}
