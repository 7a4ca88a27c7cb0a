/*
 * Writes an int into its object's Text, fetched on the first Change and cached.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 数值显示，写在同一物体的 Text 上
/// </summary>
public class TextAmount : MonoBehaviour
{
    private Text txtAmount;

    public void Change(int amount)
    {
        if (txtAmount == null)
        {
            txtAmount = GetComponent<Text>();
        }
        txtAmount.text = amount.ToString();
    }
}
