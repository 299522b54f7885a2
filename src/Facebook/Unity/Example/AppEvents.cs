/*
 * Draws a button that logs a sample achievement-unlocked app event with a description parameter,
 * then updates Status and the log view.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal class AppEvents: MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";
                // Passing null as the second argument leaves only the event name and parameter
                // dictionary to carry data.
                FB.LogAppEvent("fb_mobile_achievement_unlocked", null, new Dictionary<string, object>() { { AppEventParameterName.Description, "Clicked 'Log AppEvent' button" } });
                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
