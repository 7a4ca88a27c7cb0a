/*
 * Unlock popup for one achievement. InitWithInfo picks the plain or icon layout by iconIndex,
 * fills the language-specific title and name texts and registers click-to-close. After ExistTime
 * seconds or a click, the panel waits until the bottom bar's achievement button is active, then
 * grows and flies the name text to that button and the icon toward PanelBackgroud's ImgModel. It
 * then destroys itself, notifies PanelBackgroud and flashes the rewardSC amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelArchieve : MonoBehaviour
{

    [SerializeField]
    private GameObject PanelNormal;
    [SerializeField]
    private GameObject PanelWithIcon;
    [SerializeField]
    private Image ImgIcon;
    [SerializeField]
    private Sprite[] IconSprites;

    /// <summary>
    /// BackTime is the grow phase and MoveTime the flight, so the popup is destroyed 1.2 s after
    /// its movement starts.
    /// </summary>
    private readonly float BackTime = 0.2f;
    private readonly float MoveTime = 1f;
    private readonly float ExistTime = 3f;

    private bool isClose = false;
    private GameObject MoveObj;
    private GameObject MoveIcon;

    private Archievement _info;
    private float TimeCount;

    public void InitWithInfo(Archievement info)
    {
        _info = info;
        this.GetComponent<Button>().onClick.AddListener(OnClickClose);

        var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        var title = isChinese ? "恭喜获得" : "Congratulations";

        var isNormal = info.iconIndex == -1;
        PanelNormal.SetActive(isNormal);
        PanelWithIcon.SetActive(!isNormal);

        // Child objects are looked up by name with an "EN" suffix for English and none for
        // Chinese, e.g. "txtNameEN" or "txtName".
        var LANGUAGE = isChinese ? string.Empty : "EN";

        if (isNormal)
        {

            var Name = PanelNormal.transform.Find("txtName" + LANGUAGE);
            Name.gameObject.SetActive(true);
            Name.GetComponent<Text>().text = title;

            var desc = PanelNormal.transform.Find("txtDesc" + LANGUAGE);
            desc.gameObject.SetActive(true);
            desc.GetComponent<Text>().text = info.Name;

            MoveObj = desc.gameObject;

        }
        else
        {

            var Name = PanelWithIcon.transform.Find("txtName" + LANGUAGE);
            Name.gameObject.SetActive(true);
            Name.GetComponent<Text>().text = title;

            var desc = PanelWithIcon.transform.Find("txtDesc" + LANGUAGE);
            desc.gameObject.SetActive(true);
            desc.GetComponent<Text>().text = info.Name;

            // iconIndex indexes IconSprites directly, and the image is sized to the sprite's own
            // rect.
            var icon = IconSprites[info.iconIndex];
            ImgIcon.sprite = icon;
            ImgIcon.GetComponent<RectTransform>().sizeDelta = icon.rect.size;

            MoveObj = desc.gameObject;
            MoveIcon = ImgIcon.gameObject;

            // In the icon layout the background model is cleared before the icon flies toward its
            // position.
            Singleton<PanelBackgroud>.Instance.ClearImgModel();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // TimeCount stops growing at ExistTime; from then on Update calls OnClickClose every
        // frame, and the isClose guard lets only the first call start the animation.
        if (TimeCount < ExistTime)
        {
            TimeCount += Time.deltaTime;
        }

        if (TimeCount >= ExistTime)
        {
            OnClickClose();
        }
    }

    private void OnClickClose()
    {

        // Guards against a click and the timeout both starting the movement.
        if (isClose)
        {
            return;
        }
        isClose = true;

        StartCoroutine(ShowMovement());
    }

    private IEnumerator ShowMovement()
    {
        // Waits frame by frame until the achievement button is active, since its position is the
        // text's destination.
        while (!Singleton<PanelBottom>.Instance.BtnArchieve.gameObject.activeSelf)
        {
            yield return null;
        }

        if (MoveObj)
        {
            StartCoroutine(MoveText());
        }
        if (MoveIcon)
        {
            StartCoroutine(MoveImage());
        }

        // Waits for the tweens' combined duration before destroying the panel.
        yield return new WaitForSeconds(MoveTime + BackTime);
        Destroy(this.gameObject);
        Singleton<PanelBackgroud>.Instance.OnArchievementUnlock();
        var pattern = Singleton<ConfigSaveFile>.Instance.IsChinese? "科技点+{0}" : "Technology points +{0}";
        Singleton<DialogManager>.Instance.ShowFlash(string.Format(pattern, _info.rewardSC));
    }

    private IEnumerator MoveText()
    {
        iTween.ScaleTo(MoveObj, new Vector3(1.5f, 1.5f, 1), BackTime);
        yield return new WaitForSeconds(BackTime);

        // Centering the pivot makes the text's center land on the button's position.
        MoveObj.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);

        var desPos = Singleton<PanelBottom>.Instance.BtnArchieve.transform.position;
        iTween.MoveTo(MoveObj, new Hashtable() {
            { "time", MoveTime },
            { "delay", 0 },
            { "easeType", iTween.EaseType.easeOutQuint },
            { "x", desPos.x},
            { "y", desPos.y},
            { "z", desPos.z}
        });

        iTween.ScaleTo(MoveObj, new Vector3(0.3f, 0.3f, 1), MoveTime);

    }

    private IEnumerator MoveImage()
    {
        iTween.ScaleTo(MoveIcon, new Vector3(1.5f, 1.5f, 1), BackTime);
        yield return new WaitForSeconds(BackTime);

        var trans = MoveIcon.GetComponent<RectTransform>();
        // The icon's target sits a quarter of its height above the model's position.
        var desPos = Singleton<PanelBackgroud>.Instance.ImgModel.position + new Vector3(0, trans.rect.height/4);
        iTween.MoveTo(MoveIcon, new Hashtable() {
            { "time", MoveTime },
            { "delay", 0 },
            { "easeType", iTween.EaseType.easeOutQuint },
            { "x", desPos.x},
            { "y", desPos.y},
            { "z", desPos.z}
        });

        // The icon shrinks to 0.58 during the flight, while the text shrinks to 0.3.
        iTween.ScaleTo(MoveIcon, new Vector3(.58f, .58f, 1), MoveTime);
    }

}
