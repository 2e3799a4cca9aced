/*
 * Shows a card's morale as a gauge, a number and a recovery-time label, and refreshes them on a
 * timer while the object is enabled. SetDetail stores the card pair and model. When the view
 * status allows morale, it creates the gauge once and draws it at once. The coroutine started in
 * OnEnable then calls UpdateMorale every updateInterval seconds. OnDisable stops the coroutine and
 * clears the pair, so UpdateMorale does nothing until SetDetail runs again.
 */
using UnityEngine;
using Solleren.TSS.Models;
using System.Collections;

public class CardMoraleView : MonoBehaviour
{
	[SerializeField] private GameObject moraleGaugePrefab;
	[SerializeField] private SpriteText moraleLabel;
	[SerializeField] private SpriteText moraleValue;
	[SerializeField] private SpriteText moraleRecoveryTime;
	private CardModelBase cardModel;
	private CardMasterPair pair;
	private static readonly Vector3 moraleGaugePositon = new Vector3 (0.0f, -134.0f, -2.0f);
	/// <summary>
	/// Created once by CreateGauges and reused; while it is null, UpdateMorale returns without
	/// drawing.
	/// </summary>
	private UIProgressBar moraleGague;
	
	[SerializeField] private int updateInterval = 1; // 何秒おきに更新するか(秒単位)
			
	void OnEnable ()
	{
		StartCoroutine ("UpdateStatus");
	}

	void OnDisable ()
	{
		StopCoroutine ("UpdateStatus");
		this.pair = null;
	}

	private IEnumerator UpdateStatus ()
	{
		while (true)
		{
			if (cardModel == null || moraleGague == null) {
				yield return null;
			}
			UpdateMorale ();
			yield return new WaitForSeconds (this.updateInterval);
		}
	}

	public void SetDetail (CardMasterPair pair, CardModelBase cardModel, CardDetailViewStatus viewStatus)
	{
		this.pair = pair;
		this.cardModel = cardModel;
		this.moraleLabel.Text = TermDefinition.Instance.Morale;

		if (viewStatus.Morale) {
			this.CreateGauges ();
			this.UpdateMorale ();
		}
	}

	private void CreateGauges ()
	{
		if (moraleGague == null) {
			// The gauge is parented to this view at a fixed local offset, so it moves with the
			// view.
			GameObject val = Instantiate (this.moraleGaugePrefab) as GameObject;
			val.transform.parent = this.transform;
			val.transform.localPosition = moraleGaugePositon;
			this.moraleGague = val.GetComponent<UIProgressBar> ();
		}
	}

	/// <summary>
	/// ゲージの更新.
	/// </summary>
	public void UpdateMorale ()
	{
		if (moraleGague == null) {
			return;
		}

		// The pair is null before SetDetail and after OnDisable, and then the view keeps its last
		// drawn values.
		if (pair == null) {
			return;
		}

		int hp = cardModel.GetNowMorale (pair.Card.CardId);
		string recoveryTimeFormat = TermDefinition.Instance.RecoveryRemainingTime;
		string recoveryNearFormat = TermDefinition.Instance.RecoveryRemainingWarning;
		string hpRecoveryTimeText = cardModel.SetRecoveryTime(pair.Card.CardId, pair.Card.FullRecoveryMoraleDate, recoveryTimeFormat, recoveryNearFormat, pair.Card.IsBoostRecoveryMorale);
		// The recovery time is shown only while morale is below 100; at 100 or more the label is
		// emptied.
		this.moraleRecoveryTime.Text = hp < 100 ? hpRecoveryTimeText : string.Empty;

		// Morale on a 0–100 scale maps to the gauge's 0–1 range, e.g. 75 gives 0.75.
		this.moraleGague.Value = hp * 0.01f;
		this.moraleValue.Text = hp.ToString ();
	}
}
