using UnityEngine;

/// <summary>
/// AndroidMessageReceiver.cs
/// It has method AndroidMsgReceiver which getting in charge of get msg from Android plugin .
/// Order on attach,make sure GameObject name is AndroidMessageReceiver : AndroidMessageReceiver.name
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("BannerAd/AndroidMessageReceiver")]
public class AndroidMessageReceiver :MonoBehaviour {
    void AndroidMsgReceiver(string msg) {
        SendMessage(msg);
    }
	 
	void Awake() {  
        name = "AndroidMessageReceiver";
    }  
	
}
