/// <summary>
/// 背景音乐类型, the index of the clip in BGMManager.audioClips
/// </summary>
public enum BGMType
{
    Common = 0,
}
