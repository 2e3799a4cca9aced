/*
 * Renders a card's parameters: combat power with a rank icon, HP with gauge and recovery time, MP,
 * attack, speed, move, destroy, union count and limit-break level. It refreshes them every
 * updateInterval seconds while enabled. SetDetail stores the pair, model and bonus flag, then
 * shows or hides the limit-break row, creates the HP gauge once, sets the labels and calls
 * UpdateParam. SetDisplayBonus switches between base and bonus values and redraws. Each row is
 * found by child name: "UIText" for the label, "AlphamericText" for the value, and an optional
 * "Max" icon.
 */
using UnityEngine;
using Solleren.TSS.Constant;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Collections;

public class CardStatusDetailView : MonoBehaviour
{
	/// <summary>
	/// アビリティボーナス部分の色
	/// </summary>
	private const string AbilityBonusColor = "[#70FFA0]";

	/// <summary>
	/// 上限値がURのパラメータX現在値X座標
	/// </summary>
	private const float MaxParamPosX = 50f;

	/// <summary>
	/// 通常パラメータX現在値X座標
	/// </summary>
	private const float NormalParamPosX = 70f;

	[SerializeField] private GameObject hpGaugePrefab; // HPゲージのプレハブ

	[SerializeField] private SpriteText hpRecoveryTime;		// HP回復時間
	[SerializeField] private SimpleSprite combatPowerRankSprite;	// 戦闘力ランク
	[SerializeField] private GameObject combatPower; 		// パワー
	[SerializeField] private GameObject hpStatus; 			// H.P.
	[SerializeField] private GameObject mpStatus; 			// M.P.
	[SerializeField] private GameObject attackStatus; 		// 攻撃力
	[SerializeField] private GameObject speedStatus; 		// 速度
	[SerializeField] private GameObject moveStatus; 		// 移動力
	[SerializeField] private GameObject destroyStatus; 		// 破壊力
	[SerializeField] private GameObject unionCount; 		// 合成数
	[SerializeField] private GameObject limitBreakLevel;    // 限界突破レベル
	
	[SerializeField] private int updateInterval = 1; // 何秒おきに更新するか(秒単位)
	
	private CardModelBase cardModel;
	private CardMasterPair pair;
	
	private static readonly Vector3 hpGaugePositon = new Vector3 (0.0f, 91.0f, -0.1f);
	
	private bool displayBonus; // ボーナスの適応 true:適応, false:基礎 のみ
	
	/// <summary>
	/// Created once by CreateGauges; UpdateHpParameter skips the gauge while it is null.
	/// </summary>
	private UIProgressBar hpGague;
	
	void OnEnable ()
	{
		StartCoroutine ("UpdateStatus");
	}

	void OnDisable ()
	{
		StopCoroutine ("UpdateStatus");
		this.pair = null;
	}
	
	// 詳細情報をセットしデータ更新開始
	public void SetDetail (CardMasterPair pair, CardModelBase cardModel, bool displayBonus)
	{
		this.pair = pair;
		this.displayBonus = displayBonus;
		this.cardModel = cardModel;

		// The limit-break row is hidden when the master disables limit break, but UpdateParam
		// still writes its text.
		if (!pair.Master.LimitBreakEnabled)
		{
		    Utility.SetActiveRecursively(this.limitBreakLevel, false);
		}
		else
		{
		    Utility.SetActiveRecursively(this.limitBreakLevel, true);
		}

		CreateGauges();
		SetLabel();
		UpdateParam ();
	}

	public void SetDisplayBonus (bool bonus)
	{
		this.displayBonus = bonus;
		UpdateParam ();
	}

	/// <summary>
	/// ゲージ生成.
	/// </summary>
	private void CreateGauges ()
	{
		if (hpGague == null) {
			GameObject val = Instantiate (this.hpGaugePrefab) as GameObject;
			val.transform.parent = transform;
			val.transform.localPosition = hpGaugePositon;
			this.hpGague = val.GetComponent<UIProgressBar> ();
		}
	}
	
	/// <summary>
	/// パラメータ日本語変換
	/// </summary>
	private void SetLabel ()
	{
		SetLabel (combatPower, TermDefinition.Instance.CombatPower);
		SetLabel (hpStatus, TermDefinition.Instance.HP);
		SetLabel (mpStatus, TermDefinition.Instance.MP);
		SetLabel (attackStatus, TermDefinition.Instance.AttackPoint);
		SetLabel (speedStatus, TermDefinition.Instance.SpeedPoint);
		SetLabel (moveStatus, TermDefinition.Instance.MovePoint);
		SetLabel (destroyStatus, TermDefinition.Instance.DestroyPower);
		SetLabel (unionCount, TermDefinition.Instance.UnionCount);
		SetLabel (limitBreakLevel, TermDefinition.Instance.LimitBreak);
	}
	
