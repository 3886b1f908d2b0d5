/*
 * Wrapper that calls methods on the current Android activity through Unity's Java bridge. Every
 * public method goes through one of the two SafeCall overloads, which open the UnityPlayer class,
 * fetch currentActivity and call the named Java method. Each overload forwards only a fixed set of
 * method names. Any other name does nothing, and the generic overload then returns the type's
 * default: null for strings, false for bools.
 */
using UnityEngine;
public class AndroidSDKInterface {
    
    /// <summary>
    /// Through SafeCall this always returns null, because getChannelIdx is not among the forwarded
    /// names.
    /// </summary>
    public string ChannelIdx() {
        return SafeCall<string>("getChannelIdx");
    }
 

    public void firstcopyAssets(string copyto) {
        bool isDone = SafeCall<bool>("firstcopyAssets", copyto);
    }

    public void restoreOrder() {
        SafeCall("restoreOrder");
    }

    public void purchase(string productId, string productType, string extra) {
        SafeCall("purchase", productId, productType, extra);
    }

    public string getChannelId() {
        return SafeCall<string>("GetChannelID");
    }

    public void bindAccount() {
        bool isDone = SafeCall<bool>("bindAccount");
    }

    public string getAppId() {
        return SafeCall<string>("GetAppID");
    }

    public string getUUID() {
        return SafeCall<string>("GetUUID");
    }

    public string getgetuiClientIdx() {
        return SafeCall<string>("getuiclientidx");
    }

    public string getPlatfromId() {
        return SafeCall<string>("getPlatfromId");
    }

    /// <summary>
    /// Returns a fixed string and makes no call to Java.
    /// </summary>
    public string getVersionName() {
        return "1.02.004";
    }

    public bool haveUserCenter() {
        return SafeCall<bool>("isShowCenter");
    }

    public void quiteGame() {
        bool isDone = SafeCall<bool>("onExit");
    }

    public void restartApp() {
        SafeCall("restartApp");
    }

    /// <summary>
    /// Always false, with no call to Java.
    /// </summary>
    public bool showCallCenter() {
        return false;
    }

    public void showLogin() {
        bool isDone = SafeCall<bool>("showLoginPanel");
    }

    /// <summary>
    /// money must be an integer string, or int.Parse throws. "12" is sent as "1200", which is 100
    /// times the given amount.
    /// </summary>
    public void showpay(string itemid, string orderid, string money,string name) {
        int einsteinMoney = int.Parse(money) * 100;

        // Sends the character id and user name from KartOptions, plus the values from iOSEvent, in
        // this exact order. Java receives them as positional arguments, so the order must not
        // change.
        bool isDone = SafeCall<bool>("showPayPanel", 
            KartOptions.Instance.CharID, 
            KartOptions.Instance.DefaultUserName,
            itemid, 
            orderid, 
            einsteinMoney.ToString(),
            name,
            iOSEvent.tsi_pay_url,
            iOSEvent.platform_idx,
            iOSEvent.vivo_access_key,
            iOSEvent.vivo_order_num);
    }

   

    public string getTotalMemory() {
        return SafeCall<string>("GetTotalMemory");
    }

    public string getMaxCpuFreq() {
        return SafeCall<string>("GetMaxCpuFreq");
    }

    /// <summary>
    /// Must be set before shareToWieXin is called, since that call passes this path along.
    /// </summary>
    public string wxscreenshotPath = string.Empty;
    public void shareToWieXin() {
        SafeCall("screenshotToWeChat",wxscreenshotPath);
    }

    public void toUserCenter() {
        bool isDone = SafeCall<bool>("toUserCenter");
    }

    public bool IsVisitor() {
        return SafeCall<bool>("getIsVisitor");
    }

    /// <summary>
    /// Empty: nothing is sent for this login.
    /// </summary>
    public void LoginCallSDK(string uidx, string uname, string zidx,string zname) { 
    
    }

    public void sendPlatformIdToSDK(string platformID, string ridx, string rlevel, string rname, string rzidx, string rzname, string rscode, string topid) {
        bool isDone = SafeCall<bool>("handleLoginSuccess", platformID, ridx, rlevel, rname, rzidx, rzname, rscode, topid);
    }

    public void SetStandAlone(bool b) {
        SafeCall("setStandAlone", b);
    }

    /// <summary>
    /// Runs only for purchase and restoreOrder. The using blocks dispose the Java references after
    /// each call.
    /// </summary>
    void SafeCall(string methodName, params object[] args) {
        if(methodName=="purchase" || methodName=="restoreOrder" ) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject android = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    android.Call(methodName, args);
                }
            }
        }
    }

    /// <summary>
    /// The return type must match what the Java method returns. Names outside the four listed here
    /// skip the bridge, and val keeps its default.
    /// </summary>
    ReturnType SafeCall<ReturnType>(string methodName, params object[] args) {
        ReturnType val = default(ReturnType);
        if((methodName=="firstcopyAssets") || (methodName =="onExit") || (methodName=="GetTotalMemory")  || (methodName=="GetMaxCpuFreq")) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject android = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    val = android.Call<ReturnType>(methodName, args);
                }
            }
        }
        return val;
    }
}
