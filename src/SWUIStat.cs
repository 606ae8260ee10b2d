/*
 * Shows one result stat row: an icon, then either a hero's kill count and price or a single number
 * shown as a time or as +n. BeginCount can first tween the row from beginState to endState, then
 * counts the numbers up from zero with iTween, whose onupdate callbacks write the texts. Skip
 * stops the tweens and writes the final values and layout at once. Which texts show depends on
 * isHero and priceOnly, and both paths set the same layout.
 */
using System.Collections;
using UnityEngine;

public class SWUIStat : MonoBehaviour
{
	public bool isHero;
	public bool priceOnly;
	public bool isTime;
	public Sprite icon;
	
	public int value;
	private int curValue;
	
	public int price;
	private int curPrice;
	
	public Transform beginState;
	public Transform endState;
	
	public SpriteRenderer kotakBiru;
	public SpriteRenderer iconStat;
	
	public TypogenicText killCount;
	public TypogenicText killPrice;
	public TypogenicText otherText1;
	public TypogenicText otherText2;
	
	public float timeTransforming = 1f;
	public float timeCounting = 2f;
	
	private void Start()
	{
	}
	
	public void BeginCount()
	{
		this.iconStat.gameObject.SetActive(true);
		this.iconStat.sprite = this.icon;
		// The move and scale tween runs only when both transforms are set; otherwise counting
		// starts at once.
		if (this.beginState && this.endState)
		{
			this.BeginMoveScale();
		}
		else
		{
			this.BeginCountStat();
		}
	}
	
	public void Skip()
	{
		// Stops both the move/scale and the counting tweens on this object, so no later callback
		// overwrites the final texts.
		iTween.Stop(gameObject);
		this.iconStat.gameObject.SetActive(true);
		this.iconStat.sprite = this.icon;
		if (this.endState)
		{
			transform.position = this.endState.position;
			transform.localScale = this.endState.localScale;
		}
		if (this.isHero)
		{
			if (this.priceOnly)
			{
				this.kotakBiru.gameObject.SetActive(false);
				this.killCount.gameObject.SetActive(false);
				this.killPrice.gameObject.SetActive(true);
				this.otherText1.gameObject.SetActive(false);
				this.otherText2.gameObject.SetActive(true);
				this.killPrice.Text = this.price.ToString();
			}
			else
			{
				this.kotakBiru.gameObject.SetActive(true);
				this.killCount.gameObject.SetActive(true);
				this.killPrice.gameObject.SetActive(true);
				this.otherText1.gameObject.SetActive(true);
				this.otherText2.gameObject.SetActive(true);
				this.killCount.Text = this.value.ToString();
				// The price text shows the total, value times price: 3 kills at 50 shows 150.
				this.killPrice.Text = (this.value * this.price).ToString();
			}
		}
		else
		{
			this.kotakBiru.gameObject.SetActive(false);
			this.killCount.gameObject.SetActive(false);
			this.killPrice.gameObject.SetActive(false);
			this.otherText1.gameObject.SetActive(true);
			this.otherText2.gameObject.SetActive(false);
			if (this.isTime)
			{
				// A value of 7320 shows 02:02, and 216000 shows 1:00:00.
				if (value >= 216000)
				{
					this.otherText1.Text = string.Format("{0}:{1:00}:{2:00}", value / 216000, (value / 3600) % 60, (value / 60) % 60);
				}
				else
				{
					this.otherText1.Text = string.Format("{0:00}:{1:00}", (value / 3600) % 60, (value / 60) % 60);
				}
			}
			else
			{
				this.otherText1.Text = string.Format("+{0}", value);
			}
		}
	}
	
