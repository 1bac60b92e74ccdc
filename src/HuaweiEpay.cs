/*
 * Keeps a single persistent payment component that sends calls to a static Android activity object
 * and passes a reported purchase to the game settings and the shop logic.
 */
using System.Security.Cryptography;
using UnityEngine;


public class HuaweiEpay : MonoBehaviour {
    public string appKey;
	public string appSecret;

    public static HuaweiEpay instance = null;

	public static AndroidJavaObject currentActivity;
	public static AndroidJavaClass jc;

	public HuaweiEpay(){}

	void Awake(){
        // A later copy destroys its own GameObject, but OnInit still runs on it because that call
        // sits outside the else.
        if (instance != null){
            Destroy(this.gameObject); 
		} else { 
         	instance = this;
			DontDestroyOnLoad(this);
		}
		OnInit ();
	}

	public void OnInit(){
		
	}

    void DestroyEpay(){
		// currentActivity is static and is only used when it is non-null, so these calls do
		// nothing until it has been assigned.
		if (currentActivity != null) {
            currentActivity.Call("destroyPay");
		}
    }

	//PayForItem 传入3个 string  分别为 ItemID  ItemName  ItemPrice 
    public void payForItem(string _id, string _name, string _price){
	}

    public void PaySuccess(string _goods_id){
        GameSetting.GetInstance().OnPaySuccess(_goods_id);
        ShopManagerLogic.GetInstance().OnPaySuccess();
    }

	public static void ToastText(string _str){
		if (currentActivity != null) {
            currentActivity.Call("ToastText",_str);
		}
	}

    void OnDestroy(){
        DestroyEpay();
    }
}
