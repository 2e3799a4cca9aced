/*
 * Shows or hides a tile-detail button by the detail view state: Awake finds the button, Initialize
 * hides it, and Display shows it for states in the serialized list.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// マップ、タイル詳細表示用のボタンクラスです。
/// </summary>
public class MapTileDetailButton : MonoBehaviour
{
	[SerializeField]
	private CommonUIButton _button;

	[SerializeField]
	private bool isEnableAlways;

	[SerializeField]
	private List<MapDetailViewState> buttonEnableStateList = new List<MapDetailViewState>();

	public CommonUIButton Button {
		get {
			return _button;
		}
	}

	public bool IsEnableAlways {
		get {
			return isEnableAlways;
		}
	}

	private void Awake()
	{
		State();
	}

	private void State()
	{
		// If no button is assigned, it falls back to one on this object, then to one found in its
		// children.
		if (_button == null) {
			_button = GetComponent<CommonUIButton>();
			if (_button == null) {
				_button = gameObject.GetComponentInChildren<CommonUIButton>();
			}
		}
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public void Initialize()
	{
		if (_button != null) {
			// 初期時には非表示
			_button.Hide(true);
		}
	}

	public bool CheckDisplay(MapDetailViewState state)
	{
		return buttonEnableStateList.FirstOrDefault(x => (x == state)) == state;
	}

	/// <summary>
	/// ボタン表示/非表示状態の更新
	/// </summary>
	/// <param name="state">State.</param>
	public void Display(MapDetailViewState state)
	{
		if (_button == null) {
			Debug.Log(name + "<UIButton> is null");
			return;
		}

		// FirstOrDefault returns state when the list holds it and the enum's default value
		// otherwise; the button shows only if that result is not None.
		if (buttonEnableStateList.FirstOrDefault(x => (x == state)) != MapDetailViewState.None) {
			_button.Hide(false);
		} else {
			_button.Hide(true);
		}
	}
}
