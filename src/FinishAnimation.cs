/*
 * Starts the GameComplete tutorial step when OnAnimateOver is called, at most once per component
 * instance and only while tutorial steps remain.
 */
using UnityEngine;

public class FinishAnimation : MonoBehaviour
{
    private bool isShowed = false;

    public void OnAnimateOver()
    {
        if (Singleton<TutorialManager>.Instance.isTutorialLeft && !isShowed)
        {
            Singleton<TutorialManager>.Instance.StartTutorial(TutorialManager.ConditionType.GameComplete);
            isShowed = true;
        }
    }
}
