/*
 * Schedules a local Android notification and reacts when the app is launched from one. Start
 * subscribes to the manager's id-loaded event and then asks for the launch notification id.
 * FireNotification stores each new id under the "id" key, so OnNotificationIdLoaded can compare
 * the loaded id with it. OnDestroy removes the subscription again.
 */
using UnityEngine;
using SA.Common.Pattern;
using SA.Common.Util;

public class AndroidNotification : MonoBehaviour {



    void Start() {
        // Subscribe before requesting the id so the handler is in place when the result arrives.
        Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
        Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
    }

    void OnDestroy() {
        Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded -= OnNotificationIdLoaded;
    }
    
  

    public void FireNotification() {

        //First we need to create a notification builder object.
        //It will help us to crate and send notification away.
        int notificationId = IdFactory.NextId;
        AndroidNotificationBuilder builder = new AndroidNotificationBuilder (notificationId, "Title", "Notification Message", 5);

        // Only the latest id is kept; a second call overwrites the first.
        PlayerPrefs.SetInt ("id", notificationId);

        Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification (builder);
    }
    void OnNotificationIdLoaded(int notificationid)
    {
        if (PlayerPrefs.GetInt ("id") == notificationid) 
        {
            Debug.Log (" S");
            AndroidToast.ShowToastNotification("Find it........");
        }
       
      
        // This popup is shown for every loaded id, matched or not.
        AN_PoupsProxy.showMessage("Loaded", "App was laucnhed with notification id:" + notificationid);
    }


}
