using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// What a touch at each button that show lists reaches: the button's place on the screen, through the UI camera that
// receives its layer, and UICamera's own choice of the collider under that point.
public static class Reach
{
    // The buttons show lists whose touch reaches another object (or none), with what it reaches.
    public static List<string> Misses()
    {
        MethodInfo raycast = typeof(UICamera).GetMethod("Raycast", BindingFlags.NonPublic | BindingFlags.Static);
        List<string> misses = new List<string>();
        IEnumerable<Transform> buttons = Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>()
            .Where(t => t.parent == null).SelectMany(Commands.All).Where(t => t.gameObject.activeInHierarchy && Commands.IsButton(t));
        foreach (Transform b in buttons)
        {
            Camera cam = Object.FindObjectsOfType(typeof(UICamera)).Cast<UICamera>()
                .Where(u => u.enabled && u.gameObject.activeInHierarchy && (u.GetComponent<Camera>().cullingMask & u.eventReceiverMask.value & (1 << b.gameObject.layer)) != 0)
                .Select(u => u.GetComponent<Camera>()).OrderByDescending(c => c.depth).FirstOrDefault();
            if (cam == null) { misses.Add(Commands.Path(b) + " -> no camera (layer " + b.gameObject.layer + ")"); continue; }
            BoxCollider box = b.GetComponent<BoxCollider>();
            Vector3 world = b.TransformPoint(box != null ? box.center : Vector3.zero);
            Vector3 v = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
            float aspect = (float)Screen.width / Screen.height;
            Vector2 screen = new Vector2((v.x / (cam.orthographicSize * aspect) + 1f) / 2f * Screen.width, (v.y / cam.orthographicSize + 1f) / 2f * Screen.height);
            GameObject hit = (GameObject)raycast.Invoke(null, new object[] { screen });
            // Hidden: the touch reaches nothing, or another button, unless a popup's cover (a collider that only stops
            // touches) lies in front of it, as meant.
            RaycastHit[] along = Physics.RaycastAll(cam.ScreenPointToRay(screen), cam.farClipPlane - cam.nearClipPlane);
            float at = along.Where(h => h.collider.gameObject == b.gameObject).Select(h => h.distance).DefaultIfEmpty(float.MaxValue).Min();
            bool covered = along.Any(h => h.distance < at && h.collider.GetComponent<MonoBehaviour>() == null);
            if (hit == null || hit != b.gameObject && !covered)
                misses.Add(Commands.Path(b) + " @" + (int)screen.x + "," + (int)screen.y + " -> " + (hit == null ? "nothing" : Commands.Path(hit.transform)));
        }
        return misses;
    }
}
