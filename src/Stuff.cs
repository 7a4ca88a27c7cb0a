/*
 * A serializable employee record. The constructor rolls abilities within a StuffLevel's ranges,
 * Salary grows by a tenth of the base pay for each raise, and Train converts between a list of
 * ints and the '|'-separated Lesson string. StuffLevel is the template for those rolls, and
 * StuffRandomList wraps an int list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Stuff
{
	public int id;

	public int codeAbility;

	public int designAbility;

	public int artAbility;

	public int paymentMoney;

	public int workMonth;

	public string Lesson;

	//评级
	public int level;

	public int iconID;

	///涨薪次数
	public int raiseTime;

	public Stuff(StuffLevel info)
	{
		// Integer Random.Range excludes its upper bound, so the +1 makes the maximum reachable;
		// for example, 10 and 20 give values from 10 to 20.
		codeAbility = UnityEngine.Random.Range(info.minCodeAb, info.maxCodeAb + 1);
		designAbility = UnityEngine.Random.Range(info.minDesignAb, info.maxDesignAb + 1);
		artAbility = UnityEngine.Random.Range(info.minArtAb, info.maxArtAb + 1);
		paymentMoney = info.paymentMoney;
		id = Tools.GetCurrentTimeStamp();
		workMonth = 0;
		level = info.rareLevel;
		Lesson = "0|0|0";
	}

    public void RaiseSalary()
    {
		raiseTime++;
	}

    public int Salary
    {
		get
        {
            // Truncated to an int; for example, a paymentMoney of 5000 with raiseTime 1 gives
            // 5500.
            return (int)(paymentMoney * (1 + raiseTime * 0.1f));
        }
    }

	/// <summary>
	/// The getter splits Lesson on '|' and parses each part, so "0|0|0" gives [0,0,0]. The setter
	/// joins the values back, so [1,2,0] becomes "1|2|0".
	/// </summary>
	public List<int> Train
	{
		get
		{
			List<int> res = new List<int>();
			string[] train = Lesson.Split('|');
			foreach(string d in train)
			{
				res.Add(int.Parse(d));
			}

			return res;
		}
		set
        {
			string train = string.Empty;
			for(int i = 0;i < value.Count;i++)
            {
				if(i != 0)
                {
					train = train + "|";
                }
				train = train + value[i];
            }
			Lesson = train;
		}
	}

	public int Ability
    {
        get
        {
			return codeAbility + designAbility + artAbility;
		}
    }

	/// <summary>
	/// Caps each ability at 100 and sets no lower bound.
	/// </summary>
	public void CheckMax()
    {
		codeAbility = (codeAbility < 100) ? codeAbility : 100;
		designAbility = (designAbility < 100) ? designAbility : 100;
		artAbility = (artAbility < 100) ? artAbility : 100;
	}

}


//员工等级信息
public class StuffLevel
{
	public int minCodeAb;

	public int maxCodeAb;

	public int minDesignAb;

	public int maxDesignAb;

	public int minArtAb;

	public int maxArtAb;

	public int rareLevel;

	public int percent;

	public int paymentMoney;
}

//员工
[Serializable]
public class StuffRandomList
{
	public List<int> list;
}
