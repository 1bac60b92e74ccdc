using UnityEngine;

public class ConstWorldRotation : MonoBehaviour
{
    public Vector3 deltaVector;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        deltaVector = transform.position - transform.parent.position;
        transform.rotation = Quaternion.FromToRotation(Vector3.up, deltaVector);
	}
}
