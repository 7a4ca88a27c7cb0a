/*
 * Manages bank loans with two fixed offers keyed by id and picks one by the player's bankruptcy
 * count. Active loans are tracked as PlayerData.LoanInfo entries. Each game-time tick lowers every
 * loan's remaining time. Loans that reach zero are removed and repaid from the player's money,
 * with a warning dialog when funds fall short. The list is written back to PlayerData after each
 * change.
 */
using System.Collections.Generic;
using UnityEngine;

public class Loan {
public int id;
public int money;//本金
public int interest;//利息

/// <summary>
/// Principal plus interest percent, with integer division: 300000 at 30 gives 300000 × 130 / 100 =
/// 390000.
/// </summary>
public int Reward {
	get {
		return money * (100 + interest) / 100;
	}
}
}

public class LoanManager : Singleton<LoanManager> {
Dictionary<int, Loan> LoanDict = new Dictionary<int, Loan>();
List<PlayerData.LoanInfo> LoanInfoList = new List<PlayerData.LoanInfo>();

void Start() {
	ReadConfig();
	LoanInfoList = Singleton<PlayerData>.Instance.CurLoanInfo;
	Singleton<GameTimeLoop>.Instance.onTimeUpdate.AddListener(UpdateRecord);
	CheckIsBreak();
}

private void CheckIsBreak() {
	if (Singleton<PlayerData>.Instance.CurrentData.isBreak) {
		Singleton<DialogManager>.Instance.ShowBankrupt();
	}
}

private void ReadConfig() {
	var list = new List<Loan>() {
		new Loan { id = 1, money = 300000, interest = 30 },
		new Loan { id = 2, money = 800000, interest = 50 },
	};

	foreach (var item in list) {
		LoanDict.Add(item.id, item);
	}
}

/// <summary>
/// A bankruptcy count of 1 gives the first offer and 2 the second; any other count gives null.
/// </summary>
public Loan GetLoanInfoWithTime() {
	var times = Singleton<PlayerData>.Instance.BankruptCount;
	if (LoanDict.ContainsKey(times)) {
		return LoanDict[times];
	}

	return null;
}

private void UpdateRecord(GameTimeLoop.FormatTime time) {
	// Due loans are gathered first and removed after the loop, so indexes stay valid while
	// counting down.
	var listRemove = new List<PlayerData.LoanInfo>();

	for (int i = 0; i < LoanInfoList.Count; i++) {
		LoanInfoList[i].leftTime -= 1;

		if (LoanInfoList[i].leftTime <= 0) {
			listRemove.Add(LoanInfoList[i]);
		}
	}

	foreach (var item in listRemove) {
		LoanInfoList.Remove(item);
		// When funds fall short, the debt is taken only when the dialog's callback runs; otherwise
		// it is taken at once.
		if (!Tools.CheckIsMoneyEnought(item.reward, true)) {
			var isChinese = Singleton<ConfigSaveFile>.Instance.IsChinese;
			var format = isChinese ? "你申请的银行贷款偿还日期已到，目前需要偿还本金+利息{0}，你的资产不足。" : "The bank loan repayment date you applied for has arrived. At present, you need to repay the principal + interest {0} and your assets are insufficient.";
			var resultText = Tools.Colored(ColorType.Money, Tools.FormatMoney(item.reward, 0, false));
			Singleton<DialogManager>.Instance.ShowTipsTitle(isChinese ? "贷款提示" : "Loan tips", string.Format(format, resultText), () => {
				Singleton<PlayerData>.Instance.MinusPlayerMoney(item.reward);
			}, string.Empty, true);
		} else {
			Singleton<PlayerData>.Instance.MinusPlayerMoney(item.reward);
		}
	}

	Singleton<PlayerData>.Instance.CurLoanInfo = LoanInfoList;

	listRemove.Clear();
}

/// <summary>
/// The repayment is fixed at the start from Reward, so it does not change later.
/// </summary>
public void StartLoan(Loan info) {
	LoanInfoList.Add(new PlayerData.LoanInfo { reward = info.Reward, leftTime = 96 }); // 24 * 4 1年是96个相隔15分的时间点
	Singleton<PlayerData>.Instance.CurLoanInfo = LoanInfoList;
}
}
