/*
 * Picks a per-weapon animation-name object from a model name and maps short animation keys to the
 * full clip names of each model. A lazily created singleton fills a dictionary on first access,
 * keyed by exact object name, with ordered lists of key and clip name pairs. GetAnimName scans the
 * list for that object and falls back to the key itself, while GetActualAnimName looks for clips
 * on a live Animation by their name suffix instead of using the table. CreateObjectAnim matches by
 * substring, not by the exact dictionary keys, so the two lookups can accept different spellings
 * of the same model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObjectAnimNameMgr
{
    /// <summary>
    /// One pair of a short key, such as "Fire", and the full clip name stored for it.
    /// </summary>
    public class AnimData
    {
        public string animKey = string.Empty;
        public string animName = string.Empty;
        public AnimData(string _key, string _name){
            animKey = _key;
            animName = _name;
        }
    }

    static ObjectAnimNameMgr _instance;

    /// <summary>
    /// Maps an exact object name to its pairs in registration order; that order decides which entry
    /// wins if a key appears twice.
    /// </summary>
    Dictionary<string, List<AnimData>> dic_anim_name = new Dictionary<string, List<AnimData>>();

    #region public method
    /// <summary>
    /// Creates the instance and fills the table on the first call only; later calls return the same
    /// object with no reloading.
    /// </summary>
    public static ObjectAnimNameMgr GetInstance(){
        if (_instance == null){
            _instance = new ObjectAnimNameMgr();
            _instance.InitAnimName();
        }
        return _instance;
    }

    /// <summary>
    /// Checks are case-sensitive substring tests run top to bottom, and the first match wins, so a
    /// name such as "AK47_camera" gets AKAnimName, not CameraAnimName. A name matching none of them
    /// gets a plain ObjectAnimName, and a null name throws on Contains. "electric" matches names
    /// such as "electricSaw", the key used in the table, because the match is by substring.
    /// </summary>
    public ObjectAnimName CreateObjectAnim(string _objName){
        ObjectAnimName objAnim = null;
        if (_objName.Contains("!Unarmed")){
            objAnim = new UnArmedAnimName();
        } else if (_objName.Contains("AK47")){
            objAnim = new AKAnimName();
        } else if (_objName.Contains("bolt")){
            objAnim = new BoltAnimName();
        } else if (_objName.Contains("dao")){
            objAnim = new DaoAnimName();
        } else if (_objName.Contains("electric")){
            objAnim = new ElecSawAnimName();
        } else if (_objName.Contains("Katana")){
            objAnim = new KatanaAnimName();
        } else if (_objName.Contains("M4")) {
            objAnim = new MFourAnimName();
        } else if (_objName.Contains("M79")) {
            objAnim = new MSevNineAnimName();
        } else if (_objName.Contains("M249")) {
            objAnim = new MTwoFNineAnimName();
        } else if (_objName.Contains("M1911")) {
            objAnim = new MOneNineAnimName();
        } else if (_objName.Contains("MGL_140")) {
            objAnim = new MGLAnimName();
        } else if (_objName.Contains("MP5")) {
            objAnim = new MPFiveAnimName();
        } else if (_objName.Contains("P90")) {
            objAnim = new PNineAnimName();
        } else if (_objName.Contains("Shotgun")) {
            objAnim = new ShotGunAnimName();
        } else if (_objName.Contains("Sniper")) {
            objAnim = new SniperAnimName();
        } else if (_objName.Contains("SVD")) {
            objAnim = new SVDAnimName();
        } else if (_objName.Contains("zuolun")) {
            objAnim = new ZuolunAnimName();
        } else if (_objName.Contains("camera")) {
            objAnim = new CameraAnimName();
        } else {
            objAnim = new ObjectAnimName();
        }
        return objAnim;
    }

    /// <summary>
    /// Appends the bracket so that only the text after "]" has to match, e.g. "Fire" finds
    /// "[000235]Fire", while "RifleSprinting" does not find "[000219]__RifleSprinting" because an
    /// underscore comes before its suffix. Returns the first match in the order the states are
    /// enumerated, or an empty string if there is none.
    /// </summary>
    public static string GetActualAnimName(Animation anim, string name){
        string key = "]" + name;
        foreach (AnimationState state in anim){
            if (state.name.EndsWith(key))
                return state.name;
        }
        return string.Empty;
    }

    #endregion

    #region 初始化动画名称

    /// <summary>
    /// Runs once from GetInstance; calling it again would append a second copy of every pair,
    /// though lookups would not change because the first match wins.
    /// </summary>
    public void InitAnimName(){
        InitAnimData("!Unarmed", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("!Unarmed", "PistolSprinting", "[000217]PistolSprinting");

        InitAnimData("AK47", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("AK47", "Fire", "[000235]Fire");
        InitAnimData("AK47", "Reload", "[000251]Reload");
        InitAnimData("AK47", "Ready", "[000266]Ready");

        InitAnimData("bolt", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("bolt", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("bolt", "Take 001", "[000232]Take 001");
        InitAnimData("bolt", "Fire", "[000246]Fire");
        InitAnimData("bolt", "Reload", "[000261]Reload");

        InitAnimData("dao", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("dao", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("dao", "Take 001", "[000236]Take 001");
        InitAnimData("dao", "Ready", "[000252]Ready");
        InitAnimData("dao", "Reload", "[000267]Reload");
        InitAnimData("dao", "Fire", "[000277]Fire");
        InitAnimData("dao", "MeleeSwingLeft", "[000280]MeleeSwingLeft");
        InitAnimData("dao", "MeleeSwingRight", "[000282]MeleeSwingRight");

        // The table key is "electricSaw", so GetAnimName must be given that exact string, while
        // CreateObjectAnim only needs "electric" somewhere in the name.
        InitAnimData("electricSaw", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("electricSaw", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("electricSaw", "Take 001", "[000225]Take 001");
        InitAnimData("electricSaw", "Fire", "[000239]Fire");
        InitAnimData("electricSaw", "Ready", "[000255]Ready");
        InitAnimData("electricSaw", "Reload", "[000269]Reload");
        InitAnimData("electricSaw", "MeleeSwingLeft", "[000278]MeleeSwingLeft");
        InitAnimData("electricSaw", "MeleeSwingRight", "[000281]MeleeSwingRight");
        InitAnimData("electricSaw", "s1", "[000283]s1");
        InitAnimData("electricSaw", "s2", "[000284]s2");

        InitAnimData("Katana", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("Katana", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("Katana", "Ready", "[000227]Ready");
        InitAnimData("Katana", "Reload", "[000241]Reload");
        InitAnimData("Katana", "Fire", "[000257]Fire");
        InitAnimData("Katana", "MeleeSwingLeft", "[000271]MeleeSwingLeft");
        InitAnimData("Katana", "MeleeSwingRight", "[000279]MeleeSwingRight");

        InitAnimData("M4", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("M4", "Take 001", "[000233]Take 001");
        InitAnimData("M4", "Fire", "[000248]Fire");
        InitAnimData("M4", "Reload", "[000263]Reload");
        InitAnimData("M4", "Ready", "[000274]Ready");

        InitAnimData("M79", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("M79", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("M79", "Take 001", "[000229]Take 001");
        InitAnimData("M79", "Fire", "[000243]Fire");
        InitAnimData("M79", "Reload", "[000259]Reload");
        InitAnimData("M79", "Ready", "[000273]Ready");

        InitAnimData("M249", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("M249", "Fire", "[000231]Fire");
        InitAnimData("M249", "Reload", "[000245]Reload");

        InitAnimData("M1911", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("M1911", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("M1911", "Fire", "[000223]Fire");
        InitAnimData("M1911", "Reload", "[000237]Reload");
        InitAnimData("M1911", "Ready", "[000253]Ready");

        InitAnimData("MGL_140", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("MGL_140", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("MGL_140", "Fire", "[000247]Fire");
        InitAnimData("MGL_140", "Reload", "[000262]Reload");

        InitAnimData("MP5", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("MP5", "Fire", "[000230]Fire");
        InitAnimData("MP5", "Reload", "[000244]Reload");
        InitAnimData("MP5", "Ready", "[000260]Ready");

        InitAnimData("P90", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("P90", "Take 001", "[000228]Take 001");
        InitAnimData("P90", "Fire", "[000242]Fire");
        InitAnimData("P90", "Reload", "[000258]Reload");
        InitAnimData("P90", "Ready", "[000272]Ready");

        InitAnimData("Shotgun", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("Shotgun", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("Shotgun", "Fire", "[000234]Fire");
        InitAnimData("Shotgun", "Reload", "[000249]Reload");
        InitAnimData("Shotgun", "Ready", "[000264]Ready");
        InitAnimData("Shotgun", "Neutral", "[000275]Neutral");

        InitAnimData("Sniper", "RifleSprinting", "[000218]RifleSprinting");
        // "RifleSprinting" and "__RifleSprinting" are separate keys here, because GetAnimName
        // compares keys for exact equality.
        InitAnimData("Sniper", "__RifleSprinting", "[000219]__RifleSprinting");
        InitAnimData("Sniper", "Fire", "[000250]Fire");
        InitAnimData("Sniper", "Reload", "[000265]Reload");
        InitAnimData("Sniper", "Ready", "[000276]Ready");

        InitAnimData("SVD", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("SVD", "__RifleSprinting", "[000219]__RifleSprinting");
        InitAnimData("SVD", "Take 001", "[000224]Take 001");
        InitAnimData("SVD", "Fire", "[000238]Fire");
        InitAnimData("SVD", "Reload", "[000254]Reload");
        InitAnimData("SVD", "Ready", "[000268]Ready");

        InitAnimData("zuolun", "RifleSprinting", "[000218]RifleSprinting");
        InitAnimData("zuolun", "PistolSprinting", "[000217]PistolSprinting");
        InitAnimData("zuolun", "Take 001", "[000226]Take 001");
        InitAnimData("zuolun", "Fire", "[000240]Fire");
        InitAnimData("zuolun", "Reload", "[000256]Reload");
        InitAnimData("zuolun", "Ready", "[000270]Ready");
    }

    /// <summary>
    /// Public entry point that wraps the three strings into an AnimData before storing it through
    /// the private overload.
    /// </summary>
    public void InitAnimData(string _objName, string _key, string _animName){
        AnimData anim = new AnimData(_key, _animName);
        InitAnimName(_objName, anim);
    }

    /// <summary>
    /// Appends to the object's existing list, or makes a new one, so pairs for one object may be
    /// registered in any number of calls.
    /// </summary>
    void InitAnimName(string _objName, AnimData _anim){
        if (dic_anim_name.ContainsKey(_objName)){
            dic_anim_name[_objName].Add(_anim);
        }
        else {
            List<AnimData> anims = new List<AnimData>();
            anims.Add(_anim);
            dic_anim_name.Add(_objName, anims);
        }
    }
    #endregion


    /// <summary>
    /// Both names must match exactly, e.g. ("AK47", "Fire") returns "[000235]Fire", but ("AK47",
    /// "Take 001") returns "Take 001" because AK47 has no such entry. Unknown objects such as
    /// "camera" also return the key unchanged. A null object name throws in ContainsKey, and a null
    /// key matches nothing, so null is returned.
    /// </summary>
    public string GetAnimName(string _objName, string _key){
        if (dic_anim_name.ContainsKey(_objName)){
            List<AnimData> anims = dic_anim_name[_objName];
            for (int i = 0; i < anims.Count; i++){
                if (anims[i].animKey.Equals(_key)){
                    return anims[i].animName;
                }
            }
        }
        return _key;
    }

		
}
