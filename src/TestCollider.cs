/*
 * Spawns a copy of g1 every half second, without end, as a child at this object's origin with a
 * random rotation. Each spawn is counted in count.
 */
using UnityEngine;
using System.Collections;

public class TestCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(generateG1());
	}

    public GameObject g1;

    public int count;

    IEnumerator generateG1()
    {
        while (true)
        {
            GameObject copy = Instantiate(g1) as GameObject;
            // Parenting before setting local values places each copy at this object's origin.
            copy.transform.parent = gameObject.transform;
            copy.transform.localPosition = Vector3.zero;
            copy.transform.localRotation = Random.rotation;
            count++;
            yield return new WaitForSeconds(0.5f);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
