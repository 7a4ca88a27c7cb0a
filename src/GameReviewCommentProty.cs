/*
 * Shows one media review row: icon, reviewer name, and a score that flickers through random values
 * before settling. The review text stays hidden until that animation ends. GameReviews polls
 * isAniFinish to pace the rows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameReviewCommentProty : MonoBehaviour
{
    [SerializeField]
    private Image ImgIcon;
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Text txtScore;
    public bool isAniFinish { get; private set; }
    private int AniTimes = 15;
    private float AniSpaceTime = 0.07f;

    public void StartWithInfo(Sprite head,string name,string content,int score)
    {
        ImgIcon.sprite = head;
        txtName.text = name;
        txtContent.text = content;

        txtContent.gameObject.SetActive(false);
        string pattern = Singleton<ConfigSaveFile>.Instance.IsChinese ? "{0}分" : "Score:{0}";

        StartCoroutine(ShowResult(pattern,score));
    }

    private IEnumerator ShowResult(string pattern,int numbers)
    {
        isAniFinish = false;
        int count = 0;
        int min = 0;
        int max = 10;

        // count runs from 0 to AniTimes inclusive, giving 16 random values at 0.07 s each, about
        // 1.1 s. The int overload of Random.Range excludes max, so the shown values are 1 to 10.
        while (count <= AniTimes)
        {
            txtScore.text = string.Format(pattern, Random.Range(min, max) + 1);
            count++;
            yield return new WaitForSeconds(AniSpaceTime);
        }

        txtScore.text = string.Format(pattern, numbers);

        yield return new WaitForSeconds(0.2f);
        txtContent.gameObject.SetActive(true);
        isAniFinish = true;
    }
}
