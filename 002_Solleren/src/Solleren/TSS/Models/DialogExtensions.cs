/*
 * Helpers on IDialogManager that build a dialog with a right button and an optional left button
 * from term texts. The OK and accept/decline variants all go through ShowDialog. ShowDialog wraps
 * each action so that the button runs it and then closes the dialog through the manager. The async
 * variant turns the chosen button into a boolean task.
 */
using System;
using Solleren.IteratorTasks;

namespace Solleren.TSS.Models
{
	public static class DialogExtensions 
	{
		/// <summary>
		/// 共通のDialog出力用
		///  OkButton
		/// </summary>
		public static void ShowOkDialog(this IDialogManager manager, string message)
		{
			ShowDialog(manager , message, TermDefinition.Instance.Ok, null, null, null);
		}
		public static void ShowOkDialog(this IDialogManager manager, string message, Action onCloseDialog)
		{
			ShowDialog(manager, message, TermDefinition.Instance.Ok , onCloseDialog, null, null);
		}
		///共通のDialog出力用
		// AcceptButton
		// DeclineButton
		public static Task<bool> ShowAcceptDeclineDialogAsync(this IDialogManager manager, string confirmText)
		{
			var tcs = new TaskCompletionSource<bool>();

			// Accept completes the task with true and Decline with false, and each button closes
			// the dialog after setting its result.
			ShowDialog(manager, confirmText, 
			           TermDefinition.Instance.Accept, () => tcs.SetResult(true), 
			           TermDefinition.Instance.Decline, () => tcs.SetResult(false));
			return tcs.Task;
		}
		public static void ShowAcceptDeclineDialog(this IDialogManager manager, string confirmText, Action acceptAction)
		{
			ShowDialog(manager, confirmText, TermDefinition.Instance.Accept, acceptAction, TermDefinition.Instance.Decline, null);
		}
		public static void ShowDialog(this IDialogManager manager, string message, string rightText, Action rightAction, string leftText, Action leftAction)
		{
			if (manager == null) return;
			var right = new CommonDialogWindow.ButtonStruct(rightText, (f) => {
				if (rightAction != null) rightAction();
				manager.CloseDialog();
			});
			// A null leftText leaves left as null, which is how the OK variants get a single
			// button.
			CommonDialogWindow.ButtonStruct left = null;
			if (leftText != null)
			{
				left = new CommonDialogWindow.ButtonStruct(leftText, (f) => {
					if (leftAction != null) leftAction();
					manager.CloseDialog();
				});
			}
			manager.ShowDialog(message, right, left);
		}
	}
}
