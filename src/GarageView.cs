/*
 * Garage screen view that shows the battle-power label with its change, an item info panel, the
 * purchase price with one unit object, and stat sliders that show the gain or loss of the item.
 * The left and right buttons forward to GarageWin.ChangeItem unless the tutorial is running, and
 * Start sets the button captions.
 */
using UnityEngine;

public class GarageView : WindowView {
	public GameObject matchBt;
	//level 按钮、按钮背景
	public GameObject[] smallBt;
	public GameObject[] bigBt;
	public GameObject[] content;//ui 底色

	public ShopItemsCollect[] itemsCollects;

	public UILabel buyNumTxt;
	public GameObject[] unitGO;
	public GameObject buyBt, ownBt, equipBt;
	public UILabel itemInfoLabel;

	public UISlider[] slider_yellow;
	public UISlider[] slider_red;
	public UISlider[] slider_blue;

	public UILabel bpLabel;
	

	public GarageWin Window;
	/// <summary>
	/// Shows the score, with its difference from curBP in brackets: score 120 and curBP 100 give
	/// 120(-20), and score 80 and curBP 100 give 80(+20).
	/// </summary>
	public void SetBPValue(int score,int curBP)
	{
		if(curBP == score)
		{
			bpLabel.text = score.ToString();
		}
		else if(score > curBP)
		{
			bpLabel.text = score.ToString() + "(-" +(score-curBP).ToString() +")";
		}
		else
		{
			bpLabel.text = score.ToString() + "(+" +(curBP-score).ToString() +")";
		}

	}

	public void ShowItemInfo(string info)
	{
		ShowItemInfo(true);
		itemInfoLabel.text = info;
	}

	public void ShowItemInfo(bool vis)
	{
		// Returns when the label's own active flag already matches; otherwise it toggles the
		// label's parent, so the whole panel shows or hides.
		if(itemInfoLabel.gameObject.active == vis)
		{
			return;
		}
		itemInfoLabel.transform.parent.gameObject.SetActiveRecursively(vis);
	}

	public void ShowBuy(int type, int num)
	{
		buyNumTxt.text = num.ToString();
		// Activates only the unit object at index type and hides every other one.
		for( int i = 0 , c = unitGO.Length ; i < c ; i ++)
		{
			if(i == type)
			{
				unitGO[i].SetActiveRecursively(true);
			}else
			{
				unitGO[i].SetActiveRecursively(false);
			}
		}
	}

	public void SetSlider(int idx, float cur, float d)
	{

		// Yellow is the value that stays. A gain puts blue at cur+d behind yellow at cur; a loss
		// puts red at cur behind yellow cut to cur+d, e.g. cur 0.6 and d -0.2 give yellow 0.4 and
		// red 0.6.
		if(d>=0 )
		{
			slider_yellow[idx].value = cur;
			slider_blue[idx].value = cur + d;
			slider_red[idx].value = 0;
		}
		else if(d < 0)
		{
			slider_yellow[idx].value = cur + d;
			slider_blue[idx].value = 0 ;
			slider_red[idx].value = cur ;
		}
	}

	public void OnChangeLeft()
	{
		if(Window)
		{
			Debug.Log ("lordetec--GarageView--OnChangeLeft");
			// The call is logged before the tutorial check, which blocks item changes while the
			// tutorial runs.
			if(TutorialManager.isInTut)return ;
			Window.ChangeItem(true);
		}

	}
	
	public void OnChangeRight()
	{
		if(Window)
		{
			Debug.Log ("lordetec--GarageView--OnChangeRight");
			if(TutorialManager.isInTut)return ;
			Window.ChangeItem(false);
		}
	}
	// Use this for initialization
	void Start () {
		Debug.Log ("!! GarageView Start ======");


		// Button captions are set in code here, read from the first UILabel under each button.
		matchBt.GetComponentInChildren<UILabel>().text = "比赛";
		equipBt.GetComponentInChildren<UILabel>().text = "装备";
	}
	

}
