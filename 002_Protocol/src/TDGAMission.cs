/*
 * Static mission begin, completion and failure entry points, next to a static AndroidJavaClass
 * handle created for the named Java class when the type is initialized.
 */
using UnityEngine;

public class TDGAMission {
	private static string JAVA_CLASS = "com.tendcloud.tenddata.TDGAMission";
    private static AndroidJavaClass agent = new AndroidJavaClass(JAVA_CLASS);

	public static void OnBegin(string missionId) {
	}
	public static void OnCompleted(string missionId) {
	}
	public static void OnFailed(string missionId, string failedCause) {
	}
}
