using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity.Example
{
    internal static class LogView
    {
        public static List<string> logs = new List<string>();

        public static void AddLog(string log)
        {
            logs.Add(log);
            Debug.Log(log);
        }
    }
}
