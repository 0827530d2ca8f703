/*
 * Serializable data holder for two platform strings and a message, with no logic.
 */
using UnityEngine;
[System.Serializable]
public class CustumAdsUrls
{
    public string Android;
    public string ios;
    public string message;
}
