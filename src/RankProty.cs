/*
 * One row of the rank list, showing a name, position, fame and icon. Company rows take their icon
 * from RankManager by id, while the player row uses the player logo and the player's company name.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankProty : MonoBehaviour
{
    [SerializeField]
    Image imgIcon;

    [SerializeField]
    Text txtName;
    [SerializeField]
    Text txtRank;
    [SerializeField]
    Text txtFame;

    public void InitWithInfo(RankCell rank, int index)
    {
        InitUI(rank.name, rank.fame, index);
        InitIcon(RankManager.Instance.GetIcon(rank.id));
    }

    public void InitPlayer(int fame, int index)
    {
        InitUI(PlayerData.Instance.CurrentData.companyName, fame, index);
        InitIcon(RankManager.Instance.PlayerLogo);
    }

    private void InitUI(string name, int fame, int index)
    {
        txtName.text = name;
        txtRank.text = index.ToString();
        txtFame.text = fame.ToString();
        
        // Positions 1 to 3 use the matching TopThree color at font size 72. Every other position
        // is white at 48.
        if(index <= 3)
        {
            txtRank.color = RankManager.Instance.TopThree[index - 1];
            txtRank.fontSize = 72;
        }
        else
        {
            txtRank.color = Color.white;
            txtRank.fontSize = 48;
        }
    }

    private void InitIcon(Sprite sprite)
    {
        imgIcon.sprite = sprite;
        imgIcon.GetComponent<RectTransform>().sizeDelta = sprite.rect.size;
    }
}
