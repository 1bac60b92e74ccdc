/*
 * Runs an eight-slot prize wheel: it fills the slots from three item pools, charges gold for
 * shuffles and spins, picks a winning slot by a weighted random roll, drives SpinnerRotationItem
 * to stop on it, and pays out the prize when the prize popup closes. Slot state lives in
 * slotItemList and is mirrored into playerConfiguration.spinnerItemList by saveSlots, so Start can
 * restore a partly played wheel. A spin runs OnSpin, then the wheel's FixedUpdate calls OnSpinOver
 * when it stops, SpinOver shows the prize popup, and the popup's close calls OnClosePrize.
 * isInSpin stays true across that chain and blocks OnShuffle and new spins. Once all eight slots
 * have been received, the pools and slots are rebuilt.
 */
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
	/// <summary>
	/// Indexed by the number of slots already received, which is 0 to 7 in reachable states, so it
	/// needs at least eight entries; an entry of 0 makes that spin free in updateSpinInfo.
	/// </summary>
	public int[] spinCost;

	/// <summary>
	/// The eight on-screen slots, matched by index to slotItemList.
	/// </summary>
	public SpinnerSlot[] slotList;

	public UISprite maskBg;
	public SpinnerRotationItem rotationItem;

	public GameObject luckOfMoneyGameObject;
	public GameObject prizeGameObject;

	public Transform popupParent;

	public TopBarLogic topBar;


	private List<SpinnerItem> moneyItemList;
	private List<SpinnerItem> propItemList;

	/// <summary>
	/// The eight current prizes; index i matches slotList[i] and the 45-degree wheel sector i used
	/// in OnSpin.
	/// </summary>
	private SpinnerItem[] slotItemList;


	/// <summary>
	/// The slot chosen by the last OnSpin; ShowPrize and OnClosePrize read it, so it must be set
	/// before the wheel stops.
	/// </summary>
	public int currentIndex  = -1;
	private List<SpinnerItem> gearItemList;

	private bool isInSpin;

	float minTotalRate = 30000;
	/// <summary>
	/// Recreates the three pools. Money items carry a fixed count and weight, so cash1 gives 1500
	/// with weight 10000. Prop counts are rolled here: 1 to 3, or 1 to 2, because the int
	/// Random.Range excludes its upper bound. Gear uses the count-less constructor, so its count is
	/// 0 and its slot hides the label. Calling this again re-rolls the prop counts.
	/// </summary>
	void buildItemList(){
		gearItemList = new List<SpinnerItem> ();
		propItemList = new List<SpinnerItem> ();
		moneyItemList = new List<SpinnerItem> ();

		//4个组合
		int count = 0;
		SpinnerItem moneyItem;

		moneyItem = new SpinnerItem ("cash1", 1500,10000,false);
		moneyItemList.Add (moneyItem);

		moneyItem = new SpinnerItem ("cash2", 3000,5000,false);
		moneyItemList.Add (moneyItem);

		moneyItem = new SpinnerItem ("cash3", 5000,1000,false);
		moneyItemList.Add (moneyItem);

		moneyItem = new SpinnerItem ("gold1", 5,10000,false);
		moneyItemList.Add (moneyItem);

		moneyItem = new SpinnerItem ("gold2", 15,5000,false);
		moneyItemList.Add (moneyItem);

		moneyItem = new SpinnerItem ("gold3", 30,500,false);
		moneyItemList.Add (moneyItem);

		
		//3个卡片
		count = Random.Range(1,4);
		SpinnerItem propItem = new SpinnerItem ("normalGrenade", count,5000,false);
		propItemList.Add (propItem);

		count = Random.Range(1,4);
		propItem = new SpinnerItem ("highGrenade", count,2000,false);
		propItemList.Add (propItem);

		count = Random.Range(1,4);
		propItem = new SpinnerItem ("burnGrenade", count,2000,false);
		propItemList.Add (propItem);

		count = Random.Range(1,4);
		propItem = new SpinnerItem ("healthRecover", count,5000,false);
		propItemList.Add (propItem);

		count = Random.Range(1,3);
		propItem = new SpinnerItem ("timeFreeze", count,2000,false);
		propItemList.Add (propItem);

		count = Random.Range(1,3);
		propItem = new SpinnerItem ("headLargen", count,3000,false);
		propItemList.Add (propItem);

		count = Random.Range(1,3);
		propItem = new SpinnerItem ("zombieAttractTarget", count,1000,false);
		propItemList.Add (propItem);


		SpinnerItem bulletProof1 = new SpinnerItem("bulletProof1",50,false);
		gearItemList.Add (bulletProof1);
		SpinnerItem bulletProof2 = new SpinnerItem("bulletProof2",10,false);
		gearItemList.Add (bulletProof2);
		SpinnerItem bulletProof3 = new SpinnerItem("bulletProof3",5,false);
		gearItemList.Add (bulletProof3);

		SpinnerItem glove1 = new SpinnerItem("glove1",50,false);
		gearItemList.Add (glove1);
		SpinnerItem glove2 = new SpinnerItem("glove2",10,false);
		gearItemList.Add (glove2);
		SpinnerItem glove3 = new SpinnerItem("glove3",5,false);
		gearItemList.Add (glove3);

		SpinnerItem goldenClip = new SpinnerItem("goldenClip",1,false);
		gearItemList.Add (goldenClip);
		SpinnerItem goldenBullet = new SpinnerItem("goldenBullet",3,false);
		gearItemList.Add (goldenBullet);

	}

	/// <summary>
	/// Pays out slotItemList[currentIndex]. The slot is marked received and saved first, which also
	/// drops its weight to 0 for later rolls. Gold and cash are matched by name prefix and added as
	/// Resource(gold, cash). Props grant prize.count items. Each gear item grants one piece, or
	/// that gear's resource as compensation if the pack already holds one, which is the same test
	/// SpinnerPriceController uses for its display.
	/// </summary>
	public void OnClosePrize(){

		if (isInSpin) {
			Debug.Log ("OnClosePrize");
			// Removes the pulsing tween added in SpinOver, so the next SpinOver adds a fresh one.
			Destroy (maskBg.GetComponent<TweenAlpha> ());
			maskBg.gameObject.SetActive (false);
			SpinnerItem prize = slotItemList [currentIndex];

			prize.hasReceived = true;
			saveSlots ();

			if (prize.name.StartsWith ("gold")) {
				GameSetting.GetInstance ().addResource (new Resource (prize.count,0));
			}

			if (prize.name.StartsWith ("cash")) {
				GameSetting.GetInstance ().addResource (new Resource (0,prize.count));
			}

			if (prize.name == "normalGrenade") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.normalGrenade, prize.count);
			}
			if (prize.name == "highGrenade") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.highGrenade, prize.count);
			}
			if (prize.name == "burnGrenade") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.burnGrenade, prize.count);
			}
			if (prize.name == "healthRecover") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.healthRecover, prize.count);
			}
			if (prize.name == "timeFreeze") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.timeFreeze, prize.count);
			}
			if (prize.name == "headLargen") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.headLargen, prize.count);
			}
			if (prize.name == "zombieAttractTarget") {
				GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.zombieAttractTarget, prize.count);
			}
			if (prize.name == "glove1") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [0].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.gloves [0].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.gloves [0], 1);
				}

			}
			if (prize.name == "glove2") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [1].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.gloves [1].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.gloves [1], 1);
				}

			}
			if (prize.name == "glove3") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.gloves [2].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.gloves [2].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.gloves [2], 1);
				}

			}
			if (prize.name == "bulletProof1") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [0], 1);
				}

			}
			if (prize.name == "bulletProof2") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [1], 1);
				}

			}
			if (prize.name == "bulletProof3") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2].id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2].resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.bulletProofs [2], 1);
				}

			}
			if (prize.name == "goldenClip") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.goldenClip.id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.goldenClip.resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.goldenClip, 1);
				}

			}
			if (prize.name == "goldenBullet") {
				if (GameSetting.GetInstance ().getPackItemNum (GameSetting.GetInstance ().weaponConfiguration.goldenBullet.id) > 0) {
					GameSetting.GetInstance ().addResource (GameSetting.GetInstance ().weaponConfiguration.goldenBullet.resource);
				} else {
					GameSetting.GetInstance ().rewardItems (GameSetting.GetInstance ().weaponConfiguration.goldenBullet, 1);
				}

			}
			// Free spins add to a counter capped at 99.
			if (prize.name == "freeSpin") {
				GameSetting.GetInstance ().playerConfiguration.freeSpinCount += prize.count;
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
			// With all eight slots received no weight would be left to roll, so fresh pools and
			// slots are built; this also brings the spin cost back to spinCost[0].
			if (hasRecievedCount>=8) {

				buildItemList ();
				randomSlots ();
				
			}
			updateData();
			updateSpinInfo ();
			//Update
			topBar.updateUserInfo();

			GameSetting.GetInstance ().save();
			// Cleared last, which lets OnShuffle and OnSpin run again.
			isInSpin = false;
		}
	}

	/// <summary>
	/// Opens the shop scene, passing "bank" through LevelController.transmitObject.
	/// </summary>
	public void OnPushToBankLuckOfMoney(){
		LevelController.GetInstance ().transmitObject = "bank";
		LevelController.GetInstance ().loadLevel ("shop");
	}

	/// <summary>
	/// Pays shuffleCost gold to replace all eight slots with a fresh draw, which also clears every
	/// received flag. It only runs while the wheel is static and no spin is pending. With too
	/// little gold it opens the luck-of-money popup with the cost instead. randomSlots saves the
	/// game, which also stores the deducted gold.
	/// </summary>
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
			// Input and the back button stay blocked until SpinOver finishes, or until the gold
			// check below fails and restores them.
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
				// The cost depends on how many slots are gone; with 3 slots already received it is
				// spinCost[3].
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
				// rates[i] holds the cumulative weight before slot i, and totalRate the sum of all
				// eight weights; received slots weigh 0, so their interval is empty.
				for (int i = 0; i<8; i++) {
					rates [i] = totalRate;
					totalRate += slotItemList [i].rate;
				}
				
				float roll = Random.Range (0.0f, totalRate*1.0f);
				int side = 7;
				// The first start above the roll lies one slot past the winner, hence i - 1. With
				// starts 0, 10000, 10000, 15000 and a roll of 12000, i = 3 matches and slot 2
				// wins, while the 0-weight slot 1 is skipped. If no start exceeds the roll, slot 7
				// wins.
				for (int i = 0; i<8; i++) {
					Debug.Log ("i:"+i+" "+rates[i]+" "+roll);
					if (roll < rates [i]) {
						side = i - 1;
						break;
					}
				}
				
				
				currentIndex = side;
				// Aims 10 to 38 degrees into the winner's 45-degree sector, clear of its edges;
				// side 3 gives 145 to 173 degrees.
				float destinationDegree = side * 45 + Random.Range (10.0f, 38.0f);
				
				// deltaDegree may be negative; calDownAccelerated adds n full turns before it
				// plans the braking, and setting state to Up starts the motion in FixedUpdate.
				rotationItem.deltaDegree = destinationDegree - rotationItem.transform.localRotation.eulerAngles.z;
				rotationItem.calDownAccelerated ();
				rotationItem.state = SpinnerRotationItem.State.Up;

				updateSpinInfo ();
				//Update
				topBar.updateUserInfo();
			}
		}
	}
	/// <summary>
	/// Called by SpinnerRotationItem once the wheel has stopped.
	/// </summary>
	public void OnSpinOver(){
		StartCoroutine (SpinOver ());
	}

	/// <summary>
	/// Draws 1 or 2 gear items, always 3 props because Random.Range(3,4) yields only 3, and fills
	/// the remaining 4 or 5 slots with money items, in that order, then persists them. The 6-entry
	/// money pool is large enough for either fill.
	/// </summary>
	private void randomSlots(){
		slotItemList = new SpinnerItem[8];
		List<SpinnerItem> items = new List<SpinnerItem>();
		
		int gearCount = Random.Range (1, 3);
		items.AddRange (GetRandomItem (gearCount, gearItemList));

		int propCount = Random.Range (3, 4);
		items.AddRange (GetRandomItem (propCount, propItemList));
		
		items.AddRange (GetRandomItem (8 - items.Count, moneyItemList));
		
		
		slotItemList = items.ToArray ();
		saveSlots ();
	}
	/// <summary>
	/// Picks count distinct entries by swapping each of the first count index positions with a
	/// random position. Swaps keep indices a permutation, so no item repeats. count must not exceed
	/// itemList.Count. The list holds the pool's own SpinnerItem references.
	/// </summary>
	private List<SpinnerItem> GetRandomItem(int count, List<SpinnerItem> itemList){
		List<SpinnerItem> items = new List<SpinnerItem> ();

		int[] indices = new int[itemList.Count];
		for (int i = 0; i<itemList.Count; i++) {
			indices [i] = i;
		}
		for (int i = 0; i<count; i++) {
			int pick = Random.Range (0, itemList.Count);
			int temp = indices [i];
			indices [i] = indices [pick];
			indices [pick] = temp;
		}
		for (int i = 0; i<count; i++) {
			items.Add (itemList [indices [i]]);
		}
		return items;
	}

	/// <summary>
	/// Rebuilds slotItemList only when the saved list has exactly 8 entries; otherwise slotItemList
	/// is left unchanged. A received slot is saved with rate 0, because saveSlots stores the rate
	/// property.
	/// </summary>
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
	
	/// <summary>
	/// Copies the eight slots into playerConfiguration and writes the whole game save, so any
	/// resource change made before the call is stored too. slotItemList must hold 8 items.
	/// </summary>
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
	
	/// <summary>
	/// Spawns the luck-of-money popup under popupParent at z -10, in front of the wheel, with this
	/// object as its notification target and the unpaid cost.
	/// </summary>
	public void ShowLuckOfMoney(Resource cost){
		GameObject luckOfMoneyObject = Instantiate (luckOfMoneyGameObject) as GameObject;
		
		luckOfMoneyObject.transform.parent = popupParent;
		luckOfMoneyObject.transform.localPosition = new Vector3(0,0,-10);
		luckOfMoneyObject.transform.localScale = new Vector3(1,1,1);
		luckOfMoneyObject.GetComponent<LuckOfMoneyController>().pushNotificationObject = gameObject;
		luckOfMoneyObject.GetComponent<LuckOfMoneyController>().resource = cost;
		luckOfMoneyObject.GetComponent<LuckOfMoneyController>().updateData();
	}

	/// <summary>
	/// Spawns the prize popup for slotItemList[currentIndex]; closing it calls back into
	/// OnClosePrize through spinnerManager.
	/// </summary>
	public void ShowPrize(){
		GameObject prizeObject = Instantiate (prizeGameObject) as GameObject;
		
		prizeObject.transform.parent = popupParent;
		prizeObject.transform.localPosition = new Vector3(0,0,-10);
		prizeObject.transform.localScale = new Vector3(1,1,1);

		SpinnerItem prize = slotItemList [currentIndex];
		prizeObject.GetComponent<SpinnerPriceController> ().spinnerManager = this;
		prizeObject.GetComponent<SpinnerPriceController> ().setSlotContent (prize.count, prize.name);
	}

	/// <summary>
	/// Pulses the highlight mask, rotated to the wheel's angle offset by currentIndex sectors of 45
	/// degrees, waits 1.5 seconds, then shows the prize popup and re-enables input. OnClosePrize
	/// removes the tween added here.
	/// </summary>
	public IEnumerator SpinOver(){
		NGUITools.PlaySound (giftClip);
		maskBg.gameObject.SetActive (true);
		maskBg.transform.localRotation = Quaternion.Euler (0, 0, rotationItem.transform.localRotation.eulerAngles.z -(currentIndex-1) * 45);
		TweenAlpha pulse = maskBg.gameObject.AddComponent<TweenAlpha >();
		pulse.from = 0;
		pulse.to = 1;
		pulse.duration = 0.5f;
		pulse.style = UITweener.Style.PingPong;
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
		// A saved wheel is reused only if it has 8 slots and at least one of them is not yet
		// received; a missing or fully received wheel is rebuilt.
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

	/// <summary>
	/// Received slots are hidden rather than cleared, so their sprite and count stay set.
	/// </summary>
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

	/// <summary>
	/// Shows the shuffle cost and the next spin's cost, looked up by received count as in OnSpin; a
	/// cost of 0 switches to the free sprite with label 1 and a different scale.
	/// </summary>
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

	/// <summary>
	/// One wheel prize: name selects the sprite and the payout branch in OnClosePrize, count is the
	/// amount granted, and rate is the roll weight. The rate getter returns 0 once hasReceived is
	/// set, which removes claimed slots from the roll while keeping the stored weight.
	/// </summary>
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
