using UnityEngine;

namespace Facebook.Unity.Example
{
    internal abstract class MenuBase : MonoBehaviour
    {
        public string Status;

        protected abstract void GetGui();

        void OnGUI()
        {
            GetGui();
        }

        protected bool Button(string label)
        {
            return GUILayout.Button(label);
        }

        protected void HandleResult(IResult result)
        {
            this.Status = result.Error != null ? "Error: " + result.Error : "Success: " + result.RawResult;
            LogView.AddLog(this.Status);
        }
    }
}
