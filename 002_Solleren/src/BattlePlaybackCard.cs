/*
 * One card thumbnail in a battle replay, animated as report events arrive. SetData must be called
 * first: it clears leftover effects, stores the playback speed, seeds the HP counters and fills
 * the thumbnail from master data. It shows a secret-parameter text in place of combat power or
 * troop count when either is missing or overflows. Afterwards ReceiveDamage, ReceiveStatusEffect,
 * InvokeAction and Die play animations scaled by the shared speed object and pass a completion
 * callback on, so a task can wait for the animation. Damage lowers the stored HP and tweens the HP
 * bar from the old ratio to the new one.
 */
using System;
using System.Collections;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using RPC = Solleren.TSS.RPC;
using UnityEngine;

public class BattlePlaybackCard : CardThumbnailViewBase
{
    /// <summary>
    /// Seconds for the HP bar tween at normal speed; at double speed HpBarAnimationTime gives 0.5 /
    /// 2 = 0.25.
    /// </summary>
    private const float hpBarAnimationTimeBase = 0.5f;

    [SerializeField] GameObject invocationEffectPrefab;
    [SerializeField] GameObject statusEffectPrefab;
    [SerializeField] GameObject cardThumbnailContainer;
    [SerializeField] GameObject effectContainer;
    [SerializeField] SimpleSprite whiteCover;
    [SerializeField] GameObject hitEffectParticles;
    [SerializeField] GameObject positiveStatusEffectParticles;
    [SerializeField] GameObject negativeStatusEffectParticles;
    [SerializeField] GameObject passiveStatusEffectParticles;
    [SerializeField] GameObject damageTextEffectPrefab;

    BattlePlaybackSpeed speed;
    /// <summary>
    /// Running HP, lowered by each ReceiveDamage. Divided by maxHp, it gives the ratio drawn on the
    /// HP bar.
    /// </summary>
    int currentHp;
    int maxHp;
    BattlePlaybackDamageTextEffect damageTextEffect;
    /// <summary>
    /// Local offset of the single reused damage text effect inside the effect container.
    /// </summary>
    static readonly Vector3 damageTextEffectPosition = new Vector3(10, -32, 0);

    public int Id { get; private set; }
    public BattleReportModel.Stand Stand { get; private set; }

    float HpBarAnimationTime { get { return this.speed.CalculateTime(hpBarAnimationTimeBase); } }
    /// <summary>
    /// Float division gives the bar ratio; for example, 300 of 1200 HP gives 0.25.
    /// </summary>
    float CurrentHpRate { get { return (float)this.currentHp / (float)this.maxHp; } }

    protected override void SubscribeModel(GameModel.ChildModels model)
    {
    }

    protected override void UnsubscribeModel(GameModel.ChildModels model)
    {
    }

