// Stand-in for the CnControls asset-store package: on-screen buttons that feed named virtual buttons.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public class SimpleButton : MonoBehaviour
    {
        public string ButtonName = "Jump";

        // The host's touch: it reaches the input only while the button is enabled.
        public void Press()
        {
            if (isActiveAndEnabled) CnInputManager.pressed[ButtonName] = Time.frameCount + 1;
        }
    }

    public static class CnInputManager
    {
        internal static readonly Dictionary<string, int> pressed = new Dictionary<string, int>();
        public static bool GetButtonDown(string buttonName) => pressed.TryGetValue(buttonName, out var frame) && frame == Time.frameCount;
    }
}
