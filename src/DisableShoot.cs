/*
 * Holds two static level-state flags, failed and finished, that other code reads and writes
 * through the class; nothing here sets them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DisableShoot : MonoBehaviour
{
    [NonSerialized]
    public static  bool LevelFailedVar;
    [NonSerialized]
    public static  bool Levelfinished;
    public virtual  void Main ()
    {
    }
    
    static DisableShoot()
    {
    }
}
