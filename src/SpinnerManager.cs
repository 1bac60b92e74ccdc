using UnityEngine;
using System.Collections;


using System.Collections.Generic;
public class SpinnerManager : MonoBehaviour
{

	public UISprite f1;
	public UISprite f2;
	public UILabel l1;
	public UILabel l2;

	public AudioClip giftClip;
	public UICamera uicamera;
	//Gold Cash 只有这两种
	public int shuffleCost = 10;
	public int[] spinCost;

	public SpinnerSlot[] slotList;

	public UISprite maskBg;
	public SpinnerRotationItem rotationItem;

	public GameObject luckOfMoneyGameObject;
	public GameObject prizeGameObject;

	public Transform popupParent;

	public TopBarLogic topBar;


	private List<SpinnerItem> item4List;
	private List<SpinnerItem> item3List;

	private SpinnerItem[] slotItemList;


	public int currentIndex  = -1;
	private List<SpinnerItem> item1List;

	private bool isInSpin;

	float minTotalRate = 30000;
	void buildItemList(){
		item1List = new List<SpinnerItem> ();
		item3List = new List<SpinnerItem> ();
		item4List = new List<SpinnerItem> ();

		//4个组合
		int a = 0;
		SpinnerItem item_a0;

		item_a0 = new SpinnerItem ("cash1", 1500,10000,false);
		item4List.Add (item_a0);

		item_a0 = new SpinnerItem ("cash2", 3000,5000,false);
		item4List.Add (item_a0);

		item_a0 = new SpinnerItem ("cash3", 5000,1000,false);
		item4List.Add (item_a0);

		item_a0 = new SpinnerItem ("gold1", 5,10000,false);
		item4List.Add (item_a0);

		item_a0 = new SpinnerItem ("gold2", 15,5000,false);
		item4List.Add (item_a0);

		item_a0 = new SpinnerItem ("gold3", 30,500,false);
		item4List.Add (item_a0);

		
		//3个卡片
		a = Random.Range(1,4);
		SpinnerItem item_b0 = new SpinnerItem ("normalGrenade", a,5000,false);
		item3List.Add (item_b0);

		a = Random.Range(1,4);
		item_b0 = new SpinnerItem ("highGrenade", a,2000,false);
		item3List.Add (item_b0);

		a = Random.Range(1,4);
		item_b0 = new SpinnerItem ("burnGrenade", a,2000,false);
		item3List.Add (item_b0);

		a = Random.Range(1,4);
		item_b0 = new SpinnerItem ("healthRecover", a,5000,false);
		item3List.Add (item_b0);

		a = Random.Range(1,3);
		item_b0 = new SpinnerItem ("timeFreeze", a,2000,false);
		item3List.Add (item_b0);

		a = Random.Range(1,3);
		item_b0 = new SpinnerItem ("headLargen", a,3000,false);
		item3List.Add (item_b0);

		a = Random.Range(1,3);
		item_b0 = new SpinnerItem ("zombieAttractTarget", a,1000,false);
		item3List.Add (item_b0);


		SpinnerItem f_0_1 = new SpinnerItem("bulletProof1",50,false);
		item1List.Add (f_0_1);
		SpinnerItem f_0_2 = new SpinnerItem("bulletProof2",10,false);
		item1List.Add (f_0_2);
		SpinnerItem f_0_3 = new SpinnerItem("bulletProof3",5,false);
		item1List.Add (f_0_3);

		SpinnerItem f_1_1 = new SpinnerItem("glove1",50,false);
		item1List.Add (f_1_1);
		SpinnerItem f_1_2 = new SpinnerItem("glove2",10,false);
		item1List.Add (f_1_2);
		SpinnerItem f_1_3 = new SpinnerItem("glove3",5,false);
		item1List.Add (f_1_3);

		SpinnerItem goldenC = new SpinnerItem("goldenClip",1,false);
		item1List.Add (goldenC);
		SpinnerItem goldenB = new SpinnerItem("goldenBullet",3,false);
		item1List.Add (goldenB);

	}

