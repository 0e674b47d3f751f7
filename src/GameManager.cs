/*
 * Holds the game's main state in a public field that other scripts read and set, and exposes the
 * most recently awakened instance through the static Instance property.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    static GameManager instance;
    public enum MainStates
    {
        MENU, GAME, PAUSE, GUN1, GUN2, GUN3, GUN4, GUN5, MISSION, MISSIONCOMPLETE,
        GAMEOVERKILL, GAMEOVERFILL, GAMEOVERBBOMBER, HOWTOPLAY, OPTIONS, RECORD, QUIT
    }
    public MainStates mainstate;
    public static GameManager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
}
