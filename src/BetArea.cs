/*
 * Button for one betting area. InitWithID stores the area id and its label from BettingManager. A
 * click opens the bet confirmation only while betting is open and the player's currentSC covers
 * CurBetLimit; otherwise it shows a "not enough" flash. SetStatus and SetBetSucc switch between
 * the Normal and Select sprites and set interactability.
 */
using UnityEngine;
using UnityEngine.UI;

public class BetArea : MonoBehaviour
{
    [SerializeField]
    private Sprite Normal;
    [SerializeField]
    private Sprite Select;

    private Image _image;
    private Button _button;
    private Text _txt;

    private int _areaID;

    private void Awake()
    {
        _image = this.GetComponent<Image>();
        _txt = this.GetComponentInChildren<Text>();
        _button = this.GetComponent<Button>();
        _button.onClick.AddListener(OnClickBet);
    }

    public void InitWithID(int id)
    {
      

        _areaID = id;
        _txt.text = Singleton<BettingManager>.Instance.GetBetName(id);
        // Ids above 50 are the combined options, whose labels (two-line in English for some) get a
        // font size chosen by language.
        if(id > 50)
        {
            _txt.fontSize = Singleton<ConfigSaveFile>.Instance.IsChinese? 46 : 30;
        }
    }

    public void SetStatus(bool isAble)
    {
        _button.interactable = isAble;
        _image.sprite = isAble ? Normal : Select;
    }

    private void OnClickBet()
    {
        // Outside the betting window a click does nothing at all, not even the click sound.
        if (Singleton<BettingManager>.Instance.isBetable)
        {
            Singleton<AudioManager>.Instance.PlayClickAudio();

            if (Singleton<PlayerData>.Instance.CurrentData.currentSC >= Singleton<BettingManager>.Instance.CurBetLimit)
            {
                Singleton<DialogBet>.Instance.ShowConfirm(_areaID);
            }
            else
            {
                var pattern = Singleton<ConfigSaveFile>.Instance.IsChinese ? "科技点不足" : "Not enough technology points";
                Singleton<DialogManager>.Instance.ShowFlash(pattern);
            }
        }
            
    }

    public void SetBetSucc()
    {
        _button.interactable = false;
        _image.sprite = Select;
    }

}
