/*
 * The three saved settings flags, serialized to and from JSON.
 */
using System;
using UnityEngine;

[Serializable]
public class ConfigData
{
    public bool isChinese;
    public bool isMusicOn;
    public bool isAudioOn;
}