    public void SetData(BattlePlaybackSpeed speed, bool isNpc, RPC.BattleReportCardInfo info, BattleReportModel.Stand stand)
    {
        // Resetting first destroys effect objects and clears the flash left by an earlier SetData
        // on this card.
        Reset();
        // The damage text effect is created on the first call only; every call hides it.
        SetUpDamageTextEffect();

        this.speed = speed;
        this.currentHp = info.BattleStartHp;
        this.maxHp = info.BattleStartMaxHp;
        
        this.Id = info.CardId;
        this.Stand = stand;

        ICardCharacterMaster cardCharacterMaster;
        // NPC cards and player cards come from different master tables, and both provide the
        // character fields used below.
        if (isNpc)
        {
            var npcCardMaster = GameModel.Current.Master.GetNPCCardMaster(info.CardNumber);
            cardCharacterMaster = npcCardMaster;
        }
        else
        {
            var cardMaster = GameModel.Current.Master.GetCardMaster(info.CardNumber);
            cardCharacterMaster = cardMaster;
        }

        Utility.SetActive(this.MoveTypeLabel.gameObject, false);
        LoadThumbnailIllust(cardCharacterMaster.CharacterId);
        SetElement(cardCharacterMaster.Element);
        SetFrame(cardCharacterMaster.Rarity);
        SetCost((int)cardCharacterMaster.Cost);
        
        SetHpBar(CurrentHpRate, GameModel.Current.User.RequiredHpRatioForDeck);
        // Combat power is shown only when present and not flagged as overflow. Otherwise the rank
        // icon is set to the count of ranks and the text shows the secret-parameter term.
        if (info.CombatPower.HasValue && !CheckCombatPowerOverflow(info.CombatPower.Value))
        {
            int combatPower = info.CombatPower.Value;
            var rank = GameModel.Current.Master.GetCombatPowerRank(combatPower);
            // A null max flag counts as false.
            var isMaxCombatPower = info.IsMaxCombatPower != null ? info.IsMaxCombatPower.Value : false;
            SetRankIcon(rank);
            SetCombatPowerText(combatPower, isMaxCombatPower);
        }
        else
        {
            var maxRank = GameModel.Current.Master.CombatPowerRanks.Count;
            SetRankIcon(maxRank);
            SetCombatPowerText(TermDefinition.Instance.BattlePlaybackSecretParameter);
        }

        if (info.Morale.HasValue)
        {
            SetMoraleBar(info.Morale.Value);
        }
        else
        {
            // Missing morale is drawn as 100.
            SetMoraleBar(100);
        }

        // Troop count follows the same rule as combat power: the number is shown only when present
        // and not flagged as overflow, otherwise the secret-parameter term appears.
        if (info.TroopCount.HasValue && !CheckTroopCountOverflow(info.TroopCount.Value))
        {
            SetTroopText(false, info.TroopCount.Value, false);
        }
        else
        {
            SetTroopText(TermDefinition.Instance.BattlePlaybackSecretParameter);
        }
    }

    public void ReceiveDamage(int damage, BattleReportModel.HitStatus hitStatus, Action callback)
    {
        // The damage text effect receives the callback, so the caller continues when the text
        // animation ends, not when the card animation or HP tween ends.
        damageTextEffect.StartAnimation(damage, speed.Speed, hitStatus, callback);
        AnimationUtility.SetSpeedToParticlesIn(hitEffectParticles, speed.Speed);

        // A miss plays only the miss animation with no particles; Critical and Hit also fire the
        // hit particles. A status not listed here plays no card animation.
        switch (hitStatus)
        {
            case BattleReportModel.HitStatus.Miss:
                this.animation.Play("CardMissEffect");
                break;
            case BattleReportModel.HitStatus.Critical:
                this.animation.Play("CardCriticalHitEffect");
                AnimationUtility.PlayParticlesIn(hitEffectParticles);
                break;
            case BattleReportModel.HitStatus.Hit:
                this.animation.Play("CardHitEffect");
                AnimationUtility.PlayParticlesIn(hitEffectParticles);
                break;
        }

        // The tween runs even with zero damage, as the factory passes for a miss; it then goes
        // from and to the same ratio.
        StartHpBarAnimation(damage);
    }
    
    public void ReceiveStatusEffect(string text, int effectType, int index, Action callback)
    {
        // Each status effect is a new instance in the effect container, placed by index, and it
        // stays there until Reset destroys it.
        var effect = effectContainer.InstantiateGetComponent<BattlePlaybackStatusEffect>(statusEffectPrefab);
        effect.SetPositionByIndex(index);
        effect.StartAnimation(text, this.speed.Speed, (BattleReportModel.EffectType)effectType, callback);

        // Only positive and negative effects play particles; other effect types show the text
        // alone.
        switch ((BattleReportModel.EffectType)effectType)
        {
            case BattleReportModel.EffectType.Positive:
                AnimationUtility.SetSpeedToParticlesIn(positiveStatusEffectParticles, speed.Speed);
                AnimationUtility.PlayParticlesIn(positiveStatusEffectParticles);
                break;
            case BattleReportModel.EffectType.Negative:
                AnimationUtility.SetSpeedToParticlesIn(negativeStatusEffectParticles, speed.Speed);
                AnimationUtility.PlayParticlesIn(negativeStatusEffectParticles);
                break;
        }
    }

