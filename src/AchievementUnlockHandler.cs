/*
 * Unlocks, through MyAdsManager.UnlockAch, every achievement index whose level the current level
 * has reached; each call walks the whole array again, passing earlier achievements once more.
 */
using UnityEngine;
/// <summary>
/// Levels_Achievements[i] is the level that unlocks MyAdsManager.IDs_Achievements[i].
/// </summary>
public class AchievementUnlockHandler : MonoBehaviour
{
    public static AchievementUnlockHandler _instance;
    public int[] Levels_Achievements;
    void Awake()
    {
        _instance = this;
    }
    public void Unlock_Ach()
    {
        for (int i = 0; i < Levels_Achievements.Length; i++)
        {
            if (MyAdsManager.CurrentLevel >= Levels_Achievements[i])
            {
                MyAdsManager.myScript.UnlockAch(i);
            }
        }
    }
}
