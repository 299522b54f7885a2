/*
 * Shows and hides a pop-up panel for watching a video. While the panel is open, the game is paused
 * through Logic.isPause and a time scale of 0. Outside a game with a StartManager present, the
 * option buttons are hidden while the panel is open and restored when it closes.
 */
using UnityEngine;

public class WatchVideoUnityADS : MonoBehaviour {

    public AnimatorPopUpScript panelWatch;
    bool _isShowButton;

    public void HidePanelWatchVideo()
    {
        // The coin HUD stays visible while a level is running; without a StartManager the HUD is
        // hidden through the overload taking true.
        if (StartManager.Instance != null) {
            if (!StartManager.Instance.inLevel) {
                CoinManager.Instance.HideCoinHUD();
            }
        } else {
            CoinManager.Instance.HideCoinHUD(true);
        }

        if (!CoinManager.Instance.inGame && StartManager.Instance != null) {
            StartManager.Instance.ShowButtonsOptions(true);
        }
        panelWatch.hide();
        Logic.isPause = false;
        Time.timeScale = 1;
    }

    public void showPanelWatchVideo()
    {
        CoinManager.Instance.ShowCoinHUD();
        panelWatch.gameObject.SetActive(true);

        panelWatch.show();
        Logic.isPause = true;
        // Freezes time-based updates until HidePanelWatchVideo restores a scale of 1.
        Time.timeScale = 0;

        if (!CoinManager.Instance.inGame && StartManager.Instance != null)
        {
            StartManager.Instance.ShowButtonsOptions(false);
        }
    }
}
