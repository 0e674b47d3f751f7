using UnityEngine;

public class energymenager : MonoBehaviour
{
    static energymenager instance;
    // The kills of the current run, raised by the gameplay scripts.
    public int currentkills;
    public static energymenager Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
}
