/*
 * Defines the three states a notification permission can have.
 */
using UnityEngine;
using UnityEngine.Networking;
using MiniJSON;
        
public enum OSNotificationPermission { NotDetermined, Denied, Authorized }