	private void BeginMoveScale()
	{
		transform.position = this.beginState.position;
		transform.localScale = this.beginState.localScale;
		if (this.isHero && !this.priceOnly)
		{
			this.kotakBiru.gameObject.SetActive(true);
		}
		else
		{
			this.kotakBiru.gameObject.SetActive(false);
		}
		// All texts stay hidden during the move; BeginCountStat shows them when counting begins.
		this.killCount.gameObject.SetActive(false);
		this.killPrice.gameObject.SetActive(false);
		this.otherText1.gameObject.SetActive(false);
		this.otherText2.gameObject.SetActive(false);
		// Both tweens use timeTransforming, so they end together. Only the scale tween carries
		// oncomplete, which calls BeginCountStat by name on this object once the row has arrived.
		Hashtable hashtable = new Hashtable();
		hashtable.Add("position", this.endState);
		hashtable.Add("time", this.timeTransforming);
		hashtable.Add("easetype", iTween.EaseType.easeInQuad);
		iTween.MoveTo(gameObject, hashtable);
		hashtable.Clear();
		hashtable.Add("scale", this.endState);
		hashtable.Add("time", this.timeTransforming);
		hashtable.Add("easetype", iTween.EaseType.easeInQuad);
		hashtable.Add("oncomplete", "BeginCountStat");
		iTween.ScaleTo(gameObject, hashtable);
	}
	
	private void BeginCountStat()
	{
		if (this.isHero)
		{
			Hashtable hashtable = new Hashtable();
			if (this.priceOnly)
			{
				this.kotakBiru.gameObject.SetActive(false);
				this.killCount.gameObject.SetActive(false);
				this.killPrice.gameObject.SetActive(true);
				this.otherText1.gameObject.SetActive(false);
				this.otherText2.gameObject.SetActive(true);
				// With priceOnly, the count runs from 0 to price on killPrice alone, with no kill
				// count.
				hashtable.Add("from", 0);
				hashtable.Add("to", this.price);
				hashtable.Add("time", this.timeCounting);
				hashtable.Add("onupdate", "OnUpdatePrice");
				iTween.ValueTo(gameObject, hashtable);
			}
			else
			{
				this.kotakBiru.gameObject.SetActive(true);
				this.killCount.gameObject.SetActive(true);
				this.killPrice.gameObject.SetActive(true);
				this.otherText1.gameObject.SetActive(true);
				this.otherText2.gameObject.SetActive(true);
				// Two tweens of equal timeCounting run side by side, 0 to value and 0 to
				// price*value, so both texts reach their final values together.
				hashtable.Add("from", 0);
				hashtable.Add("to", this.value);
				hashtable.Add("time", this.timeCounting);
				hashtable.Add("onupdate", "OnUpdateValue");
				iTween.ValueTo(gameObject, hashtable);
				hashtable.Clear();
				hashtable.Add("from", 0);
				hashtable.Add("to", this.price * this.value);
				hashtable.Add("time", this.timeCounting);
				hashtable.Add("onupdate", "OnUpdatePrice");
				iTween.ValueTo(gameObject, hashtable);
			}
		}
		else
		{
			this.kotakBiru.gameObject.SetActive(false);
			this.killCount.gameObject.SetActive(false);
			this.killPrice.gameObject.SetActive(false);
			this.otherText1.gameObject.SetActive(true);
			this.otherText2.gameObject.SetActive(false);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("from", 0);
			hashtable.Add("to", this.value);
			hashtable.Add("time", this.timeCounting);
			hashtable.Add("onupdate", "OnUpdateCount");
			iTween.ValueTo(gameObject, hashtable);
		}
	}
	
	/// <summary>
	/// iTween calls these callbacks by their onupdate name, passing the current int step.
	/// </summary>
	private void OnUpdateValue(int valuene)
	{
		this.killCount.Text = valuene.ToString();
	}
	
	private void OnUpdatePrice(int pricene)
	{
		this.killPrice.Text = pricene.ToString();
	}
	
	private void OnUpdateCount(int countne)
	{
		if (this.isTime)
		{
			// Values of 216000 and up add a leading field of value / 216000. The other two fields
			// are (value / 3600) % 60 and (value / 60) % 60, zero-padded.
			if (countne >= 216000)
			{
				this.otherText1.Text = string.Format("{0}:{1:00}:{2:00}", countne / 216000, (countne / 3600) % 60, (countne / 60) % 60);
			}
			else
			{
				this.otherText1.Text = string.Format("{0:00}:{1:00}", (countne / 3600) % 60, (countne / 60) % 60);
			}
		}
		else
		{
			this.otherText1.Text = string.Format("+{0}", countne);
		}
	}
}
