/*
 * Shows the first special-offer payment and starts its purchase. updateData must run before OnBuy,
 * because it fills payment and the price text that OnBuy sends to the pay call. Closing refreshes
 * gameEntry and destroys the popup.
 */
using UnityEngine;

public class SpecialOffPopupController : MonoBehaviour
{
	public GameEntry gameEntry;
	public UILabel nameLabel;
	public UILabel goldLabel;
	public UILabel cashLabel;
	public UILabel buyMoneyLabel;
	WeaponConfiguration.Payment payment;

	public void OnBuy()
	{
		HuaweiEpay.instance.payForItem(payment.sku, payment.name, buyMoneyLabel.text);
	}

	public void OnClose()
	{
		gameEntry.updateData();
		Destroy(gameObject);
	}

	void Update()
	{
		// Escape closes the popup only once the tutorials are over.
		if (Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
		{
			OnClose();
		}
	}

	public void updateData()
	{
		payment = GameSetting.GetInstance().weaponConfiguration.specialOffPayments[0];
		nameLabel.text = payment.name;
		goldLabel.text = "*" + payment.resource.gold;
		cashLabel.text = "*" + payment.resource.cash;
		// The price is held in cents: 199 shows "1.99", 205 shows "2.05" and 200 shows "2".
		int cent = payment.dollar % 100;
		if (cent > 0)
		{
			buyMoneyLabel.text = (payment.dollar / 100) + "." + cent.ToString("00");
		}
		else
		{
			buyMoneyLabel.text = (payment.dollar / 100).ToString();
		}
	}
}
