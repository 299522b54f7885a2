// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in and analytics service: nobody is signed
// in here, app links are empty, and app events are only recorded. FB.AppId comes from FB_APP_ID.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
    }

    class Result : IResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; } = "{}";
    }

    public static class FB
    {
        public static string AppId = Environment.GetEnvironmentVariable("FB_APP_ID") ?? "";
        public static readonly List<(string name, float? valueToSum, Dictionary<string, object> parameters)> events =
            new List<(string, float?, Dictionary<string, object>)>();

        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters) =>
            events.Add((logEvent, valueToSum, parameters));

        public static void GetAppLink(Action<IResult> callback) => callback(new Result());

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(Action<IResult> callback) =>
                callback(new Result { Error = "No access token: nobody is signed in" });
            public static void FetchDeferredAppLinkData(Action<IResult> callback) => callback(new Result());
        }
    }

    public static class Constants
    {
        public static bool IsMobile;
    }

    public static class AppEventParameterName
    {
        public const string Description = "fb_description";
    }
}
