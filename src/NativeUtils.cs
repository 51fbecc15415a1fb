/*
 * Static helpers for native Android calls. The first two build a Java helper object around Unity's
 * current activity and call into it. On any other platform, IsPackageInstalled returns false and
 * SendNotification does nothing. getAndroidSDKInt has no platform check and reads
 * Build.VERSION.SDK_INT directly.
 */
using UnityEngine;

public class NativeUtils {

    public static bool IsPackageInstalled(string packageName) {
        if (Application.platform == RuntimePlatform.Android) {
            // The nested using blocks dispose each Java proxy, releasing its native reference even
            // when the call returns early.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
                using (AndroidJavaObject currentActivity =
                          jc.GetStatic<AndroidJavaObject>("currentActivity")){
                    using (AndroidJavaObject javaUtils = new AndroidJavaObject("com.vrads.utils.NativeUtils", currentActivity)){
                        return javaUtils.Call<bool>("isPackageInstalled", packageName);
                    }
                }
            }
        }
        return false;
     }

    public static void SendNotification(string productName, string productUrl) {
        if (Application.platform == RuntimePlatform.Android) {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
                using (AndroidJavaObject currentActivity =
                          jc.GetStatic<AndroidJavaObject>("currentActivity")) {
                    using (AndroidJavaObject javaUtils = new AndroidJavaObject("com.vrads.utils.NativeUtils", currentActivity)) {
                        javaUtils.Call("SendNotification", new object[] {productName, productUrl});
                    }
                }
            }
        }
    }

    public static int getAndroidSDKInt() { 
        // "$" is the JNI form of a nested class name, here Build.VERSION.
        using (AndroidJavaClass version = new AndroidJavaClass("android.os.Build$VERSION")) {
            return version.GetStatic<int> ("SDK_INT");
        }
    }
}