	public void OnClosePrize(){

		if (isInSpin) {
			Debug.Log ("OnClosePrize");
			Destroy (maskBg.GetComponent<TweenAlpha> ());
			maskBg.gameObject.SetActive (false);
			SpinnerItem c_item = slotItemList [currentIndex];

			c_item.hasReceived = true;
			saveSlots ();

			if (c_item.name.StartsWith ("gold")) {
				GameSetting.GetInstance ().addResource (new Resource (c_item.count,0));
			}

			if (c_item.name.StartsWith ("cash")) {
				GameSetting.GetInstance ().addResource (new Resource (0,c_item.count));
			}

			if (c_item.name == "normalGrenade") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.normalGrenade, c_item.count);
			}
			if (c_item.name == "highGrenade") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.highGrenade, c_item.count);
			}
			if (c_item.name == "burnGrenade") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.burnGrenade, c_item.count);
			}
			if (c_item.name == "healthRecover") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.healthRecover, c_item.count);
			}
			if (c_item.name == "timeFreeze") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.timeFreeze, c_item.count);
			}
			if (c_item.name == "headLargen") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.headLargen, c_item.count);
			}
			if (c_item.name == "zombieAttractTarget") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.zombieAttractTarget, c_item.count);
			}
			if (c_item.name == "glove1") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [0].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.gloves [0].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.gloves [0], 1);
				}

			}
			if (c_item.name == "glove2") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [1].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.gloves [1].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.gloves [1], 1);
				}

			}
			if (c_item.name == "glove3") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [2].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.gloves [2].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.gloves [2], 1);
				}

			}
			if (c_item.name == "bulletProof1") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0], 1);
				}

			}
			if (c_item.name == "bulletProof2") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1], 1);
				}

			}
			if (c_item.name == "bulletProof3") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2], 1);
				}

			}
			if (c_item.name == "goldenClip") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.goldenClip.id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.goldenClip.resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.goldenClip, 1);
				}

			}
			if (c_item.name == "goldenBullet") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.goldenBullet.id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.goldenBullet.resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.goldenBullet, 1);
				}

			}
			if (c_item.name == "freeSpin") {
				GameSetting.GetInstance ().playerConfiguration.freeSpinCount += c_item.count;
				if(GameSetting.GetInstance ().playerConfiguration.freeSpinCount > 99){
					GameSetting.GetInstance ().playerConfiguration.freeSpinCount = 99;
				}
			}


			int hasRecievedCount = 0;
			for (int i = 0; i < slotItemList.Length; i++) {
				if (slotItemList [i].hasReceived) {
					hasRecievedCount++;
				}
			}
			if (hasRecievedCount>=8) {

				buildItemList ();
				randomSlots ();
				
			}
			updateData();
			updateSpinInfo ();
			//Update
			topBar.updateUserInfo();

			GameSetting.GetInstance ().save();
			isInSpin = false;
		}
	}

	public void OnPushToBankLuckOfMoney(){
		LevelController.GetInstance ().transmitObject = "bank";
		LevelController.GetInstance ().loadLevel ("shop");
	}

	public void OnShuffle(){
		if (rotationItem.state == SpinnerRotationItem.State.Static && !isInSpin) {
			maskBg.gameObject.SetActive (false);
			
			//cost gold
			if(GameSetting.GetInstance().playerConfiguration.resource.gold < shuffleCost){
				ShowLuckOfMoney(new Resource(shuffleCost,0));
			}else{
				if(GameSetting.GetInstance().playerConfiguration.resource.gold >= shuffleCost){
					GameSetting.GetInstance().playerConfiguration.resource -= new Resource(shuffleCost,0);
					
				}
				
				buildItemList ();
				randomSlots ();
				updateData ();
				updateSpinInfo ();
				//Update
				topBar.updateUserInfo();
			}

		}
	}

	public void OnSpin(){
		Debug.Log ("OnSpin");
		if (!isInSpin) {
			isInSpin = true;
			uicamera.disableMouseOrTouch();
			topBar.goBack = false;
			if (rotationItem.state == SpinnerRotationItem.State.Static) {

				
				int spinCostGold = 0;
				//cost
				int hasRecievedCount = 0;
				for (int i = 0; i < slotItemList.Length; i++) {
					if (slotItemList [i].hasReceived) {
						hasRecievedCount++;
					}
				}
				spinCostGold = spinCost [hasRecievedCount];
				
				if (GameSetting.GetInstance ().playerConfiguration.resource.gold < spinCostGold) {
					ShowLuckOfMoney (new Resource (spinCostGold, 0));
					isInSpin = false;
					uicamera.enableMouseOrTouch();
					topBar.goBack = true;
					
					return;
				} else {
					if (GameSetting.GetInstance ().playerConfiguration.resource.gold >= spinCostGold) {
						GameSetting.GetInstance().playerConfiguration.resource -= new Resource(spinCostGold,0);

						//Countly
						ThirdPartUtil.CountlyEvent("SPINNER","STATE",hasRecievedCount.ToString());
					}
					
				}
				
				
				maskBg.gameObject.SetActive (false);
				
				
				float totalRate = 0;
				float[] rates = new float[8];
				for (int i = 0; i<8; i++) {
					rates [i] = totalRate;
					totalRate += slotItemList [i].rate;
				}
				
				float r = Random.Range (0.0f, totalRate*1.0f);
				int side = 7;
				for (int i = 0; i<8; i++) {
					Debug.Log ("i:"+i+" "+rates[i]+" "+r);
					if (r < rates [i]) {
						side = i - 1;
						break;
					}
				}
				
				
				currentIndex = side;
				float destinationDegree = side * 45 + Random.Range (10.0f, 38.0f);
				
				rotationItem.deltaDegree = destinationDegree - rotationItem.transform.localRotation.eulerAngles.z;
				rotationItem.calDownAccelerated ();
				rotationItem.state = SpinnerRotationItem.State.Up;

				updateSpinInfo ();
				//Update
				topBar.updateUserInfo();
			}
		}
	}
	public void OnSpinOver(){
		StartCoroutine (SpinOver ());
	}

	private void randomSlots(){
		slotItemList = new SpinnerItem[8];
		List<SpinnerItem> tempList = new List<SpinnerItem>();
		
		int r2 = Random.Range (1, 3);
		tempList.AddRange (GetRandomItem (r2, item1List));

		int r1 = Random.Range (3, 4);
		tempList.AddRange (GetRandomItem (r1, item3List));
		
		tempList.AddRange (GetRandomItem (8 - tempList.Count, item4List));
		
		
		slotItemList = tempList.ToArray ();
		saveSlots ();
	}
	private List<SpinnerItem> GetRandomItem(int num, List<SpinnerItem> itemList){
		List<SpinnerItem> items = new List<SpinnerItem> ();

		int[] index = new int[itemList.Count];
		for (int i = 0; i<itemList.Count; i++) {
			index [i] = i;
		}
		for (int i = 0; i<num; i++) {
			int r = Random.Range (0, itemList.Count);
			int temp = index [i];
			index [i] = index [r];
			index [r] = temp;
		}
		for (int i = 0; i<num; i++) {
			items.Add (itemList [index [i]]);
		}
		return items;
	}

	private void readSlots(){
		if (GameSetting.GetInstance ().playerConfiguration.spinnerItemList != null) {
			if(GameSetting.GetInstance ().playerConfiguration.spinnerItemList.Length==8) // has saved slots
			{
				slotItemList = new SpinnerItem[8];
				for(int i=0;i<GameSetting.GetInstance ().playerConfiguration.spinnerItemList.Length;i++){
					PlayerConfiguration.SpinnerItem item = GameSetting.GetInstance ().playerConfiguration.spinnerItemList [i];
					slotItemList [i] = new SpinnerItem (item.name, item.count, (float)item.rate, item.hasReceived);
				}
				
			}
		}
	}
	
	private void saveSlots(){
		GameSetting.GetInstance ().playerConfiguration.spinnerItemList = new PlayerConfiguration.SpinnerItem[8] ;
		for (int i = 0; i<8; i++) {
			GameSetting.GetInstance ().playerConfiguration.spinnerItemList [i] = new PlayerConfiguration.SpinnerItem () {
				name = slotItemList [i].name,
				count = slotItemList [i].count,
				rate = slotItemList [i].rate,
				hasReceived = slotItemList [i].hasReceived
			};
		}
		GameSetting.GetInstance ().save ();
	}
	
	public void ShowLuckOfMoney(Resource r){
		GameObject cncObject = Instantiate (luckOfMoneyGameObject) as GameObject;
		
		cncObject.transform.parent = popupParent;
		cncObject.transform.localPosition = new Vector3(0,0,-10);
		cncObject.transform.localScale = new Vector3(1,1,1);
		cncObject.GetComponent<LuckOfMoneyController>().pushNotificationObject = gameObject;
		cncObject.GetComponent<LuckOfMoneyController>().resource = r;
		cncObject.GetComponent<LuckOfMoneyController>().updateData();
	}

	public void ShowPrize(){
		GameObject tipsObject = Instantiate (prizeGameObject) as GameObject;
		
		tipsObject.transform.parent = popupParent;
		tipsObject.transform.localPosition = new Vector3(0,0,-10);
		tipsObject.transform.localScale = new Vector3(1,1,1);

		SpinnerItem c_item = slotItemList [currentIndex];
		tipsObject.GetComponent<SpinnerPriceController> ().spinnerManager = this;
		tipsObject.GetComponent<SpinnerPriceController> ().setSlotContent (c_item.count, c_item.name);
	}

	public IEnumerator SpinOver(){
		NGUITools.PlaySound (giftClip);
		maskBg.gameObject.SetActive (true);
		maskBg.transform.localRotation = Quaternion.Euler (0, 0, rotationItem.transform.localRotation.eulerAngles.z -(currentIndex-1) * 45);
		TweenAlpha tA = maskBg.gameObject.AddComponent<TweenAlpha >() as TweenAlpha;
		tA.from = 0;
		tA.to = 1;
		tA.duration = 0.5f;
		tA.style = UITweener.Style.PingPong;
		yield return new WaitForSeconds(1.5f);
		ShowPrize ();
		uicamera.enableMouseOrTouch();
		topBar.goBack = true;

		//daily task
		GameSetting.GetInstance ().dailyTaskController.addTaskRecord (DailyTaskController.Type.PLAY_SPINNER);
	}



	// Use this for initialization
	void Start ()
	{
		//拉霸是否过天
		GameSetting.GetInstance ().checkSpinnerTime ();

		int hasRecievedCount = 0;
		if (GameSetting.GetInstance ().playerConfiguration.spinnerItemList != null) {
			for (int i = 0; i < GameSetting.GetInstance ().playerConfiguration.spinnerItemList.Length; i++) {
				if (GameSetting.GetInstance ().playerConfiguration.spinnerItemList [i].hasReceived) {
					hasRecievedCount++;
				}
			}
		}
		if (GameSetting.GetInstance ().playerConfiguration.spinnerItemList != null && GameSetting.GetInstance ().playerConfiguration.spinnerItemList.Length==8 && hasRecievedCount < 8) {
			readSlots ();
		} else {
			buildItemList ();
			randomSlots ();
		}

		updateData ();

		updateSpinInfo ();

		isInSpin = false;
	}


	// Update is called once per frame
	void Update ()
	{
	
	}

	void updateData(){
		for(int i = 0;i<8;i++){
			slotList [i].setSlotContent (slotItemList [i].count, slotItemList [i].name);
			if (slotItemList [i].hasReceived) {
				slotList [i].gameObject.SetActive (false);
			} else {
				slotList [i].gameObject.SetActive (true);
			}
		}
	}

	public void updateSpinInfo(){
		f1.spriteName = "gold";
		l1.text = shuffleCost.ToString ();
		
		
		int spinCostGold = 0;
		//cost
		int hasRecievedCount = 0;
		for (int i = 0; i < slotItemList.Length; i++) {
			if (slotItemList [i].hasReceived) {
				hasRecievedCount++;
			}
		}
		spinCostGold = spinCost [hasRecievedCount];
		
		if (spinCostGold >0) {
			f2.spriteName = "gold";
			l2.text = spinCostGold.ToString ();
			
			f2.transform.localScale = new Vector3 (82, 70, 0);
		} else {
			f2.spriteName = "free";
			l2.text = "1";
			
			f2.transform.localScale = new Vector3 (100, 50, 0);
		}
	}

	private class SpinnerItem{
		public string name;
		private float _rate;
		public int count;
		public bool hasReceived;
		public SpinnerItem(string name, float rate,bool hasReceived){
			this.name = name;
			this.count = 0;
			this.rate = rate;
			this.hasReceived = hasReceived;
		}
		public SpinnerItem(string name,int count, float rate,bool hasReceived){
			this.name = name;
			this.count = count;
			this.rate = rate;
			this.hasReceived = hasReceived;
		}
		public float rate{
			get{
				if(hasReceived){
					return 0;
				}else{
					return _rate;
				}
			}
			set{
				_rate = value;
			}
		}
	}
}
