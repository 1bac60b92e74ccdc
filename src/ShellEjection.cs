using UnityEngine;

// Marks an ejected shell.
public class ShellEjection : MonoBehaviour
{
}
