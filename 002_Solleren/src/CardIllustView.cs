/*
 * Shows a card's large illustration with its skill level and an optional voice button. Open stores
 * the card number and level, shows a placeholder material and starts an asynchronous illustration
 * load. When the texture arrives and the card number still matches, voices of category 1 are
 * preloaded. Only after that are the texture, level text and voice button applied and the loading
 * icon hidden. Tapping the card stops voices and hides the view, and the held illustration is
 * released on the next load or on destroy.
 */
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CardIllustView : MonoBehaviour
{
	private const int VOICE_CATEGORY_TYPE_PLAY_ILLLUST_VIEW = 1;

	[SerializeField]
	private SimpleSprite illustSprite;

	[SerializeField]
	private PackedSprite loadingIcon;

	[SerializeField]
	private SpriteText skillLevelTextSprite;

	[SerializeField]
	private UIButton cardButton;

	[SerializeField]
	private UIButton voiceButton;

	private Material cardIllustMaterial;

	/// <summary>
	/// -1 means nothing has been played yet. It is used to avoid starting a voice while the last
	/// one is still playing.
	/// </summary>
	private int playedVoiceId = -1;

	private bool hasVoice;

	/// <summary>
	/// The card number whose illustration reservation is held, so that each load is released once
	/// by UnloadCardIllust.
	/// </summary>
	private int? _lastCardNumber;

	private int CardNumber
	{
		get;
		set;
	}

	private int SkillLevel
	{
		get;
		set;
	}

	private void Awake()
	{
		this.cardButton.SetInputDelegate(new EZInputDelegate(this.OnCardTap));
		this.voiceButton.SetInputDelegate(new EZInputDelegate(this.OnVoiceButtonTap));
		// Stays hidden until the load callback applies hasVoice.
		this.voiceButton.Hide(true);
	}

	private void OnDestroy()
	{
		this.UnloadCardIllust();
	}

	public void Open(int cardNumber, int level, Material mat)
	{
		this.CardNumber = cardNumber;
		this.SkillLevel = level;
		this.LoadCardIllust(mat);
		Utility.SetActive(base.gameObject, true);
		this.voiceButton.Hide(true);
		// Only decides hasVoice; the button itself is revealed later, in the load callback.
		List<Solleren.TSS.RPC.VoiceMaster> voiceInfoList = GameModel.Current.Master.GetVoiceInfoList(new int?(this.CardNumber), new int?(1));
		if (voiceInfoList != null && 0 < voiceInfoList.Count)
		{
			this.hasVoice = true;
		}
		else
		{
			this.hasVoice = false;
		}
	}

	private void OnCardTap(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			SoundManager.Instance.StopVoiceForcibly(1f);
			Utility.SetActive(base.gameObject, false);
		}
	}

	private void OnVoiceButtonTap(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE)
		{
			List<Solleren.TSS.RPC.VoiceMaster> voiceInfoList = GameModel.Current.Master.GetVoiceInfoList(new int?(this.CardNumber), new int?(1));
			if (voiceInfoList == null || (voiceInfoList != null && voiceInfoList.Count <= 0))
			{
				return;
			}
			int count = voiceInfoList.Count;
			// Integer Random.Range excludes count, so index lies in 0..count-1.
			int index = UnityEngine.Random.Range(0, count);
			int voiceId = voiceInfoList[index].VoiceId;
			// A new voice starts only when none was played yet or the last one has finished;
			// otherwise the tap does nothing.
			if (this.playedVoiceId < 0 || !SoundManager.Instance.IsPlayingVoice(this.playedVoiceId))
			{
				SoundManager.Instance.PlayVoice(voiceId, 0.15f, 0.8f);
				this.playedVoiceId = voiceId;
			}
		}
	}

	private void UnloadCardIllust()
	{
		if (this._lastCardNumber.HasValue)
		{
			GameModel.Current.AssetLoader.UnloadCardIllustReserved(this._lastCardNumber.Value, "CardIllust_");
			this._lastCardNumber = null;
		}
	}

	private void LoadCardIllust(Material preMaterial)
	{
		this.illustSprite.renderer.material = preMaterial;
		this.illustSprite.SetUVs(new Rect(0f, 0f, 1f, 1f));
		// The level text is shown over the placeholder only for this material name.
		if (preMaterial.name == "CardDetailIllustMaterial")
		{
			this.SetSkillLevel(this.SkillLevel);
		}
		if (this.cardIllustMaterial == null)
		{
			this.cardIllustMaterial = (Resources.Load("Card/Materials/CardIllust") as Material);
		}
		this.loadingIcon.Hide(false);
		this.loadingIcon.PlayAnim(0);
		// Releases the previous reservation before taking a new one.
		this.UnloadCardIllust();
		int cardNumber = this.CardNumber;
		this._lastCardNumber = new int?(cardNumber);
		GameModel.Current.AssetLoader.GetCardIllust(cardNumber, "CardIllust_", delegate(Texture tex)
		{
			// Unity's overloaded comparison makes this false once the component is destroyed, and
			// the reservation from this load is released instead.
			if (this != null)
			{
				// Drops a texture from an earlier Open whose card number no longer matches.
				if (cardNumber == this.CardNumber)
				{
					SoundManager.Instance.PreloadVoiceCategory(new int?(this.CardNumber), new int?(1), delegate
					{
						this.SetCardIllust(new Rect(0f, 0f, 1f, 1f), tex);
						this.SetSkillLevel(this.SkillLevel);
						this.voiceButton.Hide(!this.hasVoice);
						this.loadingIcon.Hide(true);
					});
				}
			}
			else
			{
				this.UnloadCardIllust();
			}
		});
	}

	private void SetCardIllust(Rect rect, Texture tex)
	{
		this.illustSprite.renderer.material = this.cardIllustMaterial;
		this.illustSprite.renderer.material.mainTexture = tex;
		this.illustSprite.SetUVs(rect);
	}

	private void SetSkillLevel(int level)
	{
		// For rarity 5 or higher the level text gets a colour tag prefix.
		Solleren.TSS.RPC.CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(this.CardNumber);
		this.skillLevelTextSprite.Text = level.ToString();
		if ((int)cardMaster.Rarity >= 5)
		{
			this.skillLevelTextSprite.Text = "[#271400]" + level.ToString();
		}
	}
}
