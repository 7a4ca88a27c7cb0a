/*
 * Plays the review dialog for a finished game. It fetches the reviewed GameHistory from
 * GameReviewsManager and reveals each media comment in turn while the total score and star fill
 * grow. It then reveals the summary objects and awards the tech points. The confirm button stays
 * disabled until that sequence ends. Sales start through StartSale, which runs on confirm and is
 * also subscribed to the dialog's close event; it uses the history that ShowComment stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameReviews : MonoBehaviour
{
	#region 组件绑定
    [SerializeField]
    private Text txtTitle;
    [SerializeField]
    private Text txtScore;
    [SerializeField]
    private Text descScore;
    [SerializeField]
    private Image imgRankStar;
    [SerializeField]
    private Text descSCPoint;
    [SerializeField]
    private Text txtSCPoint;

    [SerializeField]
    private Text descBugCount;
    [SerializeField]
    private Text txtBugCount;

    [SerializeField]
    private Text descErrorCount;
    [SerializeField]
    private Text txtErrorCount;

    [SerializeField]
    private Text txtComment;

    [SerializeField]
    private GameReviewCommentProty CommentProty;
    [SerializeField]
    private Transform CommentParent;

    [SerializeField]
    private Button btnConfirm;
    [SerializeField]
    private SpecialText txtConfirm;

    [SerializeField]
    private GameObject[] ShowObjList;

    [SerializeField]
    private Sprite[] Icons;
    [SerializeField]
    private string[] Names;

    [SerializeField]
    private GameObject SCPoint;
    [SerializeField]
    private GameObject SCDoublePoint;
    [SerializeField]
    private Text txtUsing;
	#endregion
	
    private GameDevelop mDevelop;
    /// <summary>
    /// Set at the start of ShowComment; StartSale passes it to GameReleaseManager.
    /// </summary>
    private GameHistory mHistory;

    [SerializeField]
    private float WaitTime = 1;
    /// <summary>
    /// Score that fills the star image completely; for example, 35 points give fillAmount 0.7.
    /// </summary>
    private readonly float MAX_SCORE = 50.0f;

    public void InitWithGameRelease(GameDevelop develop)
    {
        mDevelop = develop;
        bool isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
        txtTitle.text = develop.name +" "+ (isChinese ? "游戏评论" : "Game Review");
        txtConfirm.text = isChinese ? "确定" : "Determine";
        descScore.text = isChinese ? "游戏总评分:" : "Total Reviews Scores:";
        descSCPoint.text = isChinese ? "获得科技:" : "Tech points:";
        descBugCount.text = isChinese ? "游戏Bug:" : "Bugs:";
        descErrorCount.text = isChinese ? "设计缺陷:" : "Defects:";
        txtComment.text = isChinese ? "媒体评测" : "Media Review";
        descScore.fontSize = isChinese ? 42 : 32;
        if (!isChinese)
            txtScore.transform.GetChild(0).gameObject.SetActive(false);
        btnConfirm.onClick.AddListener(OnClickConfirm);
        btnConfirm.GetComponent<GrayButton>().interactable = false;
        GetComponent<DialogBase>().onDialogClose.AddListener(StartSale);
        bool isDoubleCard = PlayerData.Instance.CurrentData.doubleCardLeftTime > 0;
        SCPoint.SetActive(!isDoubleCard);
        SCDoublePoint.SetActive(isDoubleCard);
        if (isDoubleCard)
        {
            txtUsing.text = isChinese ? "使用中" : "In use";
        }
        
        StartCoroutine(ShowComment(develop));
    }
    private IEnumerator ShowComment(GameDevelop develop)
    {
        foreach (var item in ShowObjList)
        {
            item.SetActive(false);
        }
        // The returned history carries the comments, bug and defect counts and tech points used
        // for the rest of the sequence.
        GameHistory info = GameReviewsManager.Instance.GetVeryGameComment(develop);
        mHistory = info;
        int index = 0;
        int totalScore = 0;

        txtBugCount.text = info.BugCount.ToString();
        txtErrorCount.text = info.ErrorCount.ToString();
        UpdateScore(totalScore);

        foreach (var item in info.Comments)
        {
            GameReviewCommentProty go = Instantiate(CommentProty, CommentParent);
            go.gameObject.SetActive(true);
            // Icons and Names are indexed by comment position, so each needs at least as many
            // entries as the history has comments.
            go.StartWithInfo(Icons[index], Names[index], item.CommentStr, item.rank);
            totalScore += item.rank;

            // Rows are stacked 124 units apart below the template, scaled by
            // Tools.GetScreenScaleTo1080.
            go.transform.position = CommentProty.transform.position + new Vector3(0, -124 * index * Tools.GetScreenScaleTo1080(), 0);
            index++;
            Singleton<AudioManager>.Instance.PlayCommentAudio();
            // Waits until this row's score animation finishes before adding it to the shown total
            // and moving on.
            while (!go.isAniFinish)
            {
                yield return new WaitForEndOfFrame();
            }
            UpdateScore(totalScore);

            yield return new WaitForSeconds(WaitTime);
        }

        // Summary objects appear one at a time, each after another WaitTime delay.
        foreach (var item in ShowObjList)
        {
            yield return new WaitForSeconds(WaitTime);
            item.SetActive(true);
        }

        txtSCPoint.text = NumberToString(info.SCPoint);
        // Tech points are credited once the whole sequence has run, and only then is confirm
        // enabled.
        PlayerData.Instance.AddSCPoint(info.SCPoint);
        btnConfirm.GetComponent<GrayButton>().interactable = true;
        //检查新手教程
        if (Singleton<TutorialManager>.Instance.isTutorialLeft)
        {
            Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.AfterReview);
        }
    }

    private string NumberToString(int number)
    {
        return number.ToString();
    }

    private void UpdateScore(int score)
    {
        txtScore.text = score.ToString();

        imgRankStar.fillAmount = score / MAX_SCORE;
    }

    private void StartSale(bool b)
    {
        Singleton<GameReleaseManager>.Instance.StartSalling(mHistory);

        //检查新手教程
        if (Singleton<TutorialManager>.Instance.isTutorialLeft)
        {
            Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.AfterRelease);
        }
    }

    private void OnClickConfirm()
    {
        Singleton<AudioManager>.Instance.PlayClickAudio();
        StartSale(true);
        Destroy(gameObject);
    }
}
