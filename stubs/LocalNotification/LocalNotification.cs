// Stand-in for the Android local notifications plugin (LocalNotification): nothing is scheduled, each
// notification is logged with its id, delay, title and text.
using UnityEngine;

public class LocalNotification
{
    public enum NotificationExecuteMode { Inexact }

    /// <summary>delay is in seconds.</summary>
    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor,
        bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "",
        NotificationExecuteMode executeMode = NotificationExecuteMode.Inexact)
    {
        Debug.Log("LocalNotification: id " + id + " in " + delay + " s: \"" + title + "\" \"" + message + "\"");
    }
}