	private IEnumerator UpdateStatus ()
	{
		while (true)
		{
			if (cardModel == null) {
				yield return null;
			}
			
			// The pair is null before SetDetail and after OnDisable; in that case this tick skips
			// the redraw.
			if (pair != null) {
				UpdateParam ();
			}
			yield return new WaitForSeconds (this.updateInterval);
		}
	}

	/// <summary>
	/// パラメータ更新
	/// </summary>
	public void UpdateParam ()
	{
		// 値取得
		UpdateCombatPower();

		// Combat power and HP have their own methods because they add a rank icon, a gauge and
		// recovery text to the plain value row.
		UpdateHpParameter();

		// パラメータ更新
		UpdateParameter(mpStatus, Solleren.TSS.RPC.CardCharacterMaster.CardParameter.MAX_MP);
		UpdateParameter(attackStatus, Solleren.TSS.RPC.CardCharacterMaster.CardParameter.ATTACK);
		UpdateParameter(speedStatus, Solleren.TSS.RPC.CardCharacterMaster.CardParameter.SPEED);
		UpdateParameter(moveStatus, Solleren.TSS.RPC.CardCharacterMaster.CardParameter.MOVE);
		UpdateParameter(destroyStatus, Solleren.TSS.RPC.CardCharacterMaster.CardParameter.DESTROY);
		
		// 合成数
		SetParam(unionCount, pair.Card.UnionCount.ToString(), false, false);
		// 限界突破レベル
		SetParam(limitBreakLevel, GameModel.Current.Union.GetLimitBreakLevelText(pair), false, false);
	}

	private void UpdateCombatPower()
	{
	    // 戦闘力を取得		
		var combatPowerValue = this.pair.Card.GetCombatPower(false);
		var combatPowerValueWarTactics = this.pair.Card.GetCombatPower(true);
		var combatPowerValueLimit = this.pair.Card.GetLimitCombatPower();
		// 戦闘力のランクを取得
		int combatPower = GameModel.Current.Master.GetCombatPowerRank(combatPowerValue);
		// 戦闘力ランクのスプライトUVを取得
	    if (combatPower >= Constants.CombatPowerRankIconUVs.Length)
	    {
	        // A rank past the end of the icon table uses the last icon. For example, rank 9 with 6
	        // icons gives index 5.
	        combatPower = Constants.CombatPowerRankIconUVs.Length - 1;
	    }
	    var uv = Constants.CombatPowerRankIconUVs[combatPower];
		// 戦闘力のスプライトUVを設定
		this.combatPowerRankSprite.SetUVs(uv);
		// 戦闘力オーバーフローしていたら赤
		var isLimit = this.pair.Card.IsWarTacticsEffectForCombatPower();
		var isMax = combatPowerValue >= combatPowerValueLimit;
		var combatPowerText = ParameterText(combatPowerValue, combatPowerValueWarTactics, isLimit);
	    SetParam(this.combatPower, combatPowerText, displayBonus, isMax);
	}

	
	/// <summary>
	/// HPパラメータ更新
	/// </summary>
	private void UpdateHpParameter ()
	{
		// HPゲージと数値のUI更新
		int hp = cardModel.GetNowHp (pair.Card.CardId);
		int maxHp = cardModel.GetMaxHp (pair.Card.CardId);
        // Cleared first so that old text does not stay once HP is full or the gauge is hidden.
        hpRecoveryTime.Text = string.Empty;

        if (hp < maxHp && !cardModel.IsHpGaugeHide(displayBonus)) {
			string recoveryTimeFormat = TermDefinition.Instance.RecoveryRemainingTime;
			string recoveryNearFormat = TermDefinition.Instance.RecoveryRemainingWarning;
			string hpRecoveryTimeText = cardModel.SetRecoveryTime(pair.Card.CardId, pair.Card.FullRecoveryHpDate, recoveryTimeFormat, recoveryNearFormat, pair.Card.IsBoostRecoveryHp);
			hpRecoveryTime.Text = hpRecoveryTimeText;
        }
		
		string hpText = ParameterText(CardCharacterMaster.CardParameter.MAX_HP);
		// The colour-tagged HP text is passed to the model together with the pair and mode. The
		// string the model returns is what gets displayed.
		string val = cardModel.GetHpText (pair, displayBonus, hpText);
		bool isLimit = IsLimitParameter (CardCharacterMaster.CardParameter.MAX_HP);
		
		SetParam (hpStatus, val, displayBonus, isLimit);
		
		if (hpGague != null) {
			hpGague.Value = cardModel.GetHpRate (pair, displayBonus);
			// The gauge's fill and visibility both follow the current display mode.
			hpGague.Hide (cardModel.IsHpGaugeHide (displayBonus));
		}
	}

