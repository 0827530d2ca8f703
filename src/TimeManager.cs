/*
 * Runs two timers kept in PlayerPrefs. The first is a daily reset date: once it is reached, the
 * free ad count is cleared, the spinner is shown and the date moves two days ahead. The second is
 * an eight-hour pack deadline that picks the next special-offer pack with no 'Pack<n>' key. Start
 * runs the checks once. The pack and popup checks run only when the static isSecoundTime flag is
 * set. Dates are saved as DateTime strings and read back with DateTime.Parse.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{

    /// <summary>
    /// Holds the last target date: midnight two days ahead after SetPrvTime, or now plus eight
    /// hours after ShowPacks.
    /// </summary>
    [SerializeField] private DateTime CurrentDataAndTime;
    public SpinMachine SpinScript;
    /// <summary>
    /// Static, so all instances share one value and it lasts across scene loads; this class only
    /// reads it.
    /// </summary>
    public static bool isSecoundTime;
    public NotificationManager notificationScript;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);
        CheckPackAvilableforNoBars();
        if (PlayerPrefs.HasKey("DateAndTime") && !isSecoundTime)
        {
            CurrentDataAndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            DateTime NewData = DateTime.Parse(PlayerPrefs.GetString("DateAndTime"));
            Debug.Log("Diff : " + (NewData - CurrentDataAndTime).TotalSeconds);
            Debug.Log("Compare : " + DateTime.Compare(CurrentDataAndTime, NewData));
            Debug.Log("current  Today : " + CurrentDataAndTime);
            Debug.Log("Prv Date Today : " + NewData);
            // Compares today's midnight with the stored date. For example, a stored Wednesday
            // 00:00 triggers the reset on Wednesday (0) or later (1), but not on Tuesday (-1).
            if (DateTime.Compare(CurrentDataAndTime, NewData) >= 0)
            {
                Debug.Log("Set New Rewads");
                PlayerPrefs.SetInt("FreeBarAdsCount", 0);
                SpinScript.ShowSpinre();
                SetPrvTime();
            }
            else
            {
                Debug.Log("Not High");
            }
        }
        else if (!PlayerPrefs.HasKey("DateAndTime"))
        {

            SetPrvTime();
        }

        if (isSecoundTime)
        {
            Debug.Log("is In Secound Time");
            // Only these exact counts show a popup: 10, 20, 30, 45 and 60 map to popups 0 to 4.
            if (PlayerPrefs.GetInt("GameOverCountForAds") == 10)
            {
                ShopScreenScript._instace.showCustomAdsPop(0);
            }
            else if (PlayerPrefs.GetInt("GameOverCountForAds") == 20)
            {
                ShopScreenScript._instace.showCustomAdsPop(1);
            }
            else if (PlayerPrefs.GetInt("GameOverCountForAds") == 30)
            {
                ShopScreenScript._instace.showCustomAdsPop(2);
            }
            else if (PlayerPrefs.GetInt("GameOverCountForAds") == 45)
            {
                ShopScreenScript._instace.showCustomAdsPop(3);
            }
            else if (PlayerPrefs.GetInt("GameOverCountForAds") == 60)
            {
                ShopScreenScript._instace.showCustomAdsPop(4);
            }
            if (PlayerPrefs.HasKey("PackTime"))
            {
                DateTime NewData = DateTime.Parse(PlayerPrefs.GetString("PackTime"));
                Debug.Log("Check : " + (DateTime.Now - NewData).TotalSeconds + " " + DateTime.Now.CompareTo(NewData) + "Now : " + DateTime.Now + "  : " + NewData);
                if (DateTime.Now.CompareTo(NewData) >= 0)
                {

                    double TimeDiff = (DateTime.Now - NewData).TotalSeconds;
                    Debug.Log("Show PAcakage : " + TimeDiff);
                    // Reduces the elapsed time modulo eight hours, and an exact multiple stays at
                    // 28800. For example, 30000 s becomes 1200, so the offer shows 27600 s left.
                    while (true)
                    {
                        if (TimeDiff > 28800)
                        {

                            TimeDiff = TimeDiff - 28800;
                        }
                        else
                        {
                            break;
                        }
                    }
                    PlayerPrefs.SetString("PackForNoBars", "Y");
                    Debug.Log("Show PAcakage : " + TimeDiff);
                    ShowPacks(28800 - TimeDiff);

                }
            }
            else
            {
                // First visit: the pack deadline is set to eight hours from now with index 0, and
                // no pack is shown.
                DateTime NewData = DateTime.Now;
                NewData = NewData.AddHours(8);
                PlayerPrefs.SetString("PackTime", NewData.ToString());
                PlayerPrefs.SetInt("PackIndex", 0);
            }
        }
        Debug.Log("Updated Date Today : " + CurrentDataAndTime);
        Debug.Log("Get : " + PlayerPrefs.GetString("DateAndTime"));

        // Sets up the weekly notification through CallbackDelay on every Start, whichever branch
        // ran.
        CallbackDelay.Instance.CallAndDelay(2, () =>
        {
            notificationScript.SetWeekNotification();

        });

    }

  public void CheckPackAvilableforNoBars()
  {



        if (!PlayerPrefs.HasKey("PackTime"))
        {

            return;
        }

        DateTime NewData = DateTime.Parse(PlayerPrefs.GetString("PackTime"));





        Debug.Log("Check : " + (DateTime.Now - NewData).TotalSeconds + " " + DateTime.Now.CompareTo(NewData) + "Now : " + DateTime.Now + "  : " + NewData);
        if (DateTime.Now.CompareTo(NewData) >= 0)
        {

        }

    }

    /// <summary>
    /// Shows the current pack offer without advancing PackIndex. An existing deadline is kept as it
    /// is, and a missing one is created as now plus eight hours.
    /// </summary>
    public void ShowPackFromNoBars()
    {
        PlayerPrefs.DeleteKey("PackForNoBars");
        DateTime NewData;
        if (!PlayerPrefs.HasKey("PackTime"))
        {
            NewData = DateTime.Now;
            NewData = NewData.AddHours(8);
            PlayerPrefs.SetString("PackTime", NewData.ToString());
        }
        else
        {
            NewData = DateTime.Parse(PlayerPrefs.GetString("PackTime"));
        }

        double TimeDiff = (NewData - DateTime.Now).TotalSeconds;
        Debug.Log("Show PAcakage : " + TimeDiff);
        // The deadline has passed, so the time left is taken within the current eight-hour cycle.
        // For example, 36000 s late reduces to 7200 s, leaving 21600 s.
        if (TimeDiff < 0)
        {
            double seconds1 = (DateTime.Now - NewData).TotalSeconds;
            double seconds = seconds1;
            Debug.Log("Show PAcakage : " + seconds);

            while (true)
            {
                if (seconds > 28800)
                {
                    seconds -= 28800;

                }
                else
                {
                    break;
                }

            }
            Debug.Log("Show PAcakage : " + seconds);
            Debug.Log("Filter Apply");
            Debug.Log("Pack Indedx: " + PlayerPrefs.GetInt("PackIndex"));
            ShowSpacialOfferNoBarsForCheckPackPurchaseOrNot(28800 - seconds);

        }

        else
        {
            Debug.Log("Pack Indedx: " + PlayerPrefs.GetInt("PackIndex"));
            ShowSpacialOfferNoBarsForCheckPackPurchaseOrNot(TimeDiff);
        }

        Debug.Log("***Show PAcakage : " + TimeDiff);
    }

    /// <summary>
    /// Picks the first index from PackIndex upward that has no 'Pack&lt;n&gt;' key. For example,
    /// PackIndex 2 with Pack2 and Pack3 set gives 4. The index is not wrapped and is not saved.
    /// </summary>
    private void ShowSpacialOfferNoBarsForCheckPackPurchaseOrNot(double secounds)
    {
        int isShowPurchasePop = PlayerPrefs.GetInt("PackIndex");
        while (PlayerPrefs.HasKey("Pack" + isShowPurchasePop))
        {
            isShowPurchasePop = (isShowPurchasePop + 1);
        }

        ShopScreenScript._instace.ShowSpicialOffer(isShowPurchasePop, secounds);

    }

    /// <summary>
    /// Shows the first pack without a 'Pack&lt;n&gt;' key, starting at PackIndex and wrapping from
    /// 4 to 0. It then sets the deadline to now plus eight hours, whether or not a pack was shown.
    /// </summary>
    private void ShowPacks(double secounds)
    {
        DateTime NewData = DateTime.Parse(PlayerPrefs.GetString("DateAndTime"));
        // Five tries cover each index 0 to 4 once. For example, PackIndex 3 with Pack3 set and no
        // Pack4 shows pack 4 and saves 0. If all five keys exist, nothing is shown and PackIndex
        // ends where it began.
        for (int i = 0; i < 5; i++)
        {

            if (!PlayerPrefs.HasKey("Pack" + PlayerPrefs.GetInt("PackIndex")))
            {

                ShopScreenScript._instace.ShowSpicialOffer(PlayerPrefs.GetInt("PackIndex"), secounds);

                if (PlayerPrefs.GetInt("PackIndex") < 4)
                {
                    PlayerPrefs.SetInt("PackIndex", PlayerPrefs.GetInt("PackIndex") + 1);
                }
                else
                {
                    PlayerPrefs.SetInt("PackIndex", 0);
                }
                break;
            }
            if (PlayerPrefs.GetInt("PackIndex") < 4)
            {
                PlayerPrefs.SetInt("PackIndex", PlayerPrefs.GetInt("PackIndex") + 1);
            }
            else
            {
                PlayerPrefs.SetInt("PackIndex", 0);
            }
        }
        CurrentDataAndTime = DateTime.Now;
        CurrentDataAndTime = CurrentDataAndTime.AddHours(8);
        Debug.Log("Pack Time : ");
        PlayerPrefs.SetString("PackTime", CurrentDataAndTime.ToString());

    }

    /// <summary>
    /// Saves midnight two days ahead as the next reset date and plans the reward notification 16200
    /// s (4.5 h) before it. For example, a call on Monday at 10:00 saves Wednesday 00:00 and aims
    /// the notification at Tuesday 19:30.
    /// </summary>
    void SetPrvTime()
    {
        CurrentDataAndTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

        CurrentDataAndTime = CurrentDataAndTime.AddDays(2);
        Debug.Log("Curretn Time : " + CurrentDataAndTime);
        Debug.Log("Curretn Time 1: " + CurrentDataAndTime);
        PlayerPrefs.SetString("DateAndTime", "" + CurrentDataAndTime);

        Debug.Log("Secound : " + ((CurrentDataAndTime - DateTime.Now).TotalSeconds - 16200));


        CallbackDelay.Instance.CallAndDelay(2, () =>
       {
           // The delay is worked out when the callback runs, from DateTime.Now and the field, so
           // it follows any change to the field made in the meantime.
           notificationScript.SetDailyRewadNotification((CurrentDataAndTime - DateTime.Now).TotalSeconds - 16200);

       });

    }



}
