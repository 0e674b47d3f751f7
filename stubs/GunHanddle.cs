// Stand-in for the sniper kit's gun handler, which can't be had: it names the equipped gun that
// fires, with no physics and no targets.
using System;
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public static GunHanddle instance;
    static readonly string[] guns = { "Hunting", "Modern", "Delta", "Victor", "TAR" };
    void Awake()
    {
        instance = this;
    }
    public void Shoot()
    {
        Console.WriteLine("GunHanddle.Shoot: gun " + (PlayerPrefs.GetInt("CurrentGun") + 1) + " (" + guns[PlayerPrefs.GetInt("CurrentGun")] + ") fired");
    }
}
