using UnityEngine;

public class LevelManager : MonoBehaviour
{
    static LevelManager instance;
    // The saved unlocked count. MissionComplete saves it back unchanged when the mission gives
    // no new count, so it must start as the saved value.
    public int unlockedlevels;
    public static LevelManager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
        unlockedlevels = PlayerPrefs.GetInt("Unlocked", 1);
    }
}
