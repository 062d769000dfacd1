// Stand-in for the Android native plug-in (toasts and Android extras): there is no device here,
// so each call prints what the device would show.
using UnityEngine;

namespace com.aeksaekhow.androidnativeplugin
{
    public enum ToastTimeLength { Long }

    public static class AndroidNativePlugin
    {
        public static void ShowToastMessage(string message, ToastTimeLength length) => Debug.Log("toast: " + message);
    }

    public class UnityAndroidExtras
    {
        public static readonly UnityAndroidExtras instance = new UnityAndroidExtras();
        public void Init() => Debug.Log("Android extras ready");
    }
}
