/*
 * Runs the shop screen's page tabs and currency display. Pages are numbered 0 hero, 1 item, 2
 * mission, 3 coin and 4 diamond. curPage is the page on screen and curIndex the page a press
 * points at; setPage copies an index into curIndex before setIt swaps the active slot object. Tabs
 * 0 to 2 are plats that are raised while hovered or selected, and coin and diamond are bars that
 * zoom. The popups in this document turn this component's enabled flag off to stop its input, and
 * they jump pages through setToCoinPage and setToDiamondPage.
 */
using UnityEngine;

public class DHShopInfo : MonoBehaviour
{
	public DHRatingConfirm	ratingconfirm;
	public GameObject 		glowcoin, glowdiamond;

	public int coin;
	public int diamond;
	public int goldKey;
	public int silverKey;
	public Transform transCoin;
	public Transform transDiamond;
	public Transform transGoldKey;
	public Transform transSilverKey;
	public Transform buttonHero, buttonItem, buttonMission;
	public Transform buttonNext, buttonBack;
	public Transform buttonCoin;
	public Transform buttonDiamond;
	public Transform slotHero, slotItem, slotMission, slotCoin, slotDiamond;
	/// <summary>
	/// Page currently shown; apart from the public CurPage setter, only setIt changes it.
	/// </summary>
	int curPage;
	/// <summary>
	/// Target page. Update resets it to -1 on every press or release, so outside setPage it
	/// reflects hover rather than selection.
	/// </summary>
	int curIndex;
	int length;
	Vector3 worldPos;
	Vector3 uiScaleZoom = new Vector3(1.1f,1.1f,1.1f);
	Vector3 uiScaleOri = new Vector3(1,1,1);
	Vector3 buttonNextZoom = new Vector3(1.1f,1.1f,1.1f);
	Vector3 buttonNextOri = new Vector3(1,1,1);

	public int CurIndex
	{
		get{return curIndex;}
		set{curIndex = value;}
	}

	public int CurPage
	{
		get{return curPage;}
		set{curPage = value;}
	}

	// Use this for initialization
	void Start () 
	{
		MusicManager.Instance.PlayMusicMenu();

		getData();
		setCoin();
		setDiamond();

		transGoldKey.GetComponent<TypogenicText>().Text 	= goldKey.ToString();
		transSilverKey.GetComponent<TypogenicText>().Text	= silverKey.ToString();

		curIndex=0;
		curPage=0;
		
		slotHero.gameObject.SetActive(true);
		slotItem.gameObject.SetActive(false);
		slotMission.gameObject.SetActive(false);
		slotCoin.gameObject.SetActive(false);
		slotDiamond.gameObject.SetActive(false);
		slotMission.GetComponent<DHSlotMission>().InitAllData();

		// The prompt is offered on play counts 2, 12, 22 and so on while the player hasn't rated.
		// For 12, (12-2) % 10 is 0, so it shows; for 13 the result is 1, so it does not.
		if(!GameData.main.IsBeenRate)
		{
			if(GameData.main.PlayCounter == 2 || (GameData.main.PlayCounter-2) % 10 == 0)
			{
				ratingconfirm.gameObject.SetActive(true);
			}
		}
	}

	void getData()
	{
		goldKey 	= GameData.GoldKey;
		silverKey 	= GameData.SilverKey;
	}

	public void setPage(int index)
	{
		curIndex=index;
		setIt();
	}

	public void setToCoinPage()
	{
		normalize();
		setPage (3);
	}

	public void setToDiamondPage()
	{
		normalize();
		setPage (4);
	}

	public void setDiamond()
	{
		diamond = GameData.Diamond;
		// Caps the display at eight digits. A stored 123456789 is shown and cached as 99999999,
		// and later DecreaseDiamond checks run against the capped value.
		if(diamond > 99999999)
		{
			diamond = 99999999;
		}
		transDiamond.GetComponent<TypogenicText>().Text = diamond.ToString();
	}

	public void setCoin()
	{
		coin = GameData.Coin;
		if(coin > 99999999)
		{
			coin = 99999999;
		}
		transCoin.GetComponent<TypogenicText>().Text = coin.ToString();
	}

	/// <summary>
	/// Returns false and changes nothing when the cached diamond count is below the cost; for
	/// example, 50 cached and a cost of 80 gives false. On success it refreshes the display through
	/// setDiamond.
	/// </summary>
	public bool DecreaseDiamond(int tDiamond)
	{
		if(diamond < tDiamond)
			return false;
		diamond -= tDiamond;
		setDiamond();
		return true;
	}

	public bool DescreaseCoin(int tCoin)
	{
		if(coin < tCoin)
			return false;
		coin-=tCoin;
		setCoin();
		return true;
	}

