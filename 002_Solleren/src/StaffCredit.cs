/*
 * Plays a scrolling staff credit. The credit lines come from a text resource; each becomes a text
 * object sized by an optional <fontsize=N> tag. The auto-scroll heads for the end item at a fixed
 * speed. A tap, or a scroll that comes to rest, restarts it from the current position. A card
 * image changes with the scroll position, and reaching the end destroys the object two seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

/// <summary>
/// スタッフクレジットスクリプト
/// </summary>
public class StaffCredit : MonoBehaviour {
	
	[SerializeField] private CommonUIScrollList staffRoll;		// スタッフクレジットUIスクロール
	[SerializeField] private UIListItemContainer startListItem;	// 開始
	[SerializeField] private UIListItemContainer staffCreditListItem;	// スタッフクレジット
	[SerializeField] private UIListItemContainer thanksMessageListItem;	// 感謝メッセージ
	[SerializeField] private UIListItemContainer endListItem;	// 終了
	[SerializeField] private GameObject staffCreditWrapper;		// スタッフクレジット用ユニティちゃんカード画像
	[SerializeField] private SpriteText UITextPrefab;	// テキスト表示用（スクロールの中に表示する為、NGUIではなく2DToolKitを使用）
	[SerializeField] private SimpleSprite cardImage;	// ユニティちゃんカード画像
	
	private bool isScrolling;
	private bool isDestroying;
	/// <summary>
	/// The size for lines without a tag, and also the height each such line adds.
	/// </summary>
	private int defaultFontSize = 26;
	
	/// <summary>
	/// SetupStaffCredit adds the summed line heights to this base.
	/// </summary>
	private int totalHeight = 640;	// スクロールされるコンテンツの総高さ（背景640 + スタッフクレジット）
	/// <summary>
	/// Six UV rectangles for SetUVs: three columns in the upper row, then three in the lower row.
	/// UpdateCardImage picks one per segment of the credit band.
	/// </summary>
	private Rect[] cardImageRects = {
		new Rect (0.0f, 0.41015625f, 0.2734375f, 0.41015625f),
		new Rect (0.2734375f, 0.41015625f, 0.2734375f, 0.41015625f),
		new Rect (0.546875f, 0.41015625f, 0.2734375f, 0.41015625f),
		new Rect (0.0f, 0.0f, 0.2734375f, 0.41015625f),
		new Rect (0.2734375f, 0.0f, 0.2734375f, 0.41015625f),
		new Rect (0.546875f, 0.0f, 0.2734375f, 0.41015625f)
	};
	
	/// <summary>自動スクロールの総時間</summary>
	private float totalTime {
		get {
			// For example, a 2000 px total gives 20 seconds.
			return totalHeight / 100f;	// 自動スクロールの速度：100px/秒 で固定
		}
	}
	
	/// <summary>自動スクロールにかかる時間（総時間 x (1-現在位置）） </summary>
	private float remainingTime {
		get {
			// Scaling by the part left keeps the speed constant when scrolling restarts midway: at
			// position 0.5 of 20 seconds, 10 seconds remain.
			return totalTime * (1 - staffRoll.ScrollPosition);	// スクロールが終了し、終了の文言部分が完全に表示されるまで
		}
	}
	
	/// <summary>スタッフクレジット上部のリアルの終端（ユニティちゃんカードの上部）</summary>
	private float scrollPosTopEnd {
		get {
			// With a 2000 px total this is 0.16, and scrollPosBottomBegin is 0.84.
			return 320f / totalHeight;
		}
	}
	
	/// <summary>スタッフクレジット下部のリアルの始端（ユニティちゃんカードの下部）</summary>
	private float scrollPosBottomBegin {
		get {
			return 1f - (320f / totalHeight);
		}
	}
	
	/// <summary>スタッフクレジットのサイズ</summary>
	private float scrollSizeStaffCredit {
		get {
			return scrollPosBottomBegin - scrollPosTopEnd;
		}
	}
	
	// 初期化
	// Use this for initialization
	void Start () {
		// This must run before any timing is computed, because it extends totalHeight.
		SetupStaffCredit();
		
		// スクロールの中身を構築
		SpriteText uiText = thanksMessageListItem.GetTextElement("ThanksMessageText");
		uiText.Text = TermDefinition.Instance.StaffCreditThanks;
		
		SpriteText headingText = startListItem.GetTextElement("HeadingText");
		headingText.Text = TermDefinition.Instance.StaffCredit;
		
		staffRoll.AddInputDelegate(OnTap);
		staffRoll.AddItem(startListItem);
		staffRoll.AddItem(staffCreditListItem);
		staffRoll.AddItem(thanksMessageListItem);
		staffRoll.AddItem(endListItem);
		
		// Auto-scroll starts one second after the scene begins.
		StartCoroutine(StartAutoScrollDeferred(1));
	}
	
	// 変化
	// Update is called once per frame
	void Update () {
		// When the list has gone from scrolling to still since the last frame, auto-scroll resumes
		// from where it stopped.
		if (this.isScrolling && !staffRoll.IsScrolling) {
			StartAutoScroll();
		}
		this.isScrolling = staffRoll.IsScrolling;
		
		UpdateCardImage();
		
		// The first frame at the end stops pending coroutines and schedules a destroy in two
		// seconds. isDestroying keeps later frames from scheduling it again.
		if (!this.isDestroying && staffRoll.ScrollPosition >= 1f) {
			StopAllCoroutines();
			StartCoroutine(DestroyDeferred(2));
			this.isDestroying = true;
		}
	}
	
	// ユニティちゃんカード画像の更新
	private void UpdateCardImage() {
		if (staffRoll.ScrollPosition <= scrollPosTopEnd || staffRoll.ScrollPosition >= scrollPosBottomBegin) {
			cardImage.Hide(true);
		} else {
			cardImage.Hide(false);
			float seg = scrollSizeStaffCredit / 6f;
			// With the band from 0.16 to 0.84, a segment is about 0.113, so position 0.5 gives
			// (0.5 - 0.16) / 0.113 = 3. The index stays within 0 to 5 because the position is
			// below scrollPosBottomBegin here.
			int index = (int)((staffRoll.ScrollPosition - scrollPosTopEnd) / seg);
			cardImage.SetUVs(cardImageRects[index]);
		}
	}
	
	// スタッフクレジットを構築
	private void SetupStaffCredit () {
		
		// スタッフクレジットをテキストから組み上げる
		string[] texts = Resources.Load("Option/StaffCredit.ja-jp", typeof(TextAsset)).ToString().Split('\n');
		int height = 0;
		// Group 1 captures the digits of a tag such as <fontsize=16>.
		Regex regex = new Regex("<\\s*fontsize=(\\d+)\\s*>");	// 指定のサイズを取得する(<fontsize=16>)
		
		foreach (string row in texts) {
			string text = row;
			int size = defaultFontSize;
			
			// サイズ指定がある場合
			Match match = regex.Match(row);
			if (match.Success) {
				size = int.Parse(match.Groups[1].ToString());
				// The size comes from the first match, and Replace removes every copy of that tag
				// from the row.
				text = row.Replace(match.Value, string.Empty);
			}
			
			SpriteText t = Instantiate(this.UITextPrefab) as SpriteText;
			t.SetCharacterSize(size);
			t.SetAlignment(SpriteText.Alignment_Type.Left);
			t.SetAnchor(SpriteText.Anchor_Pos.Middle_Left);
			t.transform.parent = staffCreditWrapper.transform;
			// Rows stack downward by their sizes: with sizes 26 and 16, the second row sits at -26
			// and the third at -42.
			t.transform.localPosition = new Vector3(20f, -height, -0.1f);
			t.Text = text;
			height += size;
		}
		totalHeight += height;
	}
	
	// スクロールを破棄する
	private IEnumerator DestroyDeferred(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		// The flag is reset so Update can schedule another destroy. The object is destroyed only
		// if it is still at the end, so scrolling back in the meantime cancels it.
		isDestroying = false;
		
		if (staffRoll.ScrollPosition >= 1f) {
			Destroy(this.gameObject);
		}
	}
	
	// スクロールを開始（少し時間をずらして開始する）
	private IEnumerator StartAutoScrollDeferred(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		StartAutoScroll();
	}
	
	// 自動スクロールを開始
	private void StartAutoScroll () {
		// Scrolls to the end item over the remaining time, which keeps the speed fixed.
		staffRoll.ScrollToItem(staffRoll.IndexOf(endListItem), remainingTime);
	}
	
	// 画面のどこかタップされたら自動スクロールされるようにする
	private void OnTap(ref POINTER_INFO ptr) {
		// Only taps restart the scroll, so other pointer events are ignored.
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP) { return; }
		
		StartAutoScroll();
	}
}
