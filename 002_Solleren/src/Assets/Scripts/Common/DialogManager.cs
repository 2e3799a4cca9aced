/*
 * Queues dialog requests and shows them one at a time in a single CommonDialogWindow owned by a
 * lazily created singleton. ShowDialog and ShowErrorDialog only enqueue requests. UpdateDialog
 * takes one request when no dialog is up and runs the ShowDialog coroutine, which builds the
 * window, wires its buttons and sets _dialogShown. The web view is hidden while a window is up,
 * and every button handler is wrapped so the web view's earlier state comes back when the handler
 * runs. DestroyCommonDialog tears the window down and reopens the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.IteratorTasks;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.Models.Tasks;
using UnityEngine;
namespace Assets.Scripts.Common
{
	
	internal class DialogManager : EventDrivenBehavior, IDialogManager
	{
		
		private static DialogManager instance = null;

		void IDialogManager.ShowErrorLog(RpcoderException error)
		{
			Debug.Log(string.Format("error on task: {0}, {1}, {2}", error.ErrorType, error.Message, error.TargetScene));
		}

		
		public bool IsDialogShown
		{
			get
			{
				return this._dialogShown;
			}
		}

		public static DialogManager Instance
		{
			get
			{
				// Unity's object truth test, so an instance whose GameObject was destroyed also
				// counts as missing and is rebuilt.
				if (!instance)
				{
					instance = new GameObject
					{
						name = "DialogManager",
						layer = LayerMask.NameToLayer("GUI")
					}.AddComponent(typeof(DialogManager)).GetComponent<DialogManager>();
				}
				return instance;
			}
		}

		public static void ClearInstance()
		{
			if (instance)
			{
				// Pending requests are dropped and the open window removed before the object
				// itself is destroyed, so nothing queued outlives the reset.
				instance.ClearDialogQueue();
				instance.DestroyCommonDialog();
				Destroy(instance.gameObject);
			}
			instance = null;
		}

		public void UpdateDialog()
		{
			// At most one request is taken per call, and none while _dialogShown is set; requests
			// with an empty message never set it, so they do not block the queue.
			if (this._dialogQueue.Count != 0 && !this._dialogShown)
			{
				DialogManager.DialogData data = this._dialogQueue.Dequeue();
				base.StartCoroutine(this.ShowDialog(data));
			}
		}

		public void ShowDialog(string confirmText, CommonDialogWindow.ICommonDialogButton right, CommonDialogWindow.ICommonDialogButton left, CommonDialogWindow.ICommonDialogButton center, List<IUIListObject> list, CommonDialogWindow.DialogSize size, CommonDialogWindow.AlignmentType alignmentType, string title, Action closeAction)
		{
			if (!string.IsNullOrEmpty(confirmText))
			{
				Debug.Log("Dialog:" + confirmText);
			}
			this._dialogQueue.Enqueue(new DialogManager.DialogData
			{
				Message = confirmText,
				RightAction = right,
				LeftAction = left,
				CenterAction = center,
				ItemList = list,
				Size = size,
				AlignmentType = alignmentType,
				Title = title,
				CloseAction = closeAction
			});
		}

		private IEnumerator ShowDialog(DialogManager.DialogData data)
		{
			// Captured before hiding so the buttons can later return the web view to this state.
			bool resumeWebView = GameModel.Current.WebViewController.IsActive;
			GameModel.Current.IndicatorController.EndIndicator();
			GameModel.Current.WebViewController.SetWebViewActive(false);
			string text = data.Message;
			Task errTask = data.ErrorTask;
			List<IUIListObject> itemList = data.ItemList;
			// With no message no window is made: the error task is started and the right button's
			// function runs at once, so such a request needs RightAction and its Func set.
			if (string.IsNullOrEmpty(text))
			{
				if (errTask != null)
				{
					GameModel.Current.StartTask(errTask);
				}
				data.RightAction.Func(data.RightAction.Data);
			}
			else
			{
				if (this.dialog != null)
				{
					this.DestroyCommonDialog();
				}
				this.dialog = Utility.InstantiateGetComponent<CommonDialogWindow>(base.gameObject, "Common/Prefabs/CommonDialog");
				// The window is built inactive and registered with the fader; its contents are
				// filled only after one frame has passed.
				Utility.SetActiveRecursively(this.dialog.gameObject, false);
				GameModel.Current.Fader.SetCommonDialog(this.dialog.gameObject);
				this._dialogShown = true;
				yield return null;
				GameModel.Current.IndicatorController.EndIndicator();
				GameModel.Current.WebViewController.SetWebViewActive(false);
				// Hiding is repeated after the frame wait, and the OR keeps resumeWebView true if
				// the web view was switched on during that frame.
				resumeWebView |= GameModel.Current.WebViewController.IsActive;
				// A 1500-character message is cut to characters 0 to 999.
				if (text.Length > 1000)
				{
					text = text.Substring(0, 1000);
				}
				this.dialog.SetDialogSize(data.Size, text, data.AlignmentType, data.IsError);
				System.Action closeFont = delegate
				{
					GameModel.Current.WebViewController.SetWebViewActive(resumeWebView);
				};
				// closeFont is placed in front of each present button's handler, so the web view
				// is restored before that handler runs with the same string.
				if (data.RightAction != null && data.RightAction.Func != null)
				{
					data.RightAction.Func = this.ConcatAction(closeFont, data.RightAction.Func);
				}
				if (data.LeftAction != null && data.LeftAction.Func != null)
				{
					data.LeftAction.Func = this.ConcatAction(closeFont, data.LeftAction.Func);
				}
				if (data.CenterAction != null && data.CenterAction.Func != null)
				{
					data.CenterAction.Func = this.ConcatAction(closeFont, data.CenterAction.Func);
				}
				this.dialog.SetDialogData(text, itemList, data.RightAction, data.LeftAction, data.CenterAction);
				CommonPanelBackground bg = this.dialog.GetComponentInChildren<CommonPanelBackground>();
				// The close button is hidden when no CloseAction is given; otherwise a tap closes
				// via GameModel, runs CloseAction, then restores the web view.
				bg.CloseButton.Hide(data.CloseAction == null);
				if (data.CloseAction != null)
				{
					bg.CloseButton.SetInputDelegate(delegate(ref POINTER_INFO ptr)
					{
						if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
						{
							GameModel.Current.CloseDialog();
							data.CloseAction();
							closeFont();
						}
					});
				}
				if (!string.IsNullOrEmpty(data.Title))
				{
					bg.Title = data.Title;
				}
				// Buttons stay disabled until the error task completes; the completion handler is
				// attached before the task starts.
				if (errTask != null)
				{
					this.dialog.IsButtonEnable = false;
					errTask.OnComplete(delegate(Task t)
					{
						this.dialog.IsButtonEnable = true;
					});
					GameModel.Current.StartTask(errTask);
				}
			}
			yield break;
		}

		private Action<string> ConcatAction(Action baseAction, Action<string> addAction)
		{
			return delegate(string obj)
			{
				baseAction();
				addAction(obj);
			};
		}

		public void ShowErrorDialog(string errorMessage, Task errorTask, Action onClose)
		{
			this.ShowErrorDialog(errorMessage, errorTask, onClose, null);
		}

		public void ShowErrorDialog(string errorMessage, Task errorTask, Action onClose, List<IUIListObject> list)
		{
			if (!string.IsNullOrEmpty(errorMessage))
			{
				Debug.Log("ErrorDialog:" + errorMessage);
			}
			this._dialogQueue.Enqueue(new DialogManager.DialogData
			{
				IsError = true,
				Message = errorMessage,
				ErrorTask = errorTask,
				RightAction = new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, delegate(string f)
				{
					// Clears the gate so UpdateDialog can show the next request, then calls
					// onClose without a null check and removes any window.
					this._dialogShown = false;
					onClose();
					if (this.dialog != null)
					{
						this.DestroyCommonDialog();
					}
				}, null),
				ItemList = list,
				Size = CommonDialogWindow.DialogSize.Auto,
				AlignmentType = CommonDialogWindow.AlignmentType.Center
			});
		}

		public void CloseDialog()
		{
			this.DestroyCommonDialog();
		}

		public void ClearDialogQueue()
		{
			this._dialogQueue.Clear();
		}

		public void DestroyCommonDialog()
		{
			// Stops every coroutine on this component, so a ShowDialog still waiting out its frame
			// never resumes.
			base.StopAllCoroutines();
			GameModel.Current.Fader.UnSetCommonDialog();
			if (this.dialog)
			{
				Utility.SetActiveRecursively(this.dialog.gameObject, false);
				Destroy(this.dialog.gameObject);
				this.dialog = null;
			}
			this._dialogShown = false;
		}
		
		/// <summary>
		/// One queued request; IsError and ErrorTask are set only by ShowErrorDialog, Title and
		/// CloseAction only by the public ShowDialog.
		/// </summary>
		private class DialogData
		{
			public bool IsError;
			public string Message;
			public Task ErrorTask;
			public CommonDialogWindow.ICommonDialogButton RightAction;
			public CommonDialogWindow.ICommonDialogButton LeftAction;
			public CommonDialogWindow.ICommonDialogButton CenterAction;
			public List<IUIListObject> ItemList;
			public CommonDialogWindow.DialogSize Size;
			public CommonDialogWindow.AlignmentType AlignmentType;
			public string Title;
			public Action CloseAction;
		}

		
		private CommonDialogWindow dialog;
		private bool _dialogShown;
		private System.Collections.Generic.Queue<DialogManager.DialogData> _dialogQueue = new System.Collections.Generic.Queue<DialogManager.DialogData>();
	}
}
