/*
 * Sets up notifications and schedules two reminders. Start waits half a second, requests
 * permission through ISN_LocalNotificationsController, listens for received local notifications
 * and initializes OneSignal push. SetDailyRewadNotification and SetWeekNotification each cancel
 * the previous reminder whose id is stored in PlayerPrefs, schedule a new Android local
 * notification and store its id. This keeps at most one of each kind pending from this class.
 */
using UnityEngine;
using System;
using System.Collections;
using SA.Common.Pattern;
using SA.Common.Util;
using SA.Common.Models;
using OneSignalPush.MiniJSON;
using System.Collections.Generic;

public class NotificationManager : MonoBehaviour
{
	// Use this for initialization
	IEnumerator Start ()
    {
		yield return new WaitForSeconds(0.5f);
        Singleton<ISN_LocalNotificationsController>.Instance.RequestNotificationPermissions();
        ISN_LocalNotificationsController.OnLocalNotificationReceived += OnNotificationReceived;

        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
               .HandleNotificationOpened(HandleNotificationOpened)
               .EndInit();
        
        	// Pushes that arrive while the app is in the foreground are shown as notifications.
        	OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
	}
    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {

    }
    /// <summary>
    /// Unsubscribes on its first result, so each subscription handles one schedule request.
    /// </summary>
    void OnNotificationScheduleResult(Result res) {
        
        
        //If you have more then one - check the ID
        ISN_LocalNotificationsController.OnNotificationScheduleResult -= OnNotificationScheduleResult;
        
        string msg = string.Empty;
        if (res.IsSucceeded)
        {
            msg = "Notification was successfully scheduled";
        }
        else
        {
            msg = "Notification scheduling failed";
        }
    }

    /// <summary>
    /// Clearing the stored daily id once it fires leaves nothing for the next
    /// SetDailyRewadNotification to cancel.
    /// </summary>
    void OnNotificationReceived(ISN_LocalNotification res) {
		if (res.Id == PlayerPrefs.GetInt ("DailyNotificationid")) {
			PlayerPrefs.DeleteKey("DailyNotificationid");
			
		}

    }

	/// <summary>
	/// secounds is truncated when passed to the builder, so 3600.9 becomes 3600. Cancelling first
	/// keeps only one daily reminder pending.
	/// </summary>
	public void SetDailyRewadNotification(double secounds){
        Debug.Log("Secounds :" + secounds);
        if (PlayerPrefs.HasKey ("DailyNotificationid"))
        {
			Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification(PlayerPrefs.GetInt("DailyNotificationid"), true);

		}
        Debug.Log("Set Daily Notification After Secound : " + (int)(secounds));
        int notificationId = IdFactory.NextId;
        AndroidNotificationBuilder builder = new AndroidNotificationBuilder(notificationId, "Smash Down", "Ahem, you just earned a spin of the insane reward wheel, come win something!", (int)secounds);
        
        PlayerPrefs.SetInt("DailyNotificationid", notificationId);
        Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(builder);
    }
    public void SetWeekNotification()
    {
        if (PlayerPrefs.HasKey("WeekNotificationid"))
        {
            Singleton<AndroidNotificationManager>.Instance.CancelLocalNotification(PlayerPrefs.GetInt("WeekNotificationid"), true);

        }
        // Both values are today's date at midnight, so the difference is 7 × 86400 = 604800
        // seconds.
        DateTime CurrentDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
        DateTime weekaftreDate = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
        weekaftreDate = weekaftreDate.AddDays(7);
        double week = (weekaftreDate - CurrentDate).TotalSeconds;

        Debug.Log("Week Set Notification After Secound : " + week);
        int notificationId = IdFactory.NextId;
        AndroidNotificationBuilder builder = new AndroidNotificationBuilder(notificationId, "Smash Down", "I’m falling without you! If you have a heart, come save me...", (int)week);
        

        PlayerPrefs.SetInt("WeekNotificationid", notificationId);
        Singleton<AndroidNotificationManager>.Instance.ScheduleLocalNotification(builder);
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        ISN_LocalNotificationsController.OnLocalNotificationReceived -= OnNotificationReceived;
    }
}
