/*
 * Static hooks for ad, analytics, purchase and gift-dialog events; each method body is empty, so
 * every call has no effect.
 */
using UnityEngine;

public class ThirdPartUtil {


    public static void AdxEvent(string price) {

    }

	public static void CountlyEvent(string eventName)
	{
	}

    public static void PurchasePay(string paycode) {
		
    }

	/// <summary>
	/// Overloads share an event name, optionally adding a sum, a key–value pair, or both.
	/// </summary>
	public static void CountlyEvent(string eventName, double sum)
	{
	}

	public static void CountlyEvent(string eventName, string key, string value)
	{
	}

	public static void CountlyEvent(string eventName, string key, string value, double sum)
	{
	}

	public static void GoogleAnalyticsEvent (string category, string action, string label, long value)
	{
	}
	public static void ShowGiftDialog() {
	}
}
