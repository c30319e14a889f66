/*
 * Keeps the hint count in memory, loaded from PlayerPrefs in Awake and written back only by
 * SaveData; unlocking a world stores 1 under a key ending in its number.
 */
using UnityEngine;
using MySystem;
/// <summary>
/// The player's hints and unlocked worlds, kept in PlayerPrefs.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public static PlayerData instance;
    public int NumberOfHints;
    void Awake()
    {
        instance = this;
        // A missing key reads as 0, so a first run starts with no hints.
        NumberOfHints = PlayerPrefs.GetInt("NumberOfHints");
    }
    public void SaveData()
    {
        PlayerPrefs.SetInt("NumberOfHints", NumberOfHints);
    }
    public void UnLockedLevelForWorld(int _world)
    {
        PlayerPrefs.SetInt("UnlockedWorld" + _world, 1);
        MyDebug.Log("World Unlocked : " + _world);
    }
}
