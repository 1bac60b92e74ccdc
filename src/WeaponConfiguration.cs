/*
 * Holds configuration data for weapons and the shop: each weapon has an array of WeaponProperty
 * entries, alongside single consumable items, payment packs and fail-screen recommendations.
 * BaseCommodity is the common price holder. Its cash, gold, unlockCash and unlockGold setters copy
 * each value into the resource and unLockResource objects, so code reading those objects sees the
 * same prices.
 */
using UnityEngine;

public class WeaponConfiguration
{
	public Weapon[] weapons;
	public BulletProof[] bulletProofs;
	public Glove[] gloves;
	public GoldenClip goldenClip;
	public GoldenBullet goldenBullet;
	public NormalGrenade normalGrenade;
	public HighGrenade highGrenade;
	public BurnGrenade burnGrenade;
	public HealthRecover healthRecover;
	public TimeFreeze timeFreeze;
	public HeadLargen headLargen;
	public ZombieAttractTarget zombieAttractTarget;
	public Payment[] payments;
	public Payment[] specialOffPayments;
	public FailRecommendItem[] failRecommendItems;

	public class Weapon
	{
		public string id;
		public string name;
		public string showName;
		public string description;
		public int pricePerClip;
		public int buyClipCount;
		public string feature;
		public WeaponProperty[] property;
	}
	
	public class BaseCommodity
	{
		public int unlockLevel;
		/// <summary>
		/// Both Resource objects are created at construction so the property setters can always
		/// write into them. The copying runs one way only: changing resource.cash directly does not
		/// update cash.
		/// </summary>
		public Resource resource = new Resource();
		public Resource unLockResource = new Resource();
		int _cash;
		int _gold;
		public int cash {
			get {
				return _cash;
			}
			set {
				// The backing field and resource.cash are written together, which keeps them equal
				// whenever prices are assigned through this property.
				_cash = value;
				resource.cash = _cash;
			}
		}
		public int gold {
			get {
				return _gold;
			}
			set {
				_gold = value;
				resource.gold = _gold;
			}
		}
		
		int _unlockCash;
		int _unlockGold;
		public int unlockCash {
			get {
				return _unlockCash;
			}
			set {
				_unlockCash = value;
				unLockResource.cash = _unlockCash;
			}
			
		}
		public int unlockGold {
			get {
				return _unlockGold;
			}
			set {
				_unlockGold = value;
				unLockResource.gold = _unlockGold;
			}
		}
	}
	
	/// <summary>
	/// Holds raw stats alongside R-prefixed ratio values. WeaponBuyConfirmLogic multiplies maximum
	/// ratios by a bar width, so these ratios drive stat-bar lengths.
	/// </summary>
	public class WeaponProperty:BaseCommodity
	{
		public int damage;
		public double fireRate;
		public double reloadRate;
		public int ammo;
		public double acc;
		public double Rdamage;
		public double RfireRate;
		public double RreloadRate;
		public double Rammo;
		public double Racc;
	}
	
	public class BulletProof:ShopItem
	{
		public int hp;
	}
	
	public class Glove:ShopItem
	{
		public double increaseCash;
	}
	
	public class GoldenClip:ShopItem
	{
	}
	
	public class GoldenBullet:ShopItem
	{
	}
	
	public class NormalGrenade:ShopItem
	{
		public int damage;
		public double range;
	}
	
	public class HighGrenade:ShopItem
	{
		public int damage;
		public double range;
	}
	
	public class BurnGrenade:ShopItem
	{
		public int damage;
		public double range;
	}
	
	public class HealthRecover:ShopItem
	{
		public int health;
	}
	
	public class TimeFreeze:ShopItem
	{
		public double duration;
	}
	
	public class HeadLargen:ShopItem
	{
		public double duration;
	}
	
	public class ZombieAttractTarget:ShopItem
	{
		public int hp;
	}
	
	/// <summary>
	/// Shared base for the item classes declared above it, adding name, atlas name, description and
	/// id on top of the BaseCommodity prices.
	/// </summary>
	public class ShopItem:BaseCommodity
	{
		public string name;
		public string altasName;
		public string description;
		public string id;
	}
	
	public class Payment:ShopItem
	{
		public int dollar;
		public double cutOffRate;
		public string sku;
		public bool isHot;
		public int buffUp;
		public bool isAvailable;
	}
	
	public class FailRecommendItem
	{
		public string name;
		public string description;
		/// <summary>
		/// The recommended ShopItem, with isItem as a flag alongside it.
		/// </summary>
		public ShopItem item;
		public bool isItem;
	}
}
