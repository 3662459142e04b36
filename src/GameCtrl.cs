/*
 * Holds shared game state: Awake publishes the component as instance, and level and coin live in
 * PlayerPrefs, so they read as 1 and 0 until something stores a value.
 */
using System.Collections.Generic;
using UnityEngine;

public enum GameMode
{
    normal,
    shoot
}

public class GameCtrl : MonoBehaviour
{
    public static GameCtrl instance;

    public GameMode GameMode;
    public Color[] ArrayCircleColor;//皮肤颜色，按SkinIndex
    public List<Sprite> cirSprites;//圆环，按CircleIndex

    void Awake()
    {
        instance = this;
    }

    public int level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
    }

    public int coin
    {
        get { return PlayerPrefs.GetInt("Coin", 0); }
        set { PlayerPrefs.SetInt("Coin", value); }
    }
}
