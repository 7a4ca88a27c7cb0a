/*
 * Keeps an index JSON listing every save slot with its name, id, last play time and dead flag, and
 * owns the PlayerData object for the slot in play. Start reads the index or creates an empty one.
 * Creating a file appends a slot and loads it, while ReadLatestPlayerFile loads the first slot not
 * marked dead. Loading destroys any previous PlayerData, spawns a fresh one, initializes it with
 * the slot id and switches to the main scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class FileCell
{
    public string name;
    public int fileID;
    public int lastPlayTime;
    public bool isDead;
}
[System.Serializable]
public class IndexData
{
    /// <summary>
    /// The next id to hand out. It only grows, so ids stay unique even after slots die.
    /// </summary>
    public int fileIDCount;
    public List<FileCell> data;
}

public class PlayerFileManager : Singleton<PlayerFileManager> {

    [SerializeField]
    private GameObject WorkPlaceProty;
    [SerializeField]
    private GameObject PlayerProty;


    private IndexData mIndexData;

    private PlayerData CurrentPlayerData;

    private void Start()
    {
        Instantiate(WorkPlaceProty, transform);
        ReadIndex();
        name = "PlayerFileManager";
    }

    string GetIndexPath()
    {
        return Application.persistentDataPath + "/" + ConstantData.JSON_INDEX_PATH + ".json";
    }
    void ReadIndex()
    {
        string SaveFilePath = GetIndexPath();
        if (Tools.IsFileExist(SaveFilePath))
        {
            string content = Tools.ReadFile(SaveFilePath ,true);
            mIndexData = JsonUtility.FromJson<IndexData>(content);
        }
        else
        {
            mIndexData = new IndexData
            {
                fileIDCount = 0,
                data = new List<FileCell>()
            };
            SaveIndex();
        }
    }

    void SaveIndex()
    {
        string SaveFilePath = GetIndexPath();
        string content = JsonUtility.ToJson(mIndexData, true);
        Tools.SaveFile(SaveFilePath, content);
    }

    //建立檔案
    public void CreateFileWithName(string name,string comName,bool isMale=true)
    {
        // For example, a counter of 2 gives this file id 2 and leaves 3 for the next one. The
        // index is saved before the player object is built.
        int idNum = mIndexData.fileIDCount;
        mIndexData.fileIDCount++;//更新id設定
        FileCell mCell = new FileCell {
            name = name,
            fileID =idNum,
            lastPlayTime = Tools.GetCurrentTimeStamp(),
            isDead = false
        };
        mIndexData.data.Add(mCell);
        SaveIndex();
        CreatePlayerData(idNum, name,comName, isMale);
    }

    //找到對應檔案 並更新
    public void UpdatePlayerFile(int playerID , PlayerFile info)
    {
        // Refreshes the last play time and dead flag of the matching slot; an unknown id only
        // re-saves the index.
        for (int count = 0; count < mIndexData.data.Count; count++)
        {
            FileCell oneFile = mIndexData.data[count];
            if(oneFile.fileID == playerID)
            {
                oneFile.lastPlayTime = Tools.GetCurrentTimeStamp();
                oneFile.isDead = info.isDead;
                mIndexData.data[count] = oneFile;
            }
        }
        SaveIndex();
    }

    //設定初始檔案
    public void ReadLatestPlayerFile()
    {
        // Picks the first living slot in list order, not by lastPlayTime. With no slot alive it
        // falls back to id 0.
        int playerID = 0;
        foreach (FileCell file in mIndexData.data)
        {
            if (!file.isDead)
            {
                playerID = file.fileID;
                break;
            }
        }
        CreatePlayerData(playerID);

    }

    void CreatePlayerData(int playerID,string name="none",string comName="none",bool isMale=true)
    {
        if (CurrentPlayerData != null)
            Destroy(CurrentPlayerData.gameObject);

        GameObject go = Instantiate(PlayerProty, transform);
        CurrentPlayerData = go.GetComponent<PlayerData>();
        // InitWithID runs right after Instantiate, so CurrentData exists before the new object's
        // Start.
        CurrentPlayerData.InitWithID(playerID, name, comName,isMale);

        //確保載入後切換場景
        SceneManager.LoadScene(ConstantData.SCENE_MAIN);


    }

    /// <summary>
    /// True only if at least one slot is not dead.
    /// </summary>
    public bool IsPlayerFileExist()
    {
        if (mIndexData.data.Count == 0)
            return false;

        foreach(FileCell one in mIndexData.data)
        {
            if (!one.isDead)
            {
                return true;
            }
        }
        return false;
    }


}
