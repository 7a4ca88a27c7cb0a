/*
 * One training-type group. It creates a SubLessonProty for each lesson of its type from
 * TrainningManager, spaced in a row, and UpdateTrainningLevel leaves only the lesson matching the
 * employee's level clickable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainLessonProty : MonoBehaviour
{
    [SerializeField]
    Text txtName;
    [SerializeField]
    SubLessonProty SelectProty;

    TrainType CurrentType;
    List<SubLessonProty> subLessonList = new List<SubLessonProty>();

    public void InitWithType(TrainType type)
    {
        CurrentType = type;
        txtName.text = Singleton<TrainningManager>.Instance.GetTypeName(type);
        InitSubLesson();
    }

    void InitSubLesson()
    {
        float offset = 281f;
        List<TrainLesson> lessons = Singleton<TrainningManager>.Instance.GetListWithType(CurrentType);
        for (int i = 0; i < lessons.Count; i++)
        {
            TrainLesson lesson = lessons[i];
            SubLessonProty sub = Instantiate(SelectProty, transform);
            sub.gameObject.SetActive(true);
            sub.InitWithInfo(lesson);
            // Copies are spaced 281 units apart from the template's position, scaled by
            // Tools.GetScreenScaleTo1080; the third lesson (i = 2) sits 562 scaled units to the
            // right.
            sub.transform.position = SelectProty.transform.position + new Vector3(offset * i * Tools.GetScreenScaleTo1080(), 0f);
            subLessonList.Add(sub);
        }
    }

    /// <summary>
    /// level is a 0-based list index: level 0 enables the first lesson. A level at or above the
    /// count, such as 3 with three lessons, leaves every lesson shaded and disabled.
    /// </summary>
    public void UpdateTrainningLevel(int level)
    {
        for (int i = 0; i < subLessonList.Count; i++)
        {
            SubLessonProty sub = subLessonList[i];
            bool isCurrent = i == level;
            sub.UnSelect(false);
            sub.SetShadow(!isCurrent);
            sub.GetComponent<Button>().interactable = isCurrent;
        }
    }
}
