/*
 * Singleton that survives scene loads and forwards calls to a static Java class on Android, for
 * toasts, an alert dialog, sharing, the camera and a notification. A second copy destroys itself.
 * Every method does nothing if the Java class was never created.
 */
using UnityEngine;

public class NativeFeatues : MonoBehaviour {

	public static NativeFeatues inst;
	private static AndroidJavaClass nativeJavaClass = null;
	void Awake () {
		if (inst == null) {
			inst = this;
			DontDestroyOnLoad (gameObject);
			// The current Unity activity is passed to SetContext here, before any other plugin
			// call is made.
			nativeJavaClass = new AndroidJavaClass ("ozgurgorgulu.unitydeviceinfoplugin.Native");
			nativeJavaClass.CallStatic ("SetContext", new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity"));
		} else {
			Destroy (gameObject);
		}
		
	}

	public void ShowShortToast(string mes){
		if (nativeJavaClass != null) {
			// The final bool picks the long toast duration; ShowLongToast passes true.
			nativeJavaClass.CallStatic ("ShowToast", mes, false);
		}
	}

	public void ShowLongToast(string mes){
		if (nativeJavaClass != null) {
			nativeJavaClass.CallStatic ("ShowToast", mes, true);
		}
	}

	public void ShowAlertDialog(){
		if (nativeJavaClass != null) {
			nativeJavaClass.CallStatic ("ShowAlertDialog", "This is alert dialog title.", "Sample message", "Dismiss", true);
		}
	}

	public void Share(){
		if (nativeJavaClass != null) {
			nativeJavaClass.CallStatic ("Share", "This is shared text.", "Example share intent");
		}
	}

	public void OpenCamera(){
		if (nativeJavaClass != null) {
			nativeJavaClass.CallStatic ("OpenCamera");
		}
	}

	public void SendNotification(){
		if (nativeJavaClass != null) {
			nativeJavaClass.CallStatic ("SendNotification", "Notification title", "Notification content");
		}
	}


}
