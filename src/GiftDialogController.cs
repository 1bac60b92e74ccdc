/*
 * Requests payment with the static dialog type plus one as the billing id, so type 0 asks for item
 * "1"; closing hides the dialog and refreshes the entry.
 */
using UnityEngine;

public class GiftDialogController : MonoBehaviour
{
	private static int dialogType;

	public GameEntry curGameEntry;

	public static void SetDialogType(int _type)
	{
		dialogType = _type;
	}

	public void OnBuy()
	{
		int billingId = dialogType + 1;
		HuaweiEpay.instance.payForItem(billingId.ToString(), name, string.Empty);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
		curGameEntry.updateData();
	}
}
