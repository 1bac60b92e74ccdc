/*
 * Placeholder component whose Start and Update have empty bodies.
 */
using UnityEngine;

public class CharacterPathControllerV2 : MonoBehaviour
{
    

    void Start()
    {

    }

    void Update()
    {

    }
}
