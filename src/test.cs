/*
 * While testT is set, each frame sets the rotation part way from none to 90 degrees about Z by
 * rate, e.g. 0.5 gives 45 degrees.
 */
using UnityEngine;


[ExecuteInEditMode]
public class test : MonoBehaviour
{
    public bool testT = false;

    public float rate;

    public Vector3 delta;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (testT)
        {
            transform.rotation = Quaternion.Lerp(Quaternion.identity, Quaternion.Euler(0, 0, 90), rate);
        }

    }
}
