/*
 * Plays idle Spine animations on a character at random moments. Awake schedules the first pick
 * after 0–5 seconds. Each pick resets CountDown to 8–12 seconds, and Update runs it down to
 * trigger the next pick. While development, training or research is under way, the player draws
 * from RandomListDoing and other characters play dazi; otherwise only the player changes
 * animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class Character : MonoBehaviour
{
    public enum State
    {
        dazi,
        motou,
        lanyao,
        xiezi,
    };
    [SerializeField]
    private bool isPlayer = false;

    private float CountDown = 0;

    private SkeletonGraphic skeleton;

    private readonly List<int> RandomListNormal;
    private readonly List<int> RandomListPlayer;
    private readonly List<int> RandomListDoing;

    public Character()
    {
        RandomListNormal = new List<int>(){ 0,0,0,0,0, 1 };
        RandomListPlayer = new List<int>(){ 0,0,0,0, 1, 2 };
        RandomListDoing = new List<int>(){ 0,0,0,0, 1, 3 };
    }

    void Awake()
    {
        skeleton = GetComponent<SkeletonGraphic>();

        Invoke("RandomPlayAni", Random.Range(0, 5f));
    }

    void Update()
    {
        if (CountDown > 0)
        {
            CountDown -= Time.deltaTime;
            if (CountDown <= 0)
            {
                RandomPlayAni();
            }
        }
    }
    void RandomPlayAni()
    {
        CountDown = Random.Range(8f, 12f);

        if (GameDevelopManager.Instance.isDeveloping || TrainningManager.Instance.isTrainning || ResearchManager.Instance.isResearching)
        {
            if (isPlayer)
            {
                // Four of the six entries are 0, so dazi comes up 4 in 6, and motou and xiezi 1 in
                // 6 each.
                var index = RandomListDoing[Random.Range(0, RandomListDoing.Count)];
                PlayAnime((State)index);
            }
            else
            {
                PlayAnime(State.dazi);
            }
        }
        else
        {
            if (isPlayer)
            {
                var index = Random.Range(0, RandomListNormal.Count);
                // isPlayer is true in this branch, so the pick reads RandomListNormal: dazi 5 in
                // 6, motou 1 in 6.
                var aniState = isPlayer ? RandomListNormal[index] : RandomListPlayer[index];
                PlayAnime((State)aniState);
            }
        }
    }

    private void PlayAnime(State state)
    {
        // Enum member names are passed as Spine animation names, so they must match the skeleton;
        // only dazi loops.
        skeleton.AnimationState.SetAnimation(0, state.ToString(), state == State.dazi);
    }
}
