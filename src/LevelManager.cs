using UnityEngine;

public class LevelManager : MonoBehaviour
{
    static LevelManager instance;
    // The unlocked count, loaded from the saved one. MissionComplete raises it and saves it back.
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