    public void PlayPassiveStatusEffectParticles()
    {
        AnimationUtility.SetSpeedToParticlesIn(passiveStatusEffectParticles, speed.Speed);
        AnimationUtility.PlayParticlesIn(passiveStatusEffectParticles);
    }

    public void Die(Action callback)
    {
        // The clip speed is set before the task is created, so the death animation plays at replay
        // speed; the callback runs when that task completes.
        this.animation["CardDeadEffect"].speed = this.speed.Speed;

        var task = AnimationUtility.CreateAnimationTask(this.animation, "CardDeadEffect");
        task.OnComplete((t) => {
            callback();
        });
        GameModel.Current.StartTask(task);
    }

    public void InvokeAction(string actionName, int index, Action callback)
    {
        // The action animation is scaled to replay speed the same way, but the invocation text
        // effect, not this animation, runs the callback.
        this.animation["CardActionEffect"].speed = this.speed.Speed;
        this.animation.Play("CardActionEffect");

        var effect = effectContainer.InstantiateGetComponent<BattlePlaybackInvocationEffect>(invocationEffectPrefab);
        effect.SetPositionByIndex(index);
        effect.StartAnimation(actionName, this.speed.Speed, callback);
    }

    void SetUpDamageTextEffect()
    {
        if (this.damageTextEffect == null)
        {
            this.damageTextEffect = this.effectContainer.InstantiateGetComponent<BattlePlaybackDamageTextEffect>(this.damageTextEffectPrefab);
            this.damageTextEffect.transform.localPosition = damageTextEffectPosition;
        }
        this.damageTextEffect.Hide();
    }

    void StartHpBarAnimation(int damage)
    {
        // The old ratio is read before HP drops. For example, with 1200 max HP, 600 current HP and
        // 300 damage, the bar tweens from 0.5 to 0.25.
        var fromRatio = CurrentHpRate;
        this.currentHp -= damage;

        var hash = new Hashtable();
        hash.Add("from", fromRatio);
        hash.Add("to", CurrentHpRate);
        hash.Add("time", HpBarAnimationTime);
        hash.Add("easetype", iTween.EaseType.easeInOutExpo);
        // iTween calls OnUpdateHpBar on this object by name with each value between the two
        // ratios, so that method must keep its name and float parameter.
        hash.Add("onupdate", "OnUpdateHpBar");
        iTween.ValueTo(gameObject, hash);
    }

    void OnUpdateHpBar(float value)
    {
        SetHpBar(value, GameModel.Current.User.RequiredHpRatioForDeck);
    }

    /// <summary>
    /// ステータスをリセットする.
    /// </summary>
    void Reset()
    {
        this.cardThumbnailContainer.transform.localPosition = new Vector3(0, 0, 0);
        this.cardThumbnailContainer.transform.localScale = new Vector3(1, 1, 1);
        // Sets the white flash tint's alpha to zero, which clears any flash left by an earlier
        // animation.
        this.whiteCover.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0));
        AnimationUtility.ResetParticlesIn(this.hitEffectParticles);
        AnimationUtility.ResetParticlesIn(this.positiveStatusEffectParticles);
        AnimationUtility.ResetParticlesIn(this.negativeStatusEffectParticles);
        AnimationUtility.ResetParticlesIn(this.passiveStatusEffectParticles);

        // Only invocation and status effect instances are found and destroyed here; the reused
        // damage text effect is a different component type and is not matched.
        var invocationEffectList = effectContainer.GetComponentsInChildren<BattlePlaybackInvocationEffect>();
        foreach (var invocationEffect in invocationEffectList)
        {
            GameObject.Destroy(invocationEffect.gameObject);
        }

        var statusEffectList = effectContainer.GetComponentsInChildren<BattlePlaybackStatusEffect>();
        foreach (var statusEffect in statusEffectList)
        {
            GameObject.Destroy(statusEffect.gameObject);
        }
    }
}
