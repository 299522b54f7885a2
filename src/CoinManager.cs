using UnityEngine;
using UnityEngine.SceneManagement;

public class CoinManager : MonoBehaviour {

    public static CoinManager Instance;
    const string COINS = "COINS";
    public bool inGame;
    public GameObject coinHUD;
    public AnimatorPopUpScript notEnoughCoin;

    void Awake()
    {
        Instance = this;
    }

    public bool CheckBeforeBuy(int price)
    {
        return PlayerPrefs.GetInt(COINS) >= price;
    }

    public void MinnusCoin(int price)
    {
        PlayerPrefs.SetInt(COINS, PlayerPrefs.GetInt(COINS) - price);
        PlayerPrefs.Save();
    }

    public void showNotEnoughCoin()
    {
        notEnoughCoin.show();
    }

    public void ShowCoinHUD()
    {
        coinHUD.SetActive(true);
    }

    public void HideCoinHUD(bool hide = true)
    {
        coinHUD.SetActive(!hide);
    }

    public void LoadLevels(int index)
    {
        SceneManager.LoadScene(index);
    }
}