	void setIt()
	{
		// Nothing happens when the target is already the shown page, so pressing the current tab
		// does not replay TransitionIn. Otherwise the old slot is hidden first, then the new one
		// is shown and slid in, and only then is curPage updated.
		if(curIndex!=curPage)
		{
			switch(curPage)
			{
			case 0:
				slotHero.gameObject.SetActive(false);
				break;
			case 1:
				slotItem.gameObject.SetActive(false);
				break;
			case 2:
				slotMission.gameObject.SetActive(false);
				break;
			case 3:
				slotCoin.gameObject.SetActive(false);
				break;
			case 4:
				slotDiamond.gameObject.SetActive(false);
				break;
			}
			switch(curIndex)
			{
			case 0:
				slotHero.gameObject.SetActive(true);
				slotHero.GetComponent<DHSlidingBox>().TransitionIn();
				break;
			case 1:
				slotItem.gameObject.SetActive(true);
				slotItem.GetComponent<DHSlidingBox>().TransitionIn();
				break;
			case 2:
				slotMission.gameObject.SetActive(true);
				slotMission.GetComponent<DHSlidingBox>().TransitionIn();
				break;
			case 3:
				slotCoin.gameObject.SetActive(true);
				slotCoin.GetComponent<DHSlidingBox>().TransitionIn();
				break;
			case 4:
				slotDiamond.gameObject.SetActive(true);
				slotDiamond.GetComponent<DHSlidingBox>().TransitionIn();
				break;
			}
			curPage=curIndex;
		}
	}

	/// <summary>
	/// Hover test for a tab: the tab under the pointer becomes curIndex and is raised, and every
	/// other tab is lowered.
	/// </summary>
	public void setPlatEffect(Transform plat,int index)
	{
		if(plat.GetComponent<Collider2D>().OverlapPoint(worldPos))
		{
			curIndex = index;
			platUp(plat);
		}
		else
		{
			platDown(plat);
		}
	}

	void setBarEffect(Transform bar,int index)
	{
		if(bar.GetComponent<Collider2D>().OverlapPoint(worldPos))
		{
			curIndex = index;
			bar.localScale = uiScaleZoom;
		}
		else
		{
			bar.localScale = uiScaleOri;
		}
	}

	void setBackButtonEffect(Transform button)
	{
		if(button.GetComponent<Collider2D>().OverlapPoint(worldPos))
		{
			button.localScale = buttonNextZoom;
		}
		else
		{
			button.localScale = buttonNextOri;
		}
	}

	public void platUp(Transform plat)
	{
		// The y guards make these idempotent. A tab resting at -3.81 is raised once to -3.28,
		// further platUp calls leave it there, and platDown likewise stops at the low position.
		if(plat.localPosition.y < -3.28f)
		{
			plat.Translate(0f,0.53f,0f);
		}
	}

	public void platDown(Transform plat)
	{
		if(plat.localPosition.y > -3.81f)
		{
			plat.Translate(0f,-0.53f,0f);
		}
	}

	public void effectByPage()
	{
		switch(curPage)
		{
		case 0:
			platUp(buttonHero);
			break;
		case 1:
			platUp(buttonItem);
			break;
		case 2:
			platUp(buttonMission);
			break;
		}
	}

	void normalize()
	{
		switch(curPage)
		{
		case 0:
			platDown(buttonHero);
			break;
		case 1:
			platDown(buttonItem);
			break;
		case 2:
			platDown(buttonMission);
			break;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// The glow shows once the cooldown has run out.
		if(GameData.main.GetCoinCooldown().TotalSeconds<=0)
		{
			glowcoin.gameObject.SetActive(true);
		}
		else
		{
			glowcoin.gameObject.SetActive(false);
		}

		if(GameData.main.GetDiamondCooldown().TotalSeconds<=0)
		{
			glowdiamond.gameObject.SetActive(true);
		}
		else
		{
			glowdiamond.gameObject.SetActive(false);
		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Camera.main.GetComponent<TransitionHandler>().FadeIn(TransitionHandler.GameState.GS_MENU);
		}

		if(Input.GetMouseButtonUp(0))
		{
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Cleared before the hit tests; if no button is hit, it stays -1 until the next press.
			curIndex = -1;
			if(buttonHero.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				setPage(0);
			}
			else if(buttonItem.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				setPage(1);
			}
			else if(buttonMission.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				setPage(2);
			}
			else if(buttonCoin.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				// setToCoinPage lowers the current tab first, and because curPage becomes 3, the
				// switch below raises no tab.
				setToCoinPage();
				buttonCoin.localScale = uiScaleOri;
			}
			else if(buttonDiamond.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				setToDiamondPage();
				buttonDiamond.localScale = uiScaleOri;
			}
			else if(buttonBack.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				buttonBack.localScale = buttonNextOri;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(TransitionHandler.GameState.GS_MENU);
			}
			else if(buttonNext.GetComponent<Collider2D>().OverlapPoint(worldPos))
			{
				MusicManager.Instance.PlaySoundButton();
				buttonNext.localScale = buttonNextOri;
				Camera.main.GetComponent<TransitionHandler>().FadeIn(TransitionHandler.GameState.GS_SHOP_MISSION);
			}
			
			// Keeps the selected tab raised after release, since hover frames may have lowered it.
			switch(curPage)
			{
			case 0:
				platUp(buttonHero);
				break;
			case 1:
				platUp(buttonItem);
				break;
			case 2:
				platUp(buttonMission);
				break;
			}
		}
		else if(Input.GetMouseButton(0))
		{
			worldPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			curIndex = -1;

			setPlatEffect(buttonHero,0);
			setPlatEffect(buttonItem,1);
			setPlatEffect(buttonMission,2);
			setBarEffect(buttonCoin,3);
			setBarEffect(buttonDiamond,4);
			setBackButtonEffect(buttonBack);
			setBackButtonEffect(buttonNext);

			// When nothing is hovered, the shown page becomes the target again, and its tab,
			// lowered by setPlatEffect above, is raised back.
			if(curIndex == -1)
			{
				curIndex = curPage;
				effectByPage();
			}
		}
	}
}
