/*
 * Rates a finished game project: it turns the theme's fit with the genre into a base score, blends
 * in staff ability and the project's AddFactor, and then overrides or scales that total for debug
 * mode, cheating or a repeated sequel. GetVeryGameComment splits the total into per-critic scores
 * of 0–10. It maps each score to a comment rank and picks comment IDs from tables built once by
 * the lazy singleton's constructor. It also derives error, bug, SC point and fan figures, and
 * packs everything into a GameHistory. The Comment struct later resolves its text through the same
 * singleton, so the manager must exist before a stored comment is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameReviewsManager
{
	/// <summary>
	/// Created on first access to Instance. Comment.CommentStr reads this field directly, so it
	/// stays null until Instance has been used once.
	/// </summary>
	private static GameReviewsManager instance;

    /// <summary>
    /// Key 是等级，1是最好
    /// </summary>
    Dictionary<int, List<GameComment>> commentDict = new Dictionary<int, List<GameComment>>();
    /// <summary>
    /// Maps a comment's id to the comment itself. Because ReadConfig fills it with Add, two
    /// comments with the same id would throw while the singleton is being built.
    /// </summary>
    Dictionary<int, GameComment> commentKeyDict = new Dictionary<int,GameComment>();

    /// <summary>
    /// Rank group 7 holds the sequel comments that are used when CheckIsDabu reports a repeat.
    /// </summary>
    readonly int RankDabuID = 7;

	private GameReviewsManager()
	{
		// The comment tables must be filled before any lookup, so they are built here, once per
		// process.
		ReadConfig ();
	}

	#region Singleton
	public static GameReviewsManager Instance
	{
		get
		{
			if (instance == null) 
			{
				instance = new GameReviewsManager();
			}
			return instance;
		}
	}
	#endregion

	void ReadConfig()
	{
        // Ranks 1–6 run from best to worst, rank 7 holds the sequel comments and rank 8 the single
        // cheating comment. Each rank needs at least GAME_REVIEW_COUNT entries for the random
        // pickers below to draw distinct comments.
        List<GameComment> comments = new List<GameComment>()
        {  
            //超赞
            new GameComment(){ id = 1, rankID = 1, comment = "玩得停不下来", commentEN="Can't stop playing." },
            new GameComment(){ id = 2, rankID = 1, comment = "真是一款臻品", commentEN="This is an amazing product." },
            new GameComment(){ id = 3, rankID = 1, comment = "艺术品", commentEN="Artwork!"},
            new GameComment(){ id = 4, rankID = 1, comment = "游戏剧情设定完美", commentEN="The game story is perfect." },
            new GameComment(){ id = 5, rankID = 1, comment = "完美的技术解决能力", commentEN="Perfect technical solution ablity." },
            new GameComment(){ id = 6, rankID = 1, comment = "伟大的游戏", commentEN="Great game." },

            //很赞
            new GameComment(){ id = 7, rankID = 2, comment = "游戏挺好玩", commentEN="The game is very interesting." },
            new GameComment(){ id = 8, rankID = 2, comment = "非常有创意", commentEN="Very creative." },
            new GameComment(){ id = 9, rankID = 2, comment = "我被粉丝了", commentEN="I am a fan." },
            new GameComment(){ id = 10, rankID = 2, comment = "是个好游戏", commentEN="Is a good game." },
            new GameComment(){ id = 11, rankID = 2, comment = "期待续作", commentEN="Looking forward to the sequel." },
            new GameComment(){ id = 12, rankID = 2, comment = "给游戏制作者点赞", commentEN="Give the thumbs up to creator." },

            //还不错
            new GameComment(){ id = 13, rankID = 3, comment = "不错的游戏", commentEN="Nice game." },
            new GameComment(){ id = 14, rankID = 3, comment = "可以一试", commentEN="Could try." },
            new GameComment(){ id = 15, rankID = 3, comment = "比游戏名称要好玩", commentEN="Much fun than the game name." },
            new GameComment(){ id = 16, rankID = 3, comment = "打磨不错", commentEN="Polished well." },
            new GameComment(){ id = 17, rankID = 3, comment = "挺有乐趣的", commentEN="Very funny." },
            new GameComment(){ id = 18, rankID = 3, comment = "加入了一些新元素", commentEN="Added some new elements." },
            new GameComment(){ id = 19, rankID = 3, comment = "技术算不错的", commentEN="Technology is good." },

            //一般
            new GameComment(){ id = 20, rankID = 4, comment = "有一些亮点", commentEN="There are some highlights." },
            new GameComment(){ id = 21, rankID = 4, comment = "游戏可玩性不高", commentEN="The game is not playable." },
            new GameComment(){ id = 22, rankID = 4, comment = "游戏内容很奇怪", commentEN="The game content is very strange." },
            new GameComment(){ id = 23, rankID = 4, comment = "整体一般", commentEN="Nothing special." },
            new GameComment(){ id = 24, rankID = 4, comment = "不算很成功", commentEN="Not very successful." },
            new GameComment(){ id = 25, rankID = 4, comment = "也就这样", commentEN="Not too bad." },
            new GameComment(){ id = 26, rankID = 4, comment = "没有野心的作品", commentEN="Work without ambition." },

            //不太行
            new GameComment(){ id = 27, rankID = 5, comment = "毫无亮点", commentEN="No highlights."  },
            new GameComment(){ id = 28, rankID = 5, comment = "白白浪费时间", commentEN="Wasting time."  },
            new GameComment(){ id = 29, rankID = 5, comment = "能不能有点创意", commentEN="Can you be a little sincere?"  },
            new GameComment(){ id = 30, rankID = 5, comment = "这是要掉粉啊", commentEN="You will lose your fans!"  },
            new GameComment(){ id = 31, rankID = 5, comment = "浪费题材", commentEN="Waste theme."  },
            new GameComment(){ id = 32, rankID = 5, comment = "不知所云", commentEN="I don't know what to say."  },
            new GameComment(){ id = 33, rankID = 5, comment = "吃相太难看了", commentEN="Too ugly !"  },

            //垃圾
            new GameComment(){ id = 34, rankID = 6, comment = "我已经打瞌睡了", commentEN="I have been dozing off."  },
            new GameComment(){ id = 35, rankID = 6, comment = "赶紧拿去退货了", commentEN="I want to return."  },
            new GameComment(){ id = 36, rankID = 6, comment = "这游戏让我绝望了", commentEN="I’m very disappointed."  },
            new GameComment(){ id = 37, rankID = 6, comment = "简直时无聊透顶", commentEN="It’s boring."  },
            new GameComment(){ id = 38, rankID = 6, comment = "一堆糟糕的东西", commentEN="a bunch of bad things."  },
            new GameComment(){ id = 39, rankID = 6, comment = "作死的节奏", commentEN="Very bad."  },
            new GameComment(){ id = 40, rankID = 6, comment = "乱七八糟的拼凑", commentEN="Look at the mess you’ve made!"  },
            new GameComment(){ id = 41, rankID = 6, comment = "游戏行业的笑料", commentEN="Joke of game industry."  },
            new GameComment(){ id = 42, rankID = 6, comment = "失败的搭配", commentEN="Failed match."  },
            new GameComment(){ id = 43, rankID = 6, comment = "可笑的玩法", commentEN="Ridiculous gameplay." },
            new GameComment(){ id = 44, rankID = 6, comment = "你确定可以这样？", commentEN="Seriously?" },
            new GameComment(){ id = 45, rankID = 6, comment = "简直前无古人", commentEN="Have never seen such a bad game." },


            //续作
            new GameComment(){ id = 46, rankID = 7, comment = "毫无责任心的续作", commentEN="The sequel without responsibility."  },
            new GameComment(){ id = 47, rankID = 7, comment = "相比上款没有一点新意", commentEN="Nothing new compared to the previous paragraph."  },
            new GameComment(){ id = 48, rankID = 7, comment = "只光顾着赚钱", commentEN="Only think about money."  },
            new GameComment(){ id = 49, rankID = 7, comment = "是来找骂的吧", commentEN="I think you are fooling me."  },
            new GameComment(){ id = 50, rankID = 7, comment = "我不想说什么了", commentEN="I don't want to say anything."  },

            //作弊评论
            new GameComment(){ id = ConstantData.HACK_DEFAULT_COMMENT, rankID = 8, comment = "你作弊了", commentEN="You cheated."  },

        };


        // Groups the comments by rank for the string picker and indexes them by id for ID lookups,
        // so both tables share the same GameComment objects.
        foreach(GameComment comment in comments)
        {
            if(commentDict.ContainsKey(comment.rankID))
            {
                commentDict[comment.rankID].Add(comment); 
            }
            else
            {
                commentDict.Add(comment.rankID, new List<GameComment>(){comment});
            }

            commentKeyDict.Add(comment.id, comment);
        }
	}

	public GameHistory GetVeryGameComment(GameDevelop develop)
    {
		//第一阶段：生成评价，五个等级，每个等级给一个反馈
		List<Comment> comments = new List<Comment> ();
		// The genre's theme table gives how well the chosen theme fits, and GetPointWithRankID
		// turns that rank into a random base score within its band.
		int rankID = GameGenreManager.Instance.genreDict [develop.genreID].rankTheme.GetThemeRank (develop.themeID);
		int point = GetPointWithRankID (rankID);

        //这两个数幅度都比较小，比较时损失不会过于严重
		int devAbility = 0;
		int devScoreAbility = 0;
		int artScoreAbility = 0;

		// Sums the abilities of every staff member, not only those on this project. Design ability
		// feeds the error count and art ability feeds the bug count further down.
		foreach (Stuff stuff in Singleton<PlayerData>.Instance.CurrentData.stuffList)
		{
			devAbility += stuff.Ability;

			//建模经验
			devScoreAbility += stuff.designAbility;

			//动画经验
			artScoreAbility += stuff.artAbility;
		}
			
		float addFactor = develop.AddFactor;
		// Weights are 60% theme score, 20% average-like ability and 20% scaled AddFactor, and the
		// result is truncated. Example: point 40, devAbility 240 and AddFactor 10 give 24 + 1 +
		// 2.702 = 27.702, which becomes 27.
		int totalPoint = (int)((float)point * 0.6f + (float)devAbility / 24f / 2.0f * 0.2f + addFactor * 1.351f * 0.2f);
        // Raises the total to at least MIN_REVIEW_POINT. It happens before the cheat and sequel
        // handling, so those later steps can still push the total below this floor.
        totalPoint = totalPoint > ConstantData.MIN_REVIEW_POINT ? totalPoint : ConstantData.MIN_REVIEW_POINT;

        bool bDabu = false;


        /****************第二阶段：作弊的处理   *********************/
        if (ConstantData.IS_DEBUG_MODE)
        {
            totalPoint = ConstantData.GOOD_GAME_RANK;    //必出神作的评分
            // Setting point to 50 also drives the error and bug formulas to their lowest values,
            // because 50/point becomes 1.
            point = 50;      //最高分，不准备处作弊数据

        }
        else if(Singleton<HackCheck>.Instance.isHacked)
        {
            //处理作弊问题， 最简单的实现方式只有一句
            totalPoint = ConstantData.HACK_DEFAULT_POINT;   //作弊，一定会是较差的评价
            //point不用修改， 前端也不需要显示给玩家
        }
        else
        {
            float factor = 1.0f;
            // A non-zero index marks the title as a repeated sequel. Indexes 1–3 shrink the total
            // to 80%, 70% or 50%; any other non-zero value keeps a factor of 1.0 but still
            // switches to sequel comments. Example: a total of 40 with index 2 becomes 28.
            int dabuIndex = Singleton<HistoryManager>.Instance.CheckIsDabu(develop);
            switch (dabuIndex)
            {
                case 1:
                    factor = 0.8f;
                    break;
                case 2:
                    factor = 0.7f;
                    break;
                case 3:
                    factor = 0.5f;
                    break;
            }

            bDabu = dabuIndex != 0;

            totalPoint = (int)(totalPoint * factor);
        }


        /***************  第三阶段: 出对应评价 *********************/

        //这部分结合评价是5个的要求计算，当然也可以不这么计算，而只计算3个最高的
        List<int> pointsSource = new List<int>();

        //最高是45 ， 最低是15， 意味着至少有一个是差评
        if (totalPoint >= ConstantData.MIN_REVIEW_POINT && totalPoint <= 40)
        {
            //重新分配
            bool bReCalc = true;
            // Builds five scores whose sum is always totalPoint and repeats the attempt until none
            // of them exceeds 10. The first two are random, in the range factor-2 to factor+1
            // because Range's int upper bound is exclusive. The third and fourth each take a third
            // of what those two left. The fifth takes the rest. Example: a total of 30 gives
            // factor 6; draws of 5 and 7 then give 6, 6 and a final 30-24 = 6.
            while (bReCalc)
            {
                bReCalc = false;
                int tmpCount = 0;
                int remainPoint = 0;
                // A break can leave a partial list behind, so each attempt starts from an empty
                // list.
                pointsSource.Clear();

                for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
                {
                    int subValue = 0;
                    int factor = totalPoint / 5;

                    //只考虑最低3条数据
                    if (i < 2)
                    {
                        subValue = UnityEngine.Random.Range(factor - 2, factor + 2);
                        tmpCount += subValue;
                    }
                    else if (i == 2)
                    {
                        // tmpCount is only increased by the first two scores, so index 3 gets the
                        // same value as index 2.
                        subValue = (totalPoint - tmpCount) / 3;
                    }
                    else if (i == 3)
                    {
                        subValue = (totalPoint - tmpCount) / 3;
                    }
                    else if (i == 4)
                    {
                        // At this point remainPoint holds the sum of the first four scores, so the
                        // fifth score makes the total come out exactly.
                        subValue = totalPoint - remainPoint;
                    }

                    remainPoint += subValue;


                    //越界检查
                    //重新计算
                    if (subValue > 10)
                    {
                        bReCalc = true;
                        break;
                    }

                    pointsSource.Add(subValue);
                }

            }
        }
        else if(totalPoint == 48 ||
            totalPoint == 49)
        {
            //查表计算
            int subValue = totalPoint / ConstantData.GAME_REVIEW_COUNT;
            // Each score starts at the floor share, and the first delta scores get one more.
            // Example: 49 gives 9 each, delta 4, and so 10, 10, 10, 10, 9.
            for(int i=0; i<ConstantData.GAME_REVIEW_COUNT; i++)
            {
                pointsSource.Add(subValue);
            }

            int delta = totalPoint - subValue * ConstantData.GAME_REVIEW_COUNT;
            for(int i=0; i<delta; i++)
            {
                pointsSource[i] = pointsSource[i] + 1;
            }
        }
        else
        {
            // The first three scores get total/5, the fourth gets half of what remains, rounded
            // down, and the fifth gets the rest, so the sum equals the total. Example: 47 gives 9,
            // 9, 9, (47-27)/2 = 10, and 47-27-10 = 10.
            for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
            {
                int subValue = totalPoint / 5;
                if (i + 2 == ConstantData.GAME_REVIEW_COUNT)
                {
                    subValue = (totalPoint - totalPoint / 5 * 3) / 2; //向下取整
                }
                else if (i + 1 == ConstantData.GAME_REVIEW_COUNT)
                {
                    subValue = totalPoint - (totalPoint / 5 * 3) - (totalPoint - totalPoint / 5 * 3) / 2; //向下取整
                }

                pointsSource.Add(subValue);
            }
        }

        /***************  第四阶段: 评论规则 *********************/
        List<int> commentIDs = GetCommentMark2(pointsSource, bDabu);
        // Pairs each score with the comment ID at the same index, so GetCommentMark2 has to return
        // its IDs in the order of pointsSource.
        for(int i=0; i<pointsSource.Count; i++)
        {
            comments.Add(new Comment { rank = pointsSource[i], commentID = commentIDs[i] });
        }


        /***************  第五阶段: 参增属性关系计算 *********************/
        int errorCount = (int)(4f * (50.0f / point + 800.0f / (devScoreAbility + 100) - 2));
        errorCount = errorCount > 0 ? errorCount : 0;
        // Uses the same shape as the error count, with art ability in place of design ability and
        // a multiplier of 5.
        int bugCount = (int)(5f * (50.0f / point + 800.0f / (artScoreAbility + 100) - 2));
        bugCount = bugCount > 0 ? bugCount : 0;


		// Example: point 45 and AddFactor 8 give 3 × (2 + 2) = 12, which a running double card
		// then doubles to 24.
		int scPoint = (int)(point / 15f * (2f + develop.AddFactor / 4f));

        if (Singleton<PlayerData>.Instance.CurrentData.doubleCardLeftTime > 0)
        {
            scPoint *= 2;
        }

        // Example: a total of 40 uses a tier factor of 1.9, so 40 × 1.9 / 50 = 1.52.
        float rankFactor = totalPoint * GetRankFactorWithPoint(totalPoint) / 50;

        // Fans scale with how far the total is above 19 and are boosted by AddFactor and
        // ScopFactor. Example: a total of 30 with both factors at 0 gives 3 × 11 + 1 = 34.
        int addFans = (int)(3 * (totalPoint - 20 + 1) * (1f + develop.AddFactor / 20f) * (1f + develop.ScopFactor) + 1f);
        addFans = Tools.CheckFansReasonable(addFans);

		// The returned history keeps the pre-penalty base score as OriginPoint and stamps the
		// current game time as the publish time.
		return new GameHistory (develop) { OriginPoint = point, ErrorCount = errorCount, BugCount = bugCount, SCPoint = scPoint,
			Comments = comments, CommentFactor = rankFactor, publishTime = Singleton<GameTimeLoop>.Instance.CurrentTimeInInt, addFans = addFans};
	}

    /// <summary>
    /// 取得评分范围
    /// </summary>
    /// <returns>The point with rank I.</returns>
    /// <param name="rankID">Rank I d.</param>
    public int GetPointWithRankID(int rankID)
    {
        // A rankID outside 1–6 leaves both bounds at 0, so the result is 0.
        int minPoint = 0;
        int maxPoint = 0;
        if (rankID == 1)
        {
            minPoint = 46;
            maxPoint = 50;
        }
        else if (rankID == 2)
        {
            minPoint = 40;
            maxPoint = 45;
        }
        else if (rankID == 3)
        {
            minPoint = 35;
            maxPoint = 39;
        }
        else if (rankID == 4)
        {
            minPoint = 30;
            maxPoint = 34;
        }
        else if (rankID == 5)
        {
            minPoint = 16;
            maxPoint = 29;
        }
        else if (rankID == 6)
        {
            minPoint = 5;
            maxPoint = 15;
        }


        // maxPoint + 1 is needed because Unity's int Range excludes its upper bound. With it, rank
        // 2 yields any value from 40 to 45 inclusive.
        return UnityEngine.Random.Range(minPoint, maxPoint + 1);
    }

    /// <summary>
    /// 已评分值取评价
    /// </summary>
    /// <returns>The rank I d with point.</returns>
    /// <param name="point">Point.</param>
    public int GetRankIDWithPoint(int point)
    {
        int rankID = 0;
        // The thresholds are strict, so a boundary score falls into the lower rank. Example: 46
        // gives rank 2 and 16 gives rank 6, although GetPointWithRankID puts 46 in rank 1 and 16
        // in rank 5.
        if (point > 46)
        {
            rankID = 1;
        }
        else if (point > 40)
        {
            rankID = 2;
        }
        else if (point > 35)
        {
            rankID = 3;
        }
        else if (point > 30)
        {
            rankID = 4;
        }
        else if (point > 16)
        {
            rankID = 5;
        }
        else
        {
            rankID = 6;
        }

        return rankID;
    }

	public List<string> GetCommentString(int rankID)
	{
		List<string> commentList = new List<string> ();
		List<string> rankList = new List<string> ();
		// Throws if rankID has no comments. It reads each entry's Comment property to build a
		// working copy that can be consumed.
		foreach (GameComment comment in commentDict[rankID])
        {
            rankList.Add(comment.Comment);
        }

		// Removing each pick keeps the returned comments distinct. This needs at least
		// GAME_REVIEW_COUNT entries in the rank, otherwise Range(0, 0) yields 0 on an empty list.
		for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
		{
			int randomValue = UnityEngine.Random.Range (0, rankList.Count);
			commentList.Add (rankList [randomValue]);
			rankList.RemoveAt (randomValue);
		}

		return commentList;
	}

    /// <summary>
    /// 已评分值取评价 ---- 改变规则
    /// </summary>
    /// <returns>The comment mark2.</returns>
    /// <param name="ranks">Ranks.</param>
    List<int> GetCommentMark2(List<int> ranks, bool bDabu = false)
    {
        List<int> commentList = new List<int>();

        // A detected cheat overrides the scores, so every review shows the fixed cheating comment.
        if(Singleton<HackCheck>.Instance.isHacked)
        {
            //全返回内测的评论
            for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
            {
                commentList.Add(ConstantData.HACK_DEFAULT_COMMENT);
            }
            return commentList;
        }

        if (bDabu)
        {
            // Sequel titles get every rank-7 comment in dictionary enumeration order, whatever the
            // individual scores are.
            foreach (KeyValuePair<int, GameComment> sub in commentKeyDict)
            {
                if (sub.Value.rankID == RankDabuID)
                {
                    commentList.Add(sub.Value.id);
                }
            }

        }
        else
        {
            //常规模式
            foreach (int point in ranks)
            {
                //不带大咕的排列
                int rankID = GetRankIDWithPointMark2(point);
                //不能重复
                foreach (KeyValuePair<int, GameComment> sublist in commentKeyDict)
                {
                    if (sublist.Value.rankID == rankID && !commentList.Contains(sublist.Value.id))
                    {
                        commentList.Add(sublist.Value.id);
                        break;
                    }
                }


            }
        }

        return commentList;
    }

    //已评分值取评价 ---- 改变规则
    int GetRankIDWithPointMark2(int point)
    {
        int rankID = 0;
        // Works on the per-review 0–10 scale, not the 50-point total. Any other value leaves
        // rankID at 0, which no comment uses.
        switch(point)
        {
            case 10:
            case 9:
                rankID = 1;
                break;
            case 8:
                rankID = 2;
                break;
            case 7:
                rankID = 3;
                break;
            case 6:
                rankID = 4;
                break;
            case 4:
            case 5:
                rankID = 5;
                break;
            case 0:
            case 1:
            case 2:
            case 3:
                rankID = 6;
                break;
        }

        return rankID;
    }


    /// <summary>
    /// 返回评论对应的ID（专指commentKeyDict的key）
    /// </summary>
    /// <returns>The comment IDs.</returns>
    /// <param name="rankID">Rank I d.</param>
    public List<int> GetCommentIDs(int rankID)
    {
        List<int> commentList = new List<int> ();
        List<int> showList = new List<int>();

        // Collects the ids of the rank's comments, which are the keys of commentKeyDict.
        foreach (KeyValuePair<int, GameComment> sub in commentKeyDict)
        {
            if(sub.Value.rankID == rankID)
            {
                showList.Add(sub.Key);
            }

        }

        // Draws without replacement, as GetCommentString does, so the IDs are distinct. A rank
        // with fewer than GAME_REVIEW_COUNT comments, such as 7 or 8, runs out during the draw.
        for (int i = 0; i < ConstantData.GAME_REVIEW_COUNT; i++)
        {
            int randomValue = UnityEngine.Random.Range(0, showList.Count);
            commentList.Add(showList[randomValue]);
            showList.RemoveAt(randomValue);
        }

        return commentList;
    }

    float GetRankFactorWithPoint(int point)
    {
        float value = 0;
        // The tiers are checked from the top with inclusive lower bounds. A total below 5 leaves
        // the factor at 0, so the CommentFactor is 0 as well.
        if (point >= 46)
        {
            value = 2.0f;
        }
        else if (point >= 40)
        {
            value = 1.9f;
        }
        else if (point >= 35)
        {
            value = 1.8f;
        }
        else if (point >= 26)
        {
            value = 1.6f;
        }
        else if (point >= 21)
        {
            value = 1.5f;
        }
        else if (point >= 16)
        {
            value = 1.4f;
        }
        else if (point >= 11)
        {
            value = 1.3f;
        }
        else if (point >= 6)
        {
            value = 1.2f;
        }
        else if (point >= 5)
        {
            value = 1.1f;
        }
        return value;
    }

    [Serializable]
    public struct Comment
	{
        /// <summary>
        /// 这里是已经处理好的分
        /// </summary>
		public int rank;

		/// <summary>
		/// A key into commentKeyDict, either chosen by GetCommentMark2 or read back from
		/// PersistedStr.
		/// </summary>
		public int commentID;

		public string CommentStr
		{
			get
			{
				// Reads the static field rather than Instance, so it does not create the manager.
				// It also throws for an id that is not in the table.
				return GameReviewsManager.instance.commentKeyDict[commentID].Comment;
			}
    
		}

		public string PersistedStr
		{
			get
			{
				// Stored as "rank|commentID", for example "8|12".
				return string.Format("{0}|{1}", rank, commentID);
			}
    
			set
			{
				// Expects the exact two-part form written by the getter. int.Parse rejects
				// non-numeric parts, and a value with no '|' leaves results[1] out of range.
				string[] results = value.Split(new char[]{'|'});
				rank = int.Parse(results[0]);
				commentID = int.Parse(results[1]);
			}
		}
	}
}
