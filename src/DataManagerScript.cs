/*
 * Keeps the player's reward totals, loading them from PlayerPrefs on Awake and seeding six
 * defaults when none are saved. On Start it downloads a tab-separated sheet and groups its cells
 * into '@'-joined strings in Data. ReadData later parses one group, or the StaticData fallback
 * when the download has not succeeded, into min-max ranges. It rolls a reward per range, scales it
 * by upgrade level and boosts, adds it to the totals, saves them and refreshes the table screens.
 * TradeAll prices the totals and SetZeroRewads clears them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

using GoSheetsData;
using System.Net.NetworkInformation;
using UnityEngine.Networking;

public class DataManagerScript : MonoBehaviour
{
    public static DataManagerScript _instace;
    public StartUpScreenAnimation startupScript;
    /// <summary>
    /// Picks which Data or StaticData entry ReadData parses; the upgrade key it reads uses index -
    /// 1.
    /// </summary>
    public int index;

    //If you Want to Boost Your Reward By x2 of X16 then change it 
    public ulong ExtraBoost = 1;

    /// <summary>
    /// Multiplier applied together with ExtraBoost and the upgrade factor in ReadData.
    /// </summary>
    public ulong AdsBoost = 1;

    public ulong[] SetOfRewads; // This would total reawds sum
    public ulong[] CurrentRewads; // Rewads the Player Gather into Current Time

    public double[] TradeVal;

    /// <summary>
    /// Set only when Awake finds no saved "Rewad0" value.
    /// </summary>
    public bool isFirstTime;

    public string url = "https://docs.google.com/spreadsheets/d/e/YOUR_SHEET_ID/pub?output=tsv";
    /// <summary>
    /// Filled by GetText; each entry is one group of cells, each cell followed by '@'.
    /// </summary>
    public List<string> Data;
    public List<string> StaticData;
    /// <summary>
    /// Chooses between Data and StaticData in ReadData; stays false if the request fails or has not
    /// finished.
    /// </summary>
    bool isDataLoadedFromWeb;

    public List<DataOfRewads> FinalData;
    private void Awake()
    {
        // Only the first instance becomes _instace; SetRewadsToPlayerprabs refreshes through it.
        if (_instace == null)
        {
            _instace = this;
        }

        for (int i = 0; i < SetOfRewads.Length; i++)
        {
            if (PlayerPrefs.HasKey("Rewad" + i))
            {
                SetOfRewads[i] = ulong.Parse(PlayerPrefs.GetString("Rewad" + i));
            }
        }
        // No saved first slot means first run; the six seeded slots need SetOfRewads to hold at
        // least six entries.
        if (!PlayerPrefs.HasKey("Rewad" + 0))
        {
            isFirstTime = true;
            SetOfRewads[0] = 1200000;
            PlayerPrefs.SetString("Rewad" + 0, "" + 1200000);

            SetOfRewads[1] = 12000000;
            PlayerPrefs.SetString("Rewad" + 1, "" + 12000000);

            SetOfRewads[2] = 100000;
            PlayerPrefs.SetString("Rewad" + 2, "" + 100000);

            SetOfRewads[3] = 104;
            PlayerPrefs.SetString("Rewad" + 3, "" + 104);

            SetOfRewads[4] = 600;
            PlayerPrefs.SetString("Rewad" + 4, "" + 600);

            SetOfRewads[5] = 30;
            PlayerPrefs.SetString("Rewad" + 5, "" + 30);
        }
    }
    void Start()
    {

        StartCoroutine(GetText());
        Debug.Log("Start Call ");
    }

    IEnumerator GetText()
    {
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();

        if (www.isNetworkError || www.isHttpError)
        {
            Debug.Log(www.error);
        }
        else
        {
            isDataLoadedFromWeb = true;
            Debug.Log(www.downloadHandler.text);
            // Every third cell from index 6 on is read; the rest are skipped.
            var results = www.downloadHandler.text.Split('\t');
            int count = 0;
            for (int i = 6; i < results.Length; i += 3)
            {
                // A cell starting with "A" opens a new group, so the cells that follow are
                // appended to that group.
                if (results[i].StartsWith("A"))
                {
                    count++;
                    Data.Add("@");
                }
                // Cells before the first "A" cell append to Data[0], so Data must already hold one
                // entry.
                Data[count] += results[i].Trim() + "@";

            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void getRewadsAccrotdingToTime()
    {

    }

    void OnRead(string link, int r, int c, string data)
    {
        // Only non-empty cells are kept.
        if (data != string.Empty)
        {
            Data.Add(data);
        }
    }

    public void ReadData()
    {
        FinalData.Clear();


        string[] dataLines;
        if (isDataLoadedFromWeb)
        {
            dataLines = Data[index].Split('@');
           
        }
        else
        {
            dataLines = StaticData[index].Split('@');
        }
      
            for(int s = 0; s < dataLines.Length; s++)
            {
                Debug.Log("Str : "+s +" " + dataLines[s]);
            }
            Debug.Log("--------------------In Read Data----------------");
            // The first and last pieces of the split are skipped; a group starting and ending with
            // '@' leaves them empty.
            for (int i = 1; i < dataLines.Length-1; i++)
            {

                // Reads the first line's text after ':' as "min-max"; "Gold: 2B-5B" gives "2B" and
                // "5B".
                string[] minandMax = dataLines[i].Split('\n')[0].Split(':')[1].Trim().Split('-');

                DataOfRewads currentData = new DataOfRewads();
                string min = string.Empty;
                string max = string.Empty;
                if (minandMax[0].Contains("B"))
                {
                    min = BillionToString(minandMax[0]);
                }
                else
                {
                    min = minandMax[0];
                }
                if (minandMax[1].Contains("B"))
                {
                    max = BillionToString(minandMax[1]);
                }
                else
                {
                    max = minandMax[1];
                }
                Debug.Log("Fianl Min : " + min + "  Max : " + max);
                currentData.min = (ulong)ulong.Parse(min);
                currentData.max = (ulong)ulong.Parse(max);

                FinalData.Add(currentData);
            }

            for (int i = 0; i < FinalData.Count; i++)
            {

                // Random.Range with int bounds excludes the upper one, so the roll is 1 to 10.
                ulong randomXP = (ulong)Random.Range(1, 11);
                // Picks a point in tenths of the range: min 100, max 200, roll 3 gives 100 + 100 *
                // 3 / 10 = 130.
                ulong rewardReciving = FinalData[i].min +(FinalData[i].max-FinalData[i].min  ) * randomXP/10;

                // Upgrade levels 1 to 8 map to factors 2, 3, 5, 7, 9, 11, 15, 20; any other value
                // leaves 1.
                int upgrade = PlayerPrefs.GetInt("Boomb" + (index - 1) + "UpgradeIndex");
                ulong up = 1;
                if (upgrade == 1)
                {
                    up = 2;
                }
                else if (upgrade == 2)
                {
                    up = 3;
                }
                else if (upgrade == 3)
                {
                    up = 5;
                }
                else if (upgrade == 4)
                {
                    up = 7;
                }
                else if (upgrade == 5)
                {
                    up = 9;
                }
                else if (upgrade == 6)
                {
                    up = 11;
                }
                else if (upgrade == 7)
                {
                    up = 15;
                }
                else if (upgrade == 8)
                {
                    up = 20;
                }
                  
              
            ulong currentReward = rewardReciving * ExtraBoost * up *AdsBoost;
                // Indexed by range position, so FinalData may not outnumber CurrentRewads or
                // SetOfRewads.
                CurrentRewads[i] = currentReward;
                SetOfRewads[i] += currentReward;

            }

        SetRewadsToPlayerprabs();

        // A second refresh through the shop screen's own reference to the startup screen.
        ShopScreenScript._instace.startUpScreenScript.UpdateTableData();
    }
    public void SetRewadsToPlayerprabs()
    {
        for (int i = 0; i < SetOfRewads.Length; i++)
        {
            // Each total is stored as a decimal string under "Rewad" + i, the format Awake parses
            // back.
            PlayerPrefs.SetString("Rewad" + i, "" + SetOfRewads[i]);
        }
        _instace.UpdateDataScreen();
    }
    /// <summary>
    /// "2B" gives "2000000000". Digits after '.' are dropped, so "1.5B" gives 1000000000; below
    /// one the digit after '.' counts tenths, so "0.5B" gives 500000000.
    /// </summary>
    string BillionToString(string str)
    {
        if (str.Contains("."))
        {
            // Only the part before 'B' is parsed, to decide which branch applies.
            float firstEntryFloat = float.Parse(str.Split('B')[0]);

            if (firstEntryFloat < 1)
            {
                str = str.Substring(str.IndexOf('.') + 1);
                return str.Split('B')[0] + "00000000";
            }
            else
            {
                str = str.Remove(str.IndexOf('.'));
                return str.Split('B')[0] + "000000000";
            }

        }
        else
        {
            return str.Split('B')[0] + "000000000";
        }
    }

    public float TradeAll()
    {
        float totalPrice = 0;
        for (int i = 0; i < SetOfRewads.Length; i++)
        {
            // TradeVal needs at least as many entries as SetOfRewads; the sum is returned as
            // float.
            totalPrice += (float)(SetOfRewads[i]*TradeVal[i]);
        }
        return totalPrice;
    }
    public void SetZeroRewads()
    {
        for (int i = 0; i < SetOfRewads.Length; i++)
        {
            SetOfRewads[i] = 0;
            // Zeroes and saves each total but does not refresh the screens.
            PlayerPrefs.SetString("Rewad" + i, "0");
    
        }
    }
    public void UpdateDataScreen()
    {

        // Redraws the table on the startup screen this component references.
        startupScript.UpdateTableData();
      
    }

}
[System.Serializable]
public class DataOfRewads
{
    //Below Value
    public ulong min;
    // Upper Value
    public ulong max;
}
