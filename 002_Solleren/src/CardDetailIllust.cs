/*
 * Shows a card illustration that is fetched asynchronously through the asset loader. SetData
 * stores the skill level and looks up the card master. The load step then sets a placeholder
 * material, optionally releases the previously loaded illustration, shows the loading icon and
 * requests the texture. When the texture arrives, the callback applies it with illustMaterial,
 * writes the skill level, fires any registered load delegates and clears them. IsLoading is shared
 * with the OnEnable coroutine, so an object that is re-enabled restores its loading icon.
 */
using UnityEngine;
using System;
using System.Collections;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// カードイラストの表示クラス
/// </summary>
/// <remarks>
/// 進化進化パネルにアタッチされて、カード詳細の画像を表示処理を行う
/// 進化進化、カード詳細、カードの編成ビューで使用
/// </remarks>
public class CardDetailIllust : MonoBehaviour {

	/// <summary>
	/// カードイラストのTypeの列挙
	/// </summary>
	/// <remarks>
	/// カードイラストの指定するアセットバンドル名を出すときに使用
	/// </remarks>
	public enum IllustType
	{
		/// <summary>
		/// Detail selects the asset name prefix CardDetail_ and Lineup selects CardLineup_ in
		/// LoadCardDetailIllust.
		/// </summary>
		Detail,		//詳細
		Lineup,		//編成
	}

	/// <summary>
	/// Completion callback with no arguments, fired when a loaded texture has been applied.
	/// </summary>
	public delegate void LoadDelegate();

    /// <summary>
    /// カードのスキルレベル
    /// </summary>
    public int SkillLevel { get; private set; }

	/// <summary>
	/// イラスト表示に使用するSimpleSprite
	/// </summary>
	[SerializeField]
	private SimpleSprite illustSprite;

	/// <summary>
	/// ロード中に表示するスプライト
	/// </summary>
	[SerializeField]
	private PackedSprite loadingIcon;

	/// <summary>
	/// スキルレベル表示テキスト
	/// </summary>
	[SerializeField]
	private SpriteText skillLevel;

	/// <summary>
	/// Material applied once the texture arrives. If none is assigned, it is loaded from Resources
	/// on first use.
	/// </summary>
	[SerializeField]
	private Material illustMaterial;

	/// <summary>
	/// When true, each new load first releases the illustration that was loaded before.
	/// </summary>
	[SerializeField]
	private bool unloadCardIllustAsset = true;

    /// <summary>
    /// Receives taps only after SetTapDelegate has bound it.
    /// </summary>
    [SerializeField]
    private UIButton illustButton;

	/// <summary>
	/// 読み込み中かどうか
	/// </summary>
    private bool IsLoading;
	
	/// <summary>
	/// 読み込みが終わっているカードのナンバー
	/// </summary>
	private int? lastCardNumber;

	/// <summary>
	/// ダウンロードできるまで表示するマテリアル
	/// </summary>
	private Material unloadCardMaterial;

	/// <summary>
	/// 読み込んだカードのタイプネーム
	/// </summary>
	private string lastCardAssetName;

	/// <summary>
	/// カード読み込みが終わった際の呼び出しように使うデリゲート
	/// </summary>
	private LoadDelegate loadDelegate;

    private Action onCardIllustTap;

	/// <summary>
	/// The getter and setter differ. The getter returns the renderer's current material, which is
	/// the placeholder while loading, and the setter only changes the material used for the next
	/// texture that arrives.
	/// </summary>
	public Material IllustMaterial {
		get {
			return this.illustSprite.renderer.material;
		}
		set {
			this.illustMaterial = value;
		}
	}

	/// <summary>
	/// カードのイラストをロードした際に無効にする場合
	/// </summary>
	public bool UnloadCardIllustAsset {
		get {
			return this.unloadCardIllustAsset;
		}
		set {
			this.unloadCardIllustAsset = value;
		}
	}

	/// <summary>
	/// レアリティによるイラスト情報を表示
	/// </summary>
	/// <param name="cardNumber">対象カードナンバー</param>
	/// <param name="level">スキルレベル</param>
	/// <param name="type">イラスト動画像タイプ</param>
	public void SetData(int cardNumber,int level,IllustType type)
	{
		// Stored before the load starts, because the completion callback displays it.
		SkillLevel = level;
		var master = GameModel.Current.Master.GetCardMaster(cardNumber);

        // With a null master, LoadCardDetailIllust sets IsLoading and returns without requesting
        // anything.
        this.LoadCardDetailIllust(master, type);
	}

	/// <summary>
	/// カードイラスト表示が終わった際に呼び出すデリゲートを保有する
	/// </summary>
	/// <param name="del">表示終了時のデリゲート</param>
	public void SetLoadDelegate(LoadDelegate del)
	{
		// Handlers are combined, and all of them fire for the next completed load only, because
		// the callback then sets the field to null.
		this.loadDelegate += del;
	}



    void OnEnable()
    {
        // StartLoadIcon and StopLoadIcon do nothing while the object is inactive. This coroutine
        // waits until the end of the frame, matches the icon to IsLoading, and resets the UVs to
        // the full texture rectangle.
        StartCoroutine(OnFixedEnable());
    }

    IEnumerator OnFixedEnable()
    {
        yield return new WaitForEndOfFrame();
        if (this.loadingIcon != null) {

            Utility.SetActive(this.loadingIcon.gameObject, this.IsLoading);

            if (this.IsLoading) {
                this.StartLoadIcon();
            } else {
                this.StopLoadIcon();
            }
        }
        this.illustSprite.SetUVs(new Rect(0, 0, 1, 1));
    }

