/*
 * Office scene that spawns the player character by gender at PlayerPos, shows an optional custom
 * model sprite and seats employees. Seats, Chairs and Employees are parallel arrays. An active
 * seat holds the employee spawned from the prototype at the same index and hides the chair at that
 * index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scenario : MonoBehaviour
{

	[SerializeField]
	private Transform PlayerPos;

	[SerializeField]
	public Image ImgModel;

	[SerializeField]
	private Transform[] Seats;

	[SerializeField]
	private GameObject[] Chairs;

	[SerializeField]
	private Employ[] Employees;

	private Character CurrentPlayer;

	void Start ()
	{	
		bool isMale = Singleton<PlayerData>.Instance.CurrentData.isMale;

		Character male = Singleton<PanelBackgroud>.Instance.PlayerMale;
		Character female = Singleton<PanelBackgroud>.Instance.PlayerFemale;
		CurrentPlayer = Instantiate<Character> (isMale ? male : female, PlayerPos);

		InitEmployee ();

		InitModel ();

	}

	// 初始化自定义造型
	public void InitModel ()
	{
		Sprite spr = Singleton<ArchieveManager>.Instance.GetArchieveModel ();
		if (spr) {
			ImgModel.sprite = spr;
			// The image is sized to the sprite's own rect; with no sprite it is hidden.
			ImgModel.GetComponent<RectTransform> ().sizeDelta = spr.rect.size;
			ImgModel.gameObject.SetActive (true);
		} else {
			ImgModel.gameObject.SetActive (false);
		}
	}

	public void ClearModel ()
	{
		ImgModel.gameObject.SetActive (false);	
	}

	// 初始化员工
	public void InitEmployee ()
	{
		List<Stuff> players = Singleton<PlayerData>.Instance.CurrentData.stuffList;
		foreach (var stuff in players) {
			for (int i = 0; i < Employees.Length; i++) {
				// The seat is found by matching the stored iconID against each prototype's
				// EmployID, and the first match wins.
				if (Employees [i].EmployID == stuff.iconID) {
					InitStuff (stuff, i);
					break;
				}
			}
		}
	}

	// 增加小人
	public int AddEmployee (Stuff stuff)
	{
		for (int i = 0; i < Seats.Length; i++) {
			if (!Seats [i].gameObject.activeSelf) {
				// Fills the first free seat and records that seat's prototype id on the stuff;
				// returns 0 when every seat is taken.
				stuff.iconID = Employees [i].EmployID;
				InitStuff (stuff, i);
				return stuff.iconID;
			}
		}
		return 0;
	}

	// 解雇员工
	public void RemoveEmployee (Stuff stuff)
	{
		for (int i = 0; i < Seats.Length; i++) {

			// Free seats and seats whose AniPos is empty are skipped. The first seat whose
			// employee has the matching EmployID is freed, and its chair is shown again.
			if (!Seats [i].gameObject.activeSelf)
				continue;

			Transform pos = Seats [i].Find ("AniPos");

			if (pos && pos.childCount == 0)
				continue;

			Transform child = pos.GetChild (0);
			Employ employ = child.GetComponent<Employ> ();
			if (employ && employ.EmployID == stuff.iconID) {
				Destroy (employ.gameObject);
				Seats [i].gameObject.SetActive (false);
				Chairs [i].SetActive (true);
				break;
			}
		}
	}

	// 初始化一个小人
	void InitStuff (Stuff stuff, int index)
	{
		Employ employ = GameObject.Instantiate<Employ> (Employees [index], Seats [index].Find ("AniPos"));
		employ.SetStuffID (stuff.id);
		Seats [index].gameObject.SetActive (true);
		Chairs [index].SetActive (false);
	}


}
