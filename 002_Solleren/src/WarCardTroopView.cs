/*
 * Shows a card's troop count during war as a gauge and "now/max" text, with a recovery countdown
 * while the count is below the maximum. SetDetail stores the card and model, resets the last seen
 * count and builds the gauge once. A coroutine started in OnEnable then refreshes every
 * updateInterval seconds. A refresh does work only when the count has changed since the last one;
 * it then also updates the troop bonus and raises OnTroopCountUpdated.
 */
using Solleren.TSS.Models;
using System;
using System.Collections;
using UnityEngine;

public class WarCardTroopView : MonoBehaviour, ICardTroopView
{
	[SerializeField]
	private GameObject troopGaugePrefab;

	[SerializeField]
	private SpriteText troopLabel;

	[SerializeField]
	private SpriteText troopNum;

	[SerializeField]
	private SpriteText troopRecoveryTime;

	[SerializeField]
	private float updateInterval = 5f;

	private CardModelBase cardModel;

	private CardMasterPair pair;

	private UIProgressBar troopGague;

	/// <summary>
	/// -1 forces the next refresh to redraw.
	/// </summary>
	private int prevTroopCount;

	private const float MaxParamPosX = 50f;

	private const float NormalParamPosX = 70f;

	private static readonly Vector3 GaugePositon = new Vector3(0f, -80f, -5f);

	public event Action OnTroopCountUpdated;

	private void Start()
	{
		this.troopLabel.Text = TermDefinition.Instance.ServantCount;
	}

	private void OnEnable()
	{
		// Started by name so that OnDisable can stop it by the same name.
		base.StartCoroutine("UpdatedTroops");
	}

	private void OnDisable()
	{
		base.StopCoroutine("UpdatedTroops");
	}

	public void SetDetail(CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus)
	{
		this.pair = pair;
		this.cardModel = cardModel;
		this.prevTroopCount = -1;
		this.CreateGauges();
		this.UpdateTroopsParameters();
	}

	/// <summary>
	/// Deck editing plays no part in this view.
	/// </summary>
	public void SetEditingCardList(System.Collections.Generic.List<int?> editCardList)
	{
	}

	private void UpdateTroopsParameters()
	{
		if (this.troopGague != null)
		{
			int trainTroopCountMax = this.cardModel.GetTrainTroopCountMax();
			int nowTroops = this.cardModel.GetNowTroops(this.pair.Card.CardId);
			if (this.prevTroopCount != nowTroops)
			{
				// The recovery text is shown only below the maximum and is cleared at or above it.
				if (nowTroops < trainTroopCountMax)
				{
					string recoveryRemaningTime = TermDefinition.Instance.WarRecoveryRemainingTime;
					string recoveryRemaningWarning = TermDefinition.Instance.RecoveryRemainingWarning;
					this.troopRecoveryTime.Text = this.cardModel.SetRecoveryTime(this.pair.Card.CardId, this.pair.Card.FullRecoveryTroopDate, recoveryRemaningTime, recoveryRemaningWarning, this.pair.Card.IsBoostRecoveryTroop);
				}
				else
				{
					this.troopRecoveryTime.Text = string.Empty;
				}
				// For example, 12 of 20 fills the gauge to 0.6.
				this.troopGague.Value = (float)nowTroops / (float)trainTroopCountMax;
				// The maximum is tagged yellow when the war's troop max is lower than this card
				// model's max. The result reads "12/20" or "12/[#F0FF00]20".
				string maxColor = (!this.IsTroopMaxExceeded()) ? string.Empty : "[#F0FF00]";
				this.troopNum.Text = string.Format("{0:d}/{1}{2:d}", nowTroops, maxColor, trainTroopCountMax);
				this.SetMaxIcon(nowTroops, trainTroopCountMax);
				this.prevTroopCount = nowTroops;
				// Called only on a change, so the bonus is recomputed only when the count differs.
				this.cardModel.UpdateTroopBonus(this.pair, nowTroops);
				if (this.OnTroopCountUpdated != null)
				{
					this.OnTroopCountUpdated.Invoke();
				}
			}
		}
	}

	private void CreateGauges()
	{
		if (this.troopGague == null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.troopGaugePrefab) as GameObject;
			gameObject.transform.parent = base.transform;
			gameObject.transform.localPosition = WarCardTroopView.GaugePositon;
			this.troopGague = gameObject.GetComponent<UIProgressBar>();
		}
	}

	private IEnumerator UpdatedTroops()
	{
		for (;;)
		{
			// Waits one frame, then carries on. UpdateTroopsParameters returns at once because the
			// gauge is only created in SetDetail.
			if (this.cardModel == null)
			{
				yield return null;
			}
			this.UpdateTroopsParameters();
			yield return new WaitForSeconds(this.updateInterval);
		}
	}

	private void SimpleMessageDialog(string message)
	{
		GameModel.Current.ShowDialog(message, new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok, delegate(string f)
		{
			GameModel.Current.CloseDialog();
		}, null), null);
	}

	/// <summary>
	/// At or above the maximum, the count moves to x 50 and the "Max" child is shown; below it, x
	/// 70 and hidden.
	/// </summary>
	private void SetMaxIcon(int troopCount, int maxTroopCount)
	{
		bool hide = false;
		Transform transform = base.gameObject.transform.FindChild("Max");
		Vector3 localPosition = this.troopNum.transform.localPosition;
		if (maxTroopCount <= troopCount)
		{
			localPosition.x = 50f;
			hide = false;
		}
		else
		{
			localPosition.x = 70f;
			hide = true;
		}
		this.troopNum.transform.localPosition = localPosition;
		if (transform != null)
		{
			transform.GetComponent<SimpleSprite>().Hide(hide);
		}
	}

	/// <summary>
	/// True when the war's troop max is lower than the card model's max.
	/// </summary>
	private bool IsTroopMaxExceeded()
	{
		return GameModel.Current.War.TrainTroopCountMax < this.cardModel.GetTrainTroopCountMax();
	}
}
