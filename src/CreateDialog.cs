/*
 * Collects a company name, a player name and a gender for a new save, passes them to the player
 * file manager, and then removes itself. InitUI runs once from Start to set the localized labels
 * and wire the buttons. Update checks every frame whether confirm may be pressed, using the two
 * input fields and the gender chosen through OnSelectGender. OnClickConfirm reads that same state
 * to create the file.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateDialog : MonoBehaviour
{
	enum Gender
	{
        None,
        Male,
        Female
	}

    [SerializeField]
    Text txtTitle;
    [SerializeField]
    InputField InputComName;
    [SerializeField]
    InputField InputName;
    [SerializeField]
    Text DescComName;
    [SerializeField]
    Text DescPlayerName;
    [SerializeField]
    Button btnMale;
    [SerializeField]
    Button btnFemale;
    [SerializeField]
    GameObject SelectMale;
    [SerializeField]
    GameObject SelectFemale;
    [SerializeField]
    Text txtMale;
    [SerializeField]
    Text txtFemale;
    [SerializeField]
    Button btnConfirm;
    [SerializeField]
    SpecialText txtConfirm;

	/// <summary>
	/// Selection marker currently shown. It stays null until the first gender button is pressed, so
	/// the first selection has nothing to hide.
	/// </summary>
	GameObject CurrentSelectObj;
    
    /// <summary>
    /// Starts at Gender.None, which keeps the confirm button gray until a gender button is pressed.
    /// </summary>
    Gender CurrentSelectGender;

	void Start()
	{
        InitUI();
    }

    void Update()
    {
        // Recomputed every frame, so clearing a field after choosing a gender grays the button
        // again. A field holding only spaces still counts as filled.
        btnConfirm.GetComponent<GrayButton>().interactable = CurrentSelectGender != Gender.None && !string.IsNullOrEmpty(InputComName.text) && !string.IsNullOrEmpty(InputName.text);
    }

   void InitUI()
    {
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = isChinese ? "公司详情" : "Company details";
        DescComName.text = isChinese ? "公司名称" : "Company\nName:";
        DescPlayerName.text = isChinese ? "玩家昵称" : "Player\nName:";
        txtMale.text = isChinese ? "男" : "male";
        txtFemale.text = isChinese ? "女" : "female";
        txtConfirm.text = isChinese ? "确定" : "Determine";

        btnMale.onClick.AddListener(delegate
        {
            OnSelectGender(Gender.Male);
        });
        btnFemale.onClick.AddListener(delegate
        {
            OnSelectGender(Gender.Female);
        });
        btnConfirm.onClick.AddListener(OnClickConfirm);
    }

    void OnSelectGender(Gender gender)
	{
        Singleton<AudioManager>.Instance.PlayClickAudio();
        CurrentSelectGender = gender;
        // Hides the previous marker so only one of the two stays active. Pressing the same button
        // twice hides and then reshows the same object.
        if (CurrentSelectObj)
        {
            CurrentSelectObj.SetActive(false);
        }
        switch(gender)
		{
            case Gender.Male:
                CurrentSelectObj = SelectMale;
                break;
            case Gender.Female:
                CurrentSelectObj = SelectFemale;
                break;
		}
        CurrentSelectObj.SetActive(true);
	}

    void OnClickConfirm()
	{
        Singleton<AudioManager>.Instance.PlayClickAudio();

        var playerName = InputName.text;
        var comName = InputComName.text;

        // The gender goes in as a bool, so any value other than Male, None included, is sent as
        // false.
        Singleton<PlayerFileManager>.Instance.CreateFileWithName(playerName, comName, CurrentSelectGender == Gender.Male);

        // Destroys the whole dialog object, so the listeners added in InitUI go with it.
        Destroy(gameObject); 
	}
}
