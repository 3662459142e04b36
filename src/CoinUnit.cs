using UnityEngine;
using UnityEngine.UI;

public class CoinUnit : MonoBehaviour
{
    public Text coinText;

    public void SyncCoin()
    {
        coinText.text = GameCtrl.instance.coin.ToString();
    }

    // from and delay place the coins' flight on the screen; they are credited at once.
    public void AddCoin(int amount, Vector3 from, float delay)
    {
        GameCtrl.instance.coin += amount;
        SyncCoin();
    }
}
