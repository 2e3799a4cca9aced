/*
 * Runs a box lottery animation on a set of card views, then hands the actual draw to a registered
 * delegate. StartEffect creates or restores the cards, resets every visual and loads the candidate
 * data. It then chains callbacks: marked cards are removed, the cards flip one by one, shuffle
 * into a stack and are laid out in a grid, and only then can a card be tapped. The tap calls the
 * draw delegate, whose int result drives the result card flip, the background and the rarity
 * message. iTween's completion of that message shows the close button, which hides the view and
 * runs the close delegate.
 */
using Solleren.TSS.RPC;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxLotEffectView : MonoBehaviour
{
	/// <summary>
	/// The draw handler receives a callback and must invoke it with the drawn lot type; OnPressCard
	/// supplies a callback that starts the result animation.
	/// </summary>
	public delegate void DrawDelegate(Action<int> callback);

	/// <summary>
	/// These numeric values are what the draw callback delivers as an int. StartResultEffect casts
	/// that int back to this enum, and ShowResultMessage recognises only these three.
	/// </summary>
	public enum BoxLotType
	{
		Normal = 110,
		Rare = 120,
		SuperRare = 130
	}

	/// <summary>
	/// False from Reset until the lineup animation ends, and cleared again on the first tap, so
	/// only one card per run can start a draw.
	/// </summary>
	private bool IsTouchable { get; set; }

	private const int boxLotCardsCount = 8;
	private const int cardAreaWidth = 368;
	private const float chosenCardPositionY = 300f;

	[SerializeField]
	private GameObject boxLotCardsWrapper;
	[SerializeField]
	private BoxLotCardView boxLotCardPrefab;
	[SerializeField]
	private BoxLotCardView boxLotCardResult;
	[SerializeField]
	private SimpleSprite modalScreen;
	[SerializeField]
	private SimpleSprite backgroundEffect;
	[SerializeField]
	private UIButton closeButton;
	[SerializeField]
	private SpriteText message;
	[SerializeField]
	private SimpleSprite resultMessage;
	[SerializeField]
	private ParticleSystem resultMessageParticle;
	[SerializeField]
	private BoxLotEffectBonusView bonusEffect;

	private readonly Vector3 cardBasePosition = new Vector3(-184f, 28f, 0);
	private readonly Vector3 cardCenterPosition = new Vector3(0f, 0f, 0);
	private readonly Vector3 resultCardPosition = new Vector3(0f, 265f, -1.2f);
	private readonly Vector3 resultCardCenterPosition = new Vector3(0f, -3f, -1.2f);
	/// <summary>
	/// The negative y makes each later line of the layout go down the screen; x is the horizontal
	/// step between cards.
	/// </summary>
	private readonly Vector2 cardSize = new Vector2(112, -105);
	/// <summary>
	/// Each rect selects the region of the result message sprite's texture for one rarity;
	/// ShowResultMessage picks one by lot type.
	/// </summary>
	private readonly Rect resultMessageSuperRareUV = new Rect(0f, 0.69433594f, 0.703125f, 0.11328125f);
	private readonly Rect resultMessageRareUV = new Rect(0f, 0.5810547f, 0.703125f, 0.11328125f);
	private readonly Rect resultMessageNormalUV = new Rect(0f, 0.46777344f, 0.703125f, 0.11328125f);

	private DrawDelegate drawDelegate;
	private Action closeDelegate;

	/// <summary>
	/// Keeps every created view for reuse across runs, whereas boxLotCards is the working list that
	/// RemoveCards shrinks during a run.
	/// </summary>
	private List<BoxLotCardView> boxLotCardsCache = new List<BoxLotCardView>();
	private List<BoxLotCardView> boxLotCards = new List<BoxLotCardView>();

	void Start()
	{
		this.closeButton.Text = TermDefinition.Instance.GoToBoxLot;
		this.closeButton.SetInputDelegate(this.OnPressCloseButton);
	}

	/// <summary>
	/// ボックスガシャ演出を開始
	/// </summary>
	public void StartEffect(List<BoxCandidate> boxCandidates)
	{
		Utility.SetActiveRecursively(gameObject, true);
		// CreateCards must run first so that Reset and SetBoxCandidates act on the full restored
		// list; SetBoxCandidates follows Reset, which flips every card back and repositions it.
		this.CreateCards();
		this.Reset();
		this.SetBoxCandidates(boxCandidates);

		// Each stage receives the next one as its completion callback, so the stages run strictly
		// in sequence and touch is enabled only after LineUpCards reports that all cards are in
		// place.
		this.PlayBonusEffect(() =>
		{
			this.ReverseCards(() =>
			{
				this.ShuffleCards(() =>
					{
						this.LineUpCards(this.OnFirstEffectEnd);
					});
			});
		});
	}

	/// <summary>
	/// ガシャを引くための処理を登録する
	/// </summary>
	/// <param name="del"></param>
	public void SetDrawDelegate(DrawDelegate del)
	{
		// Handlers are combined, not replaced. At least one must be registered before a card is
		// tapped, because OnPressCard invokes it without a null check.
		this.drawDelegate += del;
	}

	/// <summary>
	/// 演出後の処理を登録する
	/// </summary>
	/// <param name="del"></param>
	public void SetCloseDelegate(Action del)
	{
		this.closeDelegate += del;
	}

	/// <summary>
	/// ガシャの結果演出を開始
	/// </summary>
	/// <param name="chosenCard"></param>
	/// <param name="boxLotType"></param>
	private void StartResultEffect(BoxLotCardView chosenCard, int boxLotType)
	{
		// Keeps the card's x and z and lifts it to the fixed height of 300.
		Vector3 chosenCardPosition = new Vector3(chosenCard.transform.localPosition.x, chosenCardPositionY, chosenCard.transform.localPosition.z);
		// ガシャを引いたカードを移動
		chosenCard.MoveTo(chosenCardPosition, iTween.EaseType.easeOutExpo, 0.5f, 0, () =>
		{
			// Shifts the modal screen one unit along negative z from where it is; Reset puts it
			// back at the local origin before each run, so the shift does not build up.
			this.modalScreen.transform.Translate(new Vector3(0, 0, -1f));

			// 演出用のカードを移動して表示
			this.boxLotCardResult.SetData(boxLotType, false);

			// The result card starts at resultCardPosition, set by Reset, and slides close to the
			// centre before flipping.
			this.boxLotCardResult.MoveTo(resultCardCenterPosition, iTween.EaseType.easeOutExpo, 0.5f, 0f, () =>
			{
				this.boxLotCardResult.Reverse(iTween.EaseType.easeOutExpo, 0.5f, 0.7f, () =>
				{
					this.ShowBackgroundEffect();
					// The int from the draw delegate is cast straight to BoxLotType; any other
					// value leaves the message sprite's UVs unchanged.
					this.ShowResultMessage((BoxLotEffectView.BoxLotType)boxLotType);
				});
			});

		});
	}

	/// <summary>
	/// 演出状態をリセット
	/// </summary>
	private void Reset()
	{
		this.message.Text = string.Empty;
		// Zero scale lets ShowResultMessage grow the message from nothing up to 1.1.
		this.resultMessage.transform.localScale = new Vector3(0, 0, 0);
		this.resultMessage.gameObject.SetActive(false);
		this.bonusEffect.Reset();
		for (int i = 0; i < this.boxLotCards.Count; i++)
		{
			// 全てのカードの床配を裏にし、初期位置に戻す
			BoxLotCardView card = boxLotCards[i];
			card.Reverse(false);
			// Uses the current list size, so the positions follow whichever cards CreateCards
			// restored.
			card.transform.localPosition = GetLineUpCardPosition(i);
		}
		this.backgroundEffect.transform.localScale = new Vector3(0, 0, 0);
		this.backgroundEffect.gameObject.SetActive(false);
		this.resultMessageParticle.gameObject.SetActive(false);

		// 結果用のカードを裏にして初期位置に戻す
		this.boxLotCardResult.transform.localPosition = this.resultCardPosition;
		this.boxLotCardResult.Reverse(true);
		this.boxLotCardResult.ChangeFrontImage(BoxLotCardView.ImageType.SuperRare);
		this.boxLotCardResult.ChangeReverseImage(BoxLotCardView.ImageType.Reverse);

		this.modalScreen.transform.localPosition = new Vector3(0, 0, 0);
		this.closeButton.gameObject.SetActive(false);
		this.IsTouchable = false;
	}

	/// <summary>
	/// ボックスガシャの抽選予定のカードを設定
	/// </summary>
	/// <param name="boxCandidates"></param>
	private void SetBoxCandidates(List<BoxCandidate> boxCandidates)
	{
		// Candidates are matched by position to the current card list, so the list passed in must
		// hold at least as many entries as there are cards, or the indexing throws.
		for (int i = 0; i < this.boxLotCards.Count; i++)
		{
			BoxCandidate candidate = boxCandidates[i];
			this.boxLotCards[i].SetData(candidate.LotType, candidate.Remove);
		}
	}

	/// <summary>
	/// 引いたカードの背景にエフェクトを表示する
	/// </summary>
	private void ShowBackgroundEffect()
	{
		// The empty callback means nothing waits for the shine to finish.
		this.boxLotCardResult.Shine(iTween.EaseType.linear, 0.4f, 0f, () =>
		{
		});
		this.backgroundEffect.gameObject.SetActive(true);
		this.backgroundEffect.animation.Play("Rotation");
		Hashtable ht = new Hashtable();
		ht.Add("x", 1f);
		ht.Add("y", 1f);
		ht.Add("time", 0.5f);
		ht.Add("easetype", iTween.EaseType.easeOutExpo);
		// Grows the background from the zero scale set in Reset to 1 over 0.5 seconds.
		iTween.ScaleTo(this.backgroundEffect.gameObject, ht);
	}

	/// <summary>
	/// カードの当たり度を示すメッセージを表示
	/// </summary>
	/// <param name="boxLotType"></param>
	private void ShowResultMessage(BoxLotEffectView.BoxLotType boxLotType)
	{
		switch (boxLotType)
		{
			case BoxLotEffectView.BoxLotType.Normal:
				this.resultMessage.SetUVs(this.resultMessageNormalUV);
				break;
			case BoxLotEffectView.BoxLotType.Rare:
				this.resultMessage.SetUVs(this.resultMessageRareUV);
				break;
			case BoxLotEffectView.BoxLotType.SuperRare:
				this.resultMessage.SetUVs(this.resultMessageSuperRareUV);
				break;
			default:
				break;
		}

		this.resultMessage.gameObject.SetActive(true);
		Hashtable ht = new Hashtable();
		ht.Add("delay", 0.3f);
		ht.Add("x", 1.1f);
		ht.Add("y", 1.1f);
		ht.Add("time", 0.5f);
		ht.Add("easetype", iTween.EaseType.easeOutBounce);
		// After the bounce, iTween sends OnEffectEnd to this object with the lot type as its
		// argument, which ends the result sequence.
		ht.Add("oncompletetarget", gameObject);
		ht.Add("oncomplete", "OnEffectEnd");
		ht.Add("oncompleteparams", boxLotType);
		iTween.ScaleTo(this.resultMessage.gameObject, ht);
	}

	/// <summary>
	/// カードを集めた時の座標を返す
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	private Vector3 GetCenteredCardPosition(int index)
	{
		// Stacks the cards with a small diagonal offset and a z that rises with the index. For
		// example, index 3 gives (6, -6, 0.03).
		return cardCenterPosition + new Vector3(index * 2, index * -2, index * 0.01f);
	}

	/// <summary>
	/// 並べた時のカードの座標を返す
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	private Vector3 GetLineUpCardPosition(int index)
	{
		// lineUpRows is the number of cards in one horizontal line: the whole count when there are
		// four or fewer, otherwise half the count rounded up. Both 8 and 7 cards give 4.
		int lineUpRows = boxLotCards.Count <= 4 ? boxLotCards.Count : (boxLotCards.Count / 2) + (boxLotCards.Count % 2);
		// lineUpColumns is the number of lines, the count divided by cards per line and rounded
		// up; 8 or 7 cards give 2.
		int lineUpColumns = boxLotCards.Count / lineUpRows;
		if (boxLotCards.Count % lineUpRows > 0)
		{
			lineUpColumns++;
		}

		// Slot within the line and line number; for 8 cards, index 5 gives column 1 and row 1.
		int column = index % lineUpRows;
		int row = index / lineUpRows;
		// On the last line, when the count does not divide evenly by the number of lines, the line
		// is shifted to centre the shorter row. With 7 cards the second line gets 7 % 2 = 1.
		int staggerCardCount = row + 1 == lineUpColumns && boxLotCards.Count % lineUpColumns != 0 ? boxLotCards.Count % lineUpColumns : 0;
		// Centres the line inside the 368-wide area. With 8 cards and no stagger, x = (368 - 112 *
		// 3) / 2 = 16. For the second line of 7 cards, x = (368 - 112 * 2) / 2 = 72.
		float x = (cardAreaWidth - cardSize.x * ((lineUpRows - 1) - staggerCardCount)) / 2;
		float yOffset = 0f;
		// A single line is dropped by half a card height; for example, 3 cards give y = -52.5.
		if (lineUpColumns == 1)
		{
			// 行がない場合
			yOffset = cardSize.y / 2;
		}

		// The two-argument Vector3 leaves z at 0. For 8 cards, index 5 ends at (-184 + 16 + 112,
		// 28 - 105) = (-40, -77, 0).
		return cardBasePosition + new Vector3(x + (cardSize.x * column), yOffset + (cardSize.y * row));
	}

	/// <summary>
	/// カードを生成する
	/// </summary>
	private void CreateCards()
	{
		// When all eight views already exist, the working list is refilled from the cache, which
		// brings back cards that RemoveCards took out in an earlier run.
		if (this.boxLotCardsCache.Count == boxLotCardsCount)
		{
			boxLotCards = boxLotCardsCache.GetRange(0, boxLotCardsCache.Count);
		}
		else
		{
			for (int i = 0; i < boxLotCardsCount; i++)
			{
				var card = Instantiate(this.boxLotCardPrefab) as BoxLotCardView;
				card.GetComponent<UIButton>().SetInputDelegate(this.OnPressCard);
				card.transform.parent = boxLotCardsWrapper.transform;
				// Initial grid of four per row; Reset overwrites it with the computed lineup
				// position.
				card.transform.localPosition = cardBasePosition + new Vector3(cardSize.x * (i % 4), cardSize.y * (i / 4), 0);
				this.boxLotCards.Add(card);
				this.boxLotCardsCache.Add(card);
			}
		}
	}

	/// <summary>
	/// カードをシャッフル演出を表示する
	/// </summary>
	/// <param name="callback"></param>
	private void ShuffleCards(Action callback)
	{
		for (int i = 0; i < this.boxLotCards.Count; i++)
		{
			BoxLotCardView boxLotCard = this.boxLotCards[i];
			// The integer Range excludes its upper bound, so each path has 13 to 26 points.
			int pathCount = UnityEngine.Random.Range(13, 27);
			Vector3[] path = new Vector3[pathCount];
			path[0] = boxLotCard.transform.localPosition;
			// The path starts at the card's current position and ends at its slot in the pile; the
			// points in between are random within 60 units of the origin on x and y.
			path[pathCount - 1] = this.GetCenteredCardPosition(i);
			for (int j = 1; j < pathCount - 1; j++)
			{
				path[j] = new Vector3(UnityEngine.Random.Range(-60f, 60f), UnityEngine.Random.Range(-60f, 60f), UnityEngine.Random.Range(0f, 0.1f));
			}

			boxLotCard.MoveTo(path, iTween.EaseType.linear, 2.5f, 0.5f, () =>
			{
				// Only the completion of the card at index 0 continues the sequence; the
				// completions of the other cards do nothing.
				if (this.boxLotCards.IndexOf(boxLotCard) == 0)
				{
					callback.Invoke();
				}
			});
		}
	}

	/// <summary>
	/// カードを並べる演出を表示する
	/// </summary>
	/// <param name="callback"></param>
	private void LineUpCards(Action callback)
	{
		// Shared by all the completion closures. With 8 cards, the first seven finishes raise it
		// to 7 and the eighth invokes the callback.
		int count = 0;
		for (int i = 0; i < this.boxLotCards.Count; i++)
		{
			BoxLotCardView boxLotCard = this.boxLotCards[i];
			Vector3 targetPosition = GetLineUpCardPosition(i);
			boxLotCard.MoveTo(targetPosition, iTween.EaseType.easeOutExpo, 0.5f, 0.5f, () =>
			{
				if (count < this.boxLotCards.Count - 1)
				{
					count++;
				}
				else
				{
					callback.Invoke();
				}
			});
		}
	}

	/// <summary>
	/// ボーナス演出を再生する
	/// </summary>
	/// <param name="callback"></param>
	private void PlayBonusEffect(Action callback)
	{
		// The bonus animation plays only when at least one card is marked for removal; otherwise
		// the next stage starts at once.
		if (this.boxLotCards.Exists(x => x.WillBeRemove))
		{
			this.bonusEffect.Play(() => { this.RemoveCards(callback); });
		}
		else
		{
			callback.Invoke();
		}
	}

	/// <summary>
	/// ボーナスが対象のカードを削除する
	/// </summary>
	/// <param name="callback"></param>
	private void RemoveCards(Action callback)
	{
		// Removes marked cards one at a time: each fade-out drops its card from the working list
		// and recurses. The callback fires once no marked card remains, while the cache keeps the
		// views.
		BoxLotCardView card = this.boxLotCards.Find(x => x.WillBeRemove);
		if (card == null)
		{
			callback.Invoke();
		}
		else
		{
			card.FadeOut(iTween.EaseType.linear, 0.5f, 0f, () =>
			{
				this.boxLotCards.Remove(card);
				this.RemoveCards(callback);
			});
		}
	}

	/// <summary>
	/// カードをめくる演出を表示
	/// </summary>
	/// <param name="callback"></param>
	private void ReverseCards(Action callback)
	{
		this.ReverseCards(0, callback);
	}

	/// <summary>
	/// カードをめくる演出を表示
	/// </summary>
	/// <param name="index"></param>
	/// <param name="callback"></param>
	private void ReverseCards(int index, Action callback)
	{
		// Cards flip one after another, each starting on the previous one's completion, and the
		// callback runs after the last. An empty list calls it immediately.
		if (index < this.boxLotCards.Count)
		{
			if (index == 0)
			{
				this.boxLotCards[index].Reverse(iTween.EaseType.linear, 0.22f, 0.7f, () =>
				{
					this.ReverseCards(index + 1, callback);
				});
			}
			else
			{
				this.boxLotCards[index].Reverse(iTween.EaseType.linear, 0.22f, 0, () =>
				{
					this.ReverseCards(index + 1, callback);
				});
			}
		}
		else
		{
			callback.Invoke();
		}
	}

	/// <summary>
	/// 最初の演出終了時の処理
	/// </summary>
	private void OnFirstEffectEnd()
	{
		this.IsTouchable = true;
		this.message.Text = TermDefinition.Instance.BoxLotEffectMessageForTouch;
	}

	/// <summary>
	/// 演出終了時の処理
	/// </summary>
	/// <param name="boxLotTypeObject"></param>
	private void OnEffectEnd(object boxLotTypeObject)
	{
		// iTween passes the boxed BoxLotType from oncompleteparams; it is unboxed as its
		// underlying int and cast back.
		BoxLotEffectView.BoxLotType boxLotType = (BoxLotEffectView.BoxLotType)((int)boxLotTypeObject);
		// The particle burst plays for Rare and SuperRare but not for Normal.
		if (boxLotType != BoxLotEffectView.BoxLotType.Normal)
		{
			this.resultMessageParticle.gameObject.SetActive(true);
			this.resultMessageParticle.Play();
		}

		this.closeButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// クローズボタンが押下された
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Utility.SetActiveRecursively(gameObject, false);
			if (this.closeDelegate != null) this.closeDelegate();
		}
	}

	/// <summary>
	/// カードが押下された時の処理
	/// </summary>
	/// <param name="ptr"></param>
	private void OnPressCard(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Ignores taps during the animation and after the first card has been chosen.
			if (!this.IsTouchable) return;
			this.IsTouchable = false;
			BoxLotCardView chosenCard = ptr.targetObj.gameObject.GetComponent<BoxLotCardView>();
			chosenCard.animation.Play("BoxLotCardTap");
			// The draw handler decides the lot type and reports it through this callback, which
			// starts the result animation on the tapped card.
			this.drawDelegate(boxLotType =>
			{
				this.StartResultEffect(chosenCard, boxLotType);
			});
		}
	}
}
