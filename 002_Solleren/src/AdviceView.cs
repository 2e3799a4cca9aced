/*
 * Shows one advice entry in a window: it sets the text, lays out one or two buttons depending on
 * whether the advice has a navigation scene, and shows an icon once the advice textures are
 * loaded. The texture list comes from the asset loader through a single task that is created on
 * first use and reused by every later ShowAdvice call on this view. A looping loading animation
 * stands in for the icon until that task completes. Button taps call the close and navigation
 * callbacks passed to ShowAdvice.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.IteratorTasks;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// アドバイス表示ビュー
/// </summary>
public class AdviceView : MonoBehaviour 
{
	[SerializeField]
	SpriteText adviceText = null;
	
	[SerializeField]
	CommonUIButton button = null;

	[SerializeField]
	CommonUIButton jumpButton = null;

	[SerializeField]
	GameObject facilityIconPrefab = null;
	GameObject _facilityIconObject = null;

	[SerializeField]
	GameObject loadingIconPrefab = null;

	Action OnCloseButtonCallBack;
	Action OnNaviButtonCallBack;

	[SerializeField]
	Vector3 centerButtonPosition = Vector3.zero;
	[SerializeField]
	Vector3 leftButtonPosition = Vector3.zero;
	[SerializeField]
	Vector3 rightButtonPosition = Vector3.zero;

	GameObject _loadingIcon;

	Material iconMaterial;

	List<Texture2D> _textures;
	Task<List<Texture2D>> _getAdviceTextures;

	/// <summary>
	/// アドバイスを表示する
	/// </summary>
	/// <param name="advice">Advice master.</param>
	public void ShowAdvice(AdviceMaster advice, Action close, Action navi)
	{
		// メッセージ表示
		Utility.SetActiveRecursively(gameObject, true);
		adviceText.Text = advice.Text;

		OnCloseButtonCallBack = close;
		OnNaviButtonCallBack = navi;

		// ボタンが遷移先なしなら中央にひとつにする
		if (string.IsNullOrEmpty (advice.NaviSceneName)) 
		{
			button.Text = advice.CloseButtonName;
			// Without a navigation scene only the close button is shown, moved to the centre, and
			// the jump button is hidden.
			button.SetInputDelegate(OnCloseButton);

			//　右のボタンは非表示
			var rightButton = jumpButton.gameObject;
			Utility.SetActiveRecursively (rightButton, false);
			button.transform.localPosition = centerButtonPosition;
		}
		// あるならひだりみぎに配置
		else 
		{
			button.Text = advice.CloseButtonName;
			button.SetInputDelegate(OnCloseButton);
			jumpButton.Text = advice.NaviButtonName;
			jumpButton.SetInputDelegate(OnNaviButton);

			var rightButton = jumpButton.gameObject;
			Utility.SetActiveRecursively (rightButton, true);
			button.transform.localPosition = leftButtonPosition;
			jumpButton.transform.localPosition = rightButtonPosition;
		}

		// アイコン、以前のアイコンは消しておく
		if (_facilityIconObject != null) 
		{
			// Each call creates a fresh icon object, so the previous one is destroyed first to
			// keep icons from stacking under the window.
			Destroy (_facilityIconObject);
			_facilityIconObject = null;
		}

		var windowTrans = transform.FindChild ("Window").transform;
		_facilityIconObject = Instantiate (facilityIconPrefab) as GameObject;
		var facilityIcon = _facilityIconObject.GetComponent<SimpleSprite> ();
		facilityIcon.transform.parent = windowTrans;
		facilityIcon.transform.localPosition = new Vector3 (0f, 52f, -0.1f);
		// The icon stays hidden until ShowIcon finds a matching texture; if none matches, it is
		// never shown.
		facilityIcon.Hide (true);

		// 画像ローディング中のコンポーネント作成
		if (_loadingIcon == null) 
		{
			// The loading icon is created once and reused on later calls. It sits at the icon's
			// spot but at a different z.
			_loadingIcon = Instantiate (loadingIconPrefab) as GameObject;
			_loadingIcon.transform.parent = windowTrans;
			_loadingIcon.transform.localPosition = new Vector3 (0f, 52f, -1f);
		}
		var sp = _loadingIcon.GetComponent<PackedSprite> ();
		sp.PlayAnim (0);
		
		GetTextures ().OnComplete (tex => {
			sp.StopAnim();
			sp.Hide(true);
			ShowIcon(tex.Result, advice, facilityIcon);
		});
	}

	void ShowIcon(List<Texture2D> textures, AdviceMaster advice, SimpleSprite facilityIcon)
	{
		// Textures are matched by asset name against the advice ImageId. The material is created
		// once and shared by later icons.
		var tx = textures.Find (x => x.name == advice.ImageId);

		if (tx != null) 
		{
			if (iconMaterial == null) 
			{
				iconMaterial = new Material (Shader.Find ("Unlit/Transparent"));
			}

			facilityIcon.Hide (false);
			facilityIcon.SetMaterial(iconMaterial);
			facilityIcon.SetTexture (tx);
			facilityIcon.SetUVs (new Rect (0f, 0f, 1f, 1f));
		}
		
	}

	void OnCloseButton(ref POINTER_INFO ptr)
	{
		// Only a tap event triggers the callback; other pointer events are ignored.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			if (OnCloseButtonCallBack != null) 
			{
				OnCloseButtonCallBack ();
			}
		}
	}

	void OnNaviButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) 
		{
			if (OnNaviButtonCallBack != null) 
			{
				OnNaviButtonCallBack ();
			}
		}
	}

	public Task<List<Texture2D>> GetTextures()
	{
		// The task is cached for the view's lifetime, so textures are requested from the asset
		// loader only once. Later callers get the same task, which may already be finished.
		if (_getAdviceTextures == null)
		{
			_getAdviceTextures = new Task<List<Texture2D>>(InitializeAdviceTextures);

			GameModel.Current.StartTask(_getAdviceTextures);
		}

		return _getAdviceTextures;
	}
	
	IEnumerator InitializeAdviceTextures(Action<List<Texture2D>> success)
	{
		bool loaded = false;
		GameModel.Current.AssetLoader.GetAdviceResources ((textures) => {

			_textures = new List<Texture2D>();
			foreach(Texture2D tex in textures)
			{
				_textures.Add(tex);
			}

			loaded = true;
		});
		// Polls once per frame until the asset loader callback sets loaded, then completes the
		// task with the copied list.
		while (true) {
			if(loaded){break;}
			
			yield return null;
		}

		success(_textures);
	}
}
