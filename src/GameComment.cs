/*
 * Serializable review text record whose Comment property returns comment or commentEN depending on
 * the Chinese-language setting.
 */
using System;

[Serializable]
public class GameComment
{
    public int id;
    public int rankID;
    public string comment;
    public string commentEN;

    public string Comment
    {
        get
        {
            return Singleton<ConfigSaveFile>.Instance.IsChinese ? comment : commentEN;
        }
    }
}
