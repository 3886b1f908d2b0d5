/*
 * Static item purchase and use entry points, next to a static AndroidJavaClass handle created for
 * the named Java class when the type is initialized.
 */
using UnityEngine;

public class TDGAItem {
	private static string JAVA_CLASS = "com.tendcloud.tenddata.TDGAItem";
    private static AndroidJavaClass agent = new AndroidJavaClass(JAVA_CLASS);

	public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency) {
	}
	public static void OnUse(string item, int itemNumber) {
	}
}
