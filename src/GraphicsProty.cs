/*
 * One bar of a sales chart. Its height is the sale amount as a fraction of the chart's base value,
 * scaled from the height its RectTransform had when it started.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicsProty : MonoBehaviour
{
    Image image;
    RectTransform mRect;
    bool isStart;
    float finalHeight;
    float fullHeight;

    /// <summary>
    /// 销售金额
    /// </summary>
    public int mAmount{get;private set;}

    public void StartWithAmount(Color color, int amount, int baseAmount)
    {
        Animator animator = GetComponent<Animator>();
        animator.SetTrigger("Start");
        animator.speed = 0.5f;
        image = GetComponent<Image>();
        mRect = GetComponent<RectTransform>();
        image.color = color;
        mAmount = amount;

        // Example: amount 500 with base 1000 and a 200-unit starting height gives a 100-unit bar.
        // fullHeight is captured only here, so rescaling always starts from the starting height.
        float ratio = amount * 1f / baseAmount;
        fullHeight = mRect.rect.height;
        finalHeight = ratio * fullHeight;

        mRect.sizeDelta = new Vector2(mRect.rect.width, finalHeight);
    }

    public void UpdateWithNewAmount(int baseAmount)
    {
        float ratio = mAmount * 1F / baseAmount;
        mRect = GetComponent<RectTransform>();
        finalHeight = ratio * fullHeight;
        mRect.sizeDelta = new Vector2(mRect.rect.width, finalHeight);
    }
}
