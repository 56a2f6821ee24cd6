/*
 * Holds game-wide shop state in static fields: coins, unlock values for each colour and gun, kill
 * counts for some enemy kinds, and the coin price of each item. Static fields belong to the class
 * rather than to any component, so every script reads and writes the same values, and they last
 * across scene loads for the whole play session. Unity does not serialize static fields, so
 * neither the attribute nor the component stores any of them.
 */
using UnityEngine;
using TMPro;

[System.Serializable]
public class unlockableMatrix : MonoBehaviour
{
    public static int coins;
    public static int greenUnlocked; 
    public static int redUnlocked; 
    public static int yellowUnlocked;
    public static int blueUnlocked;
    public static int orangeUnlocked;
    public static int pinkUnlocked;
    public static int brownUnlocked;
    public static int whiteUnlocked;
    public static int purplesKilled;
    public static int graysKilled;
    public static int limesKilled;
    public static int redShootKilled;
    public static int uziUnlocked;
    public static int shotgunUnlocked;
    public static int akUnlocked;
    public static int sniperUnlocked;
    public static int heavyRevolverUnlocked;
    public static int raygunUnlocked;
    public static int purpleBeemUnlocked;
    public static int purpleAKUnlocked;
    public static int lmgUnlocked;
    public static int tommyUnlocked;
    public static int laserRifleUnlocked;

    /// <summary>
    /// These are starting values only; they are not constants, so any script can change them at run
    /// time.
    /// </summary>
    public static int redPrice = 200;
    public static int yellowPrice = 200;
    public static int bluePrice = 200;
    public static int orangePrice = 400;
    public static int pinkPrice = 400;
    public static int brownPrice = 500;
    public static int whitePrice = 600;

    /// <summary>
    /// A price of 0 means the uzi costs no coins.
    /// </summary>
    public static int uziPrice = 0;
    public static int shotgunPrice = 20;
    public static int akPrice = 50;
    public static int sniperPrice = 100;
    public static int heavyRevolverPrice = 150;
    public static int rayGunPrice = 200;
    public static int purpleBeemPrice = 450;
    public static int purpleAKPrice = 250;
    public static int lmgPrice = 500;
    public static int tommyPrice = 500;
    public static int laserRiflePrice = 200;
    /// <summary>
    /// Starts at 2, while the other counters start at 0.
    /// </summary>
    public static int gunsUnlocked = 2;

}
