using UnityEngine;
/// <summary>
/// Offers one world (1 to 6) for purchase.
/// </summary>
public class UnlockPackageDialog : MonoBehaviour
{
    public static UnlockPackageDialog myScript;
    public int World;
    void Awake()
    {
        myScript = this;
    }
    public void UnlockWorld_InApp()
    {
        PlayerData.instance.UnLockedLevelForWorld(World);
    }
}
