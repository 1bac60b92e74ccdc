/*
 * Mirrors a reference object's event positions and iTween path nodes as cube markers under this
 * object, then copies edited marker positions back. InitTest creates the markers and records them
 * per event in a dictionary; UpdateTest finds them again by name and child order, so it must run
 * after InitTest on the same instance. Both directions pair events with markers purely by list
 * index.
 */
using UnityEngine;
using System.Collections.Generic;


public class TestStory : MonoBehaviour {

    /// <summary>
    /// Source object: its SFSM_Sniper_Zombie supplies start and look-at positions, and its direct
    /// children named exactly "Event" are mirrored.
    /// </summary>
    public GameObject RefernceObj;
    public List<GameObject> list_tweenPathObj;
    public GameObject cubeObj;

    private void Start() { 
    }
    private void Update() {
    }
    public static TestStory _instance;


    void SetTransformParent(GameObject _self) {
        _self.transform.parent = transform;
    }
    List<GameObject> GenTweenPathObj() {
        List<GameObject> _list_tweenPathObj = new List<GameObject>();
        for (int i = 0; i < RefernceObj.transform.childCount; i++) {
            GameObject child = RefernceObj.transform.GetChild(i).gameObject;
            if (child.name.Equals("Event")) {
                _list_tweenPathObj.Add(child);
            }
        }
        return _list_tweenPathObj;
    }
    /// <summary>
    /// Returns this object's children whose names start with "TweenPath", in child order; the
    /// "initPosition" and "lookatTarget" children are skipped.
    /// </summary>
    List<GameObject> GenTweenPathObjSrc() {
        List<GameObject> _list_tweenPathObj = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++) {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.name.StartsWith("TweenPath")) {
                _list_tweenPathObj.Add(child);
            }
        }
        return _list_tweenPathObj;
    }
    /// <summary>
    /// Maps each event object to its markers: one cube for a plain event, or one cube per path
    /// node. Calling InitTest twice throws, since Add rejects a duplicate key.
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> dic_obj_pos = new Dictionary<GameObject, List<GameObject>>();

    /// <summary>
    /// Lazily finds the first TestStory in the scene and caches it; if none exists it stays null
    /// and the search repeats on each access.
    /// </summary>
    public static TestStory Instance
    {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType(typeof(TestStory)) as TestStory;
            }
            return _instance;
        }
    }
    public void UpdateTest() {
        SFSM_Sniper_Zombie _sfsmSniperZombie = RefernceObj.GetComponent<SFSM_Sniper_Zombie>();
        if (_sfsmSniperZombie != null) {
            // Needs the child InitTest created; without it the lookup yields null and reading
            // gameObject throws.
            GameObject initPositionObj = transform.FindChild("initPosition").gameObject;
            _sfsmSniperZombie.initPlayerPosition = initPositionObj.transform.localPosition;
            GameObject lookatTargetObj = transform.FindChild("lookatTarget").gameObject;
            _sfsmSniperZombie.initLookAtTargetPosition = lookatTargetObj.transform.localPosition;
        }
        list_tweenPathObj = GenTweenPathObj();
        List<GameObject> list_tweenPathObjSrc = GenTweenPathObjSrc();
        // Index i must match: event i pairs with the i-th "TweenPath" child, which holds true
        // because GenTweenPoint appends markers as children in event order.
        for (int i = 0; i < list_tweenPathObj.Count; i++) {
            GameObject eventObj = list_tweenPathObj[i];
            iTweenPath _itweenPath = eventObj.GetComponent<iTweenPath>();
            if (_itweenPath == null) {
                eventObj.transform.localPosition = list_tweenPathObjSrc[i].transform.localPosition;
            }
            else {
                // Node j takes the local position of the container's child j; for example, an
                // event with 3 nodes under TweenPath2 reads children 0, 1 and 2.
                for (int j = 0; j < _itweenPath.nodes.Count; j++) {
                    List<GameObject> markers = dic_obj_pos[eventObj];
                    _itweenPath.nodes[j] = list_tweenPathObjSrc[i].transform.GetChild(j).localPosition;
                }
            }
        }

    }

    public void InitTest() {

        list_tweenPathObj = GenTweenPathObj();
        // Moved to its parent's origin first, so markers created below sit relative to that
        // origin.
        transform.localPosition = Vector3.zero;

        SFSM_Sniper_Zombie _sfsmSniperZombie = RefernceObj.GetComponent<SFSM_Sniper_Zombie>();
        if (_sfsmSniperZombie != null) {
            // Parented first, so the stored value is local to this object and reads back unchanged.
            GameObject initPositionObj = (GameObject)Instantiate(cubeObj);
            SetTransformParent(initPositionObj);
            initPositionObj.transform.localPosition = _sfsmSniperZombie.initPlayerPosition;
            initPositionObj.name = "initPosition";
            GameObject lookatTargetObj = (GameObject)Instantiate(cubeObj);
            SetTransformParent(lookatTargetObj);
            lookatTargetObj.transform.localPosition = _sfsmSniperZombie.initLookAtTargetPosition;
            lookatTargetObj.name = "lookatTarget";
        }

        for (int i = 0; i < list_tweenPathObj.Count; i++) {
            GenTweenPoint(list_tweenPathObj[i], i);
        }
    }
    /// <summary>
    /// Creates markers for one event, named "TweenPath" plus its index so UpdateTest can find them
    /// by prefix.
    /// </summary>
    void GenTweenPoint(GameObject _eventObj, int _index) {
        GameObject marker = null;
        iTweenPath _itweenPath = _eventObj.GetComponent<iTweenPath>();
        if (_itweenPath == null) {
            marker = (GameObject)Instantiate(cubeObj);
            marker.name = "TweenPath" + _index;
            // Parented before setting localPosition, so the event's local coordinates are copied
            // unchanged into this object's space.
            SetTransformParent(marker);
            marker.transform.localPosition = _eventObj.transform.localPosition;
            List<GameObject> markers = new List<GameObject>();
            markers.Add(marker);
            dic_obj_pos.Add(_eventObj, markers);
        }
        else {
            List<GameObject> markers = new List<GameObject>();
            marker = new GameObject();
            marker.name = "TweenPath" + _index;

            // Set at the world origin before parenting; since assigning transform.parent keeps
            // world position, the local offset is zero only when this object's world transform is
            // identity.
            marker.transform.localPosition = Vector3.zero;
            SetTransformParent(marker);

            for (int i = 0; i < _itweenPath.nodes.Count; i++) {
                GameObject nodeMarker = (GameObject)Instantiate(cubeObj);
                // Children are added in node order, which UpdateTest relies on when reading them
                // back by GetChild index.
                nodeMarker.transform.parent = marker.transform;
                nodeMarker.transform.localPosition = _itweenPath.nodes[i];
                markers.Add(nodeMarker);
            }
            dic_obj_pos.Add(_eventObj, markers);
        }

    }

}
