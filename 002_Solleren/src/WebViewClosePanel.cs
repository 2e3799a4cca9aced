/*
 * Places a close panel in front of the GUI camera, or in front of the main camera when no GUI
 * camera is found. It dismisses its UIPanel whenever the web view controller raises Closed. Start
 * subscribes Close to that event and registers its removal as a disposable, and LockPanel
 * unsubscribes it. A tap on the close button subscribes it again, closes the web view and runs the
 * optional callback.
 */
using UnityEngine;
using System;
using Solleren;

using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class WebViewClosePanel : EventDrivenBehavior
{
	// インスペクタ
#pragma warning disable 649
	[SerializeField] CommonUIButton closeButton;
#pragma warning restore 649

	Action closeCallBack;

	private void Start()
	{
		GameObject cameraObj = null;
			
			cameraObj = GameObject.Find("GUICamera");
			gameObject.layer = LayerMask.NameToLayer ("GUI");
			foreach (Transform child in transform)
			{
				child.gameObject.layer = LayerMask.NameToLayer ("GUI");
			}

		// When no GUI camera is found, the GUI layer set above is overwritten with Default for the
		// object and its direct children.
		if (cameraObj == null)
		{
			cameraObj = GameObject.Find("MainCamera");
			gameObject.layer = LayerMask.NameToLayer ("Default");
			foreach (Transform child in transform)
			{
				child.gameObject.layer = LayerMask.NameToLayer ("Default");
			}
		}
		
		// Cameraが見つからなければ中断
		if (cameraObj == null) { return; }
		
		Vector3 cameraPos = cameraObj.transform.position;
		// The panel takes the camera's x and y and sits one unit further along z.
		transform.position = new Vector3(cameraPos.x, cameraPos.y, cameraPos.z + 1.0f);

		// 非表示ボタンの設定
		closeButton.Text = TermDefinition.Instance.Close;
		closeButton.SetInputDelegate(CloseButtonDelegate);
		
		// Close時の動作設定
		GameModel.Current.WebViewController.Closed += Close;
		this.AddDisposable(GameModel.Current.WebViewController, x => x.Closed -= Close);
	}

	
	//////////////////////////////////////////////////////////////////////////
	// 操作ロック
	//////////////////////////////////////////////////////////////////////////
	public void LockPanel()
	{
		GameModel.Current.WebViewController.Closed -= Close;
	}

	//////////////////////////////////////////////////////////////////////////
	// ×ボタンを押すと呼ばれる
	//////////////////////////////////////////////////////////////////////////
	public void CloseButtonDelegate(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Removing before adding leaves a single subscription, even after LockPanel removed
			// it, so Close runs once when the web view closes.
			GameModel.Current.WebViewController.Closed -= Close;
			GameModel.Current.WebViewController.Closed += Close;
			GameModel.Current.WebViewController.Close();
			if (closeCallBack != null)
			{
				closeCallBack();
			}
		}
	}

	public void SetCloseButtonActive(bool isActive)
	{
		Utility.SetActive(closeButton.gameObject, isActive);
	}

	public void SetCloseCallback(Action callback)
	{
		closeCallBack = callback;
	}

	void Close()
	{
		UIPanel panel = GetComponent<UIPanel>();
		// Dismisses only when a UIPanel is attached and Utility.IsActive reports its object as
		// active.
		if (panel != null && Utility.IsActive(panel.gameObject))
		{
			panel.Dismiss ();
		}
	}
}