	/// <summary>
	/// レアリティによってカードを初期化
	/// </summary>
	/// <param name="master">対象カードマスター情報</param>
	/// <param name="type">イラスト動画像タイプ</param>
	private void LoadCardDetailIllust(CardCharacterMaster master,IllustType type)
    {
        // IsLoading is set before the null check.
        this.IsLoading = true;

		if (master == null) {
			return;
		}

		//カード画像のマテリアル
		if(this.illustMaterial == null) {
			// Both materials come from Resources only once and are then kept in the fields.
			this.illustMaterial = Resources.Load("Card/Materials/CardDetailIllust") as Material;
		}

		//カード画像のダウンロード状況を取得するためのマテリアル
		if(this.unloadCardMaterial == null) {
			this.unloadCardMaterial = Resources.Load("Card/Materials/Unavailable") as Material;
		}

        //選択したカードを代入
		this.illustSprite.renderer.material = this.unloadCardMaterial;

		// The previous asset is released before the new request, using the number and name
		// recorded by the last load.
		if (this.UnloadCardIllustAsset) {
			this.UnloadCardDetailIllust();
		}

		this.skillLevel.Text = string.Empty;

		//アセットダウンロード時に使用するタイプ名
		string name = null;

        // For any value outside the two listed cases, name stays null.
        switch (type) {
            case IllustType.Detail:
                name = "CardDetail_";
                break;

            case IllustType.Lineup:
                name = "CardLineup_";
                break;
        }

		//Unloadのためにカードナンバーとタイプをメンバ変数に代入
		this.lastCardNumber = master.CardNumber;
		// The number and name are recorded so that UnloadCardDetailIllust releases exactly this
		// asset later.
		this.lastCardAssetName = name;

        //アイコンをローディング状態にする
        this.StartLoadIcon();

		// The Unity equality check fails once this component has been destroyed. In that case the
		// callback releases the asset instead of applying it.
		GameModel.Current.AssetLoader.GetCardIllust(master.CardNumber, name,
			(tex)=> {
				if(this != null) {
			        //アイコンのローディング状態を解除
			        this.StopLoadIcon();

			        //受け取ったカードのテクスチャをマテリアルに設定
			        this.illustSprite.renderer.material = this.illustMaterial;
			        this.illustSprite.renderer.material.mainTexture = tex;
					this.illustSprite.renderer.material.name = "CardDetailIllustMaterial";
					this.illustSprite.SetUVs(new Rect(0, 0, 1, 1));
			        
			        // The text shows the SkillLevel passed to SetData. For SuperRare and above it
			        // is replaced by the master's own skill level behind the markup tag shown.
			        this.skillLevel.Text = this.SkillLevel.ToString();
			        if(master.Rarity >= Rarity.SuperRare) {
			            this.skillLevel.Text = "[#271400]"+master.SkillLevel.Value.ToString();
			        }

			        if (this.loadDelegate != null) {
			            this.loadDelegate();
			        }
			    }
			    else {
			        this.UnloadCardDetailIllust();
			    }

			    // Both branches reset IsLoading and the delegate, so a stale handler never fires
			    // for a later load.
			    this.IsLoading = false;
			    this.loadDelegate = null;
			}
		);
	}

	/// <summary>
	/// カードのイラスト破棄
	/// </summary>
	public void UnloadCardDetailIllust()
	{
		// The number and name are cleared after the release, so a second call does nothing.
		if (this.lastCardNumber != null) {
            GameModel.Current.AssetLoader.UnloadCardIllustReserved(this.lastCardNumber.Value, this.lastCardAssetName);
			this.lastCardNumber = null;
			this.lastCardAssetName = null;
		}
	}

    /// <summary>
    /// ロード中の領域を表示する
    /// </summary>
    private void StartLoadIcon()
    {
        // Unity cannot start a coroutine on an inactive object, so the icon is only changed while
        // active. OnFixedEnable catches up later.
        if (this.loadingIcon != null && Utility.IsActiveInHierarchy(this.gameObject)) {
            Utility.SetActive(this.loadingIcon.gameObject, true);
            this.StartCoroutine(this.SetLoadAnim(true));
        }
    }

    /// <summary>
    /// ロード中の領域を解除する
    /// </summary>
    private void StopLoadIcon()
    {
        if (this.loadingIcon != null && Utility.IsActiveInHierarchy(this.gameObject)) {
            Utility.SetActive(this.loadingIcon.gameObject, false);
            this.StartCoroutine(this.SetLoadAnim(false));
        }
    }

    /// <summary>
    /// ロード中の画像のアニメーションを設定する
    /// </summary>
    private IEnumerator SetLoadAnim(bool play)
    {
        if (this.loadingIcon == null) {
            yield break;
        }

        // The play or stop is deferred to the end of the frame.
        yield return new WaitForEndOfFrame();

        if (play) {
            this.loadingIcon.PlayAnim(0);
        } else {
            this.loadingIcon.StopAnim();
        }
    }

    public void SetTapDelegate(Action action) {
        this.onCardIllustTap = action;
        // Each call replaces the tap action and rebinds the button.
        this.illustButton.SetInputDelegate(this.OnTapIllust);
    }

    /// <summary>
    /// イラストをタップした時の入力イベント
    /// </summary>
    /// <param name="ptr">Ptr.入力情報</param>
    private void OnTapIllust(ref POINTER_INFO ptr)
    {
        // Only TAP events reach the action.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (this.onCardIllustTap != null) {
                this.onCardIllustTap();
            }
        }
    }
}