	/// <summary>
	/// パラメータ更新
	/// </summary>
	private void UpdateParameter (GameObject instance, CardCharacterMaster.CardParameter index)
	{
		bool isLimit = IsLimitParameter (index);
		string text = ParameterText (index);

		SetParam (instance, text, displayBonus, isLimit);
	}

	private bool IsLimitParameter(CardCharacterMaster.CardParameter statusParameter)
	{
		double cardStatus = this.pair.Card.GetBaseStatus(statusParameter);
		double limitCardParameter = this.pair.Card.GetLimitCardParameter(statusParameter);
		// Always compares the base status, whatever the mode, so reaching the limit depends only
		// on base values.
		return cardStatus >= limitCardParameter;
	}

	private string ParameterText (CardCharacterMaster.CardParameter statusParameter)
	{
		double baseStatus = this.pair.Card.GetBaseStatus(statusParameter);
		// Falls back to the base value when no bonus value exists. For the ability bonus, only
		// whether it exists matters here, not its amount.
		double troopBonus = this.pair.Card.GetBonusStatus(statusParameter) ?? baseStatus;
		double? abilityBouns = this.pair.Card.GetAbilityBouns(statusParameter);
		bool warTacticsEffect = this.pair.Card.IsWarTacticsEffect(statusParameter);
		return CreateVal(baseStatus, troopBonus, abilityBouns.HasValue, warTacticsEffect, CardCharacterMaster.IsDouble(statusParameter));
	}

	private string ParameterText (double val, double troopBonus, bool warTacticsEffect)
	{
		// Used for combat power. It has no ability-bonus colour and always shows a whole number.
		return CreateVal(val, troopBonus, false, warTacticsEffect, false);
	}

	private string CreateVal (double baseStatus, double troopBonus, bool abilityBonus, bool warTacticsEffect, bool isDouble)
	{
		// Tag precedence: bonus mode with war tactics first, then bonus mode, then an ability
		// bonus (which can only show in base mode), then the default tag.
		string format = "[#FFFFFF]";
		if (displayBonus && warTacticsEffect) {
			format = "[#F0FF00]";
		} else if (displayBonus) {
			format = "[#E495FF]";
		} else if (abilityBonus) {
			format = AbilityBonusColor;
		}

		// Bonus mode shows the bonus value and base mode shows the base value. Parameters marked
		// as double show one decimal place through the "0.0" format, and all others show the
		// zero-digit result.
		double baseOrBonusStatusValue = displayBonus ? troopBonus : baseStatus;
		var integerPart = Constants.ToRoundDown(baseOrBonusStatusValue, 0).ToString();
		var decimalPart = Constants.ToRoundDown(baseOrBonusStatusValue, 1).ToString("0.0");
        var statusText = isDouble ? decimalPart : integerPart;

        return format + statusText;
	}

	/// <summary>
	/// パラメータ日本語変換
	/// </summary>
	private void SetLabel (GameObject target, string text)
	{
		// FindChild looks only at direct children by name; rows without a "UIText" child keep
		// their label unchanged.
		var label = target.transform.FindChild ("UIText");
		if (label != null) {
			label.GetComponent<SpriteText> ().Text = text;
		}
	}

	/// <summary>
	/// パラメータ値設定
	/// </summary>
	private void SetParam (GameObject target, string text, bool bonus, bool isLimit)
	{
		// Every row passed here must have an "AlphamericText" child, because the result is used
		// with no null check.
		var value = target.transform.FindChild ("AlphamericText").GetComponent<SpriteText> ();
		var pos = value.transform.localPosition;
		if (bonus) {
			// In bonus mode the value always sits at x 70 and the MAX icon is hidden, even when
			// the base value is at its limit.
			pos.x = NormalParamPosX;
			SetMaxIcon (target, true);
		} else {
			// In base mode a capped value moves to x 50 to make room for the MAX icon, which is
			// shown only then.
			pos.x = isLimit ? MaxParamPosX : NormalParamPosX;
			SetMaxIcon (target, !isLimit);
		}
		value.transform.localPosition = pos;
		value.Text = text;
	}

	/// <summary>
	/// MAXアイコン部の表示切り替え
	/// </summary>
	private void SetMaxIcon (GameObject target, bool hide)
	{
		var icon = target.transform.FindChild ("Max");
		if (icon != null) {
			icon.GetComponent<SimpleSprite> ().Hide (hide);
		}
	}
}
