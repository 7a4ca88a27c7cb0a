/*
 * Holds one serializable news entry; Hint picks Chinese or English text from the language setting.
 */
using UnityEngine;
using System;

[Serializable]
public class BreakingNews {
	public int id;
    public int platformID;
    public float factor;
	public string hint;
	public string hintEn;

    public string Hint
    {
        get => Singleton<ConfigSaveFile>.Instance.IsChinese ? hint : hintEn;
    }
}
