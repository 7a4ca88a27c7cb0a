/*
 * Button for one lesson inside a training-type group. It shows the lesson's name and description
 * with the colored ability gain, and on click marks itself and reports to DialogTranning.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubLessonProty : MonoBehaviour
{
    [SerializeField]
    Text txtName;
    [SerializeField]
    Text txtDesc;
    [SerializeField]
    GameObject ImgShadow;
    [SerializeField]
    GameObject ImgSelect;
    [SerializeField]
    string[] ColorsPattern;

    Button button;

    public TrainLesson mInfo { get; private set; }

    public void InitWithInfo(TrainLesson info)
    {
        mInfo = info;
        txtName.text = info.Name;
        // ColorDesc carries a {0} placeholder that receives ColorsPattern at the lesson type's
        // index, so ColorsPattern needs an entry for each type used.
        txtDesc.text = info.Desc + string.Format(info.ColorDesc, ColorsPattern[(int)info.mType]);
        txtDesc.fontSize = Singleton<ConfigSaveFile>.Instance.IsChinese ? 24 : 16;
        button = GetComponent<Button>();
        button.onClick.AddListener(Select);
    }

    void Select()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        ImgSelect.SetActive(true);
        // Disabling the button stops repeat clicks until UnSelect re-enables it.
        button.interactable = false;
        ImgShadow.SetActive(false);
        Singleton<DialogTranning>.Instance.SelectLesson(this);
    }

    public void UnSelect(bool withOutActive = false)
    {
        ImgSelect.SetActive(false);
        button.interactable = true;
    }

    public void SetShadow(bool isShadow)
    {
        ImgShadow.SetActive(isShadow);
    }
}
