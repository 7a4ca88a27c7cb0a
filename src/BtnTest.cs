/*
 * Debug button that, when clicked, splits the Inspector's Amount into
 * ConstantData.GAME_REVIEW_COUNT per-review scores and logs them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BtnTest : MonoBehaviour
{
    [SerializeField]
    private int Amount;
    [SerializeField]
    private Text textAmount;
    [SerializeField]
    private GameSKillType TYPE;

    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(OnClickButton);
    }

    void OnClickButton()
    {
        showComment(Amount);
    }

    void showComment(int score)
    {
        List<int> numList = new List<int>();
        // 48 and 49 are split evenly, and the remainder is added one point each to the first
        // entries, so the parts sum to the score.
        if (score == 48 || score == 49)
        {
            int single = score / ConstantData.GAME_REVIEW_COUNT;
            for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
            {
                numList.Add(single);
            }
            int count = score - single * ConstantData.GAME_REVIEW_COUNT;
            for (int i = 0; i < count; i++)
            {
                numList[i] = numList[i] + 1;
            }
        }
        else
        {
            // Other scores give score/5 to each leading entry and split what three fifths leave
            // between the last two: 23 gives 4s, then 5 (11/2) and 6.
            for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
            {
                int single = score / 5;
                if (i + 2 == ConstantData.GAME_REVIEW_COUNT)
                {
                    single = (score - (score / 5 * 3))/2;
                }else if (i + 1 == ConstantData.GAME_REVIEW_COUNT)
                {
                    single = score - (score / 5 * 3) - (score - (score / 5 * 3)) / 2;
                }
                numList.Add(single);
            }
        }
        string result = string.Empty;
        foreach (var item in numList)
        {
            result += (item + "  ");
        }
        Debug.Log("Result is:" + result);
    }
}
