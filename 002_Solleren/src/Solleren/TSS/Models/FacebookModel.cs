/*
 * Wraps the Facebook SDK's FB calls for init, login and logout, and links a Facebook login to the
 * game's own login token. CallFBLogin asks for the email and publish_actions scopes. If a user is
 * already logged in, it first shows a dialog: accept logs out and logs in again, and decline only
 * closes the dialog. LoginCallback shows the SDK error or a cancel message. Otherwise it trades
 * the access token for a game login token through the Api, stores that token in LoginInfo and
 * confirms. If the trade fails, it logs out of Facebook.
 */
using System;
using Solleren.TSS.Models.Tasks;

namespace Solleren.TSS.Models
{
	/// <summary>
	/// Implements Facebook initialize, login and logout.
	/// </summary>
	public class FacebookModel : ModelBase
	{
		public FacebookModel (GameModel game) : base(game)
		{			
		}


		public void CallFBInit()
		{
			FB.Init(OnInitComplete, OnHideUnity, null);
		}

		public void CallFBLogin()
		{
			string scope = "email,publish_actions";

			if (FB.IsLoggedIn) 
			{
				Action<string> logout = (data) => 
				{
					GameModel.Current.CloseDialog();
					CallFBLogout();
					FB.Login(scope, LoginCallback);
				};

				Action<string> cancel = (data) => 
				{
					GameModel.Current.CloseDialog();
				};

				GameModel.Current.ShowDialog(string.Format(TermDefinition.Instance.FacebookAlreadyLoginedMessage, FB.UserId),					
					new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, logout),
					new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, cancel));
			}
			else
			{
				FB.Login(scope, LoginCallback);
			}
		}

		public void CallFBLogout()
		{
			FB.Logout();
		}


		// CallBackFunctions >>

		void OnInitComplete()
		{
			CustomDebug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		}

		void OnHideUnity(bool isGameShown)
		{
			CustomDebug.Log("Is game showing? " + isGameShown);
		}

		void LoginCallback(FBResult result)
		{
			if (result.Error != null)
			{
				GameModel.Current.Dialog.ShowOkDialog(result.Error);
			}
			else if (!FB.IsLoggedIn)
			{
				GameModel.Current.Dialog.ShowOkDialog(TermDefinition.Instance.FacebookLoginCanceledMessage);
			}
			else
			{
				GameModel.Current.IndicatorController.BeginIndicator();
				// The indicator begun above is ended in OnComplete on both the success and the
				// error path, so it never stays shown after the task finishes.
				var task = GameModel.Current.Api.GetFacebookLoginTokenAsync(FB.AccessToken)
					.OnComplete(t => {
						GameModel.Current.IndicatorController.EndIndicator();
					if (t.Error == null)
						{
							// Setting LoginToken also writes the value through LoginInfo's token
							// reader, so it persists beyond this object.
							GameModel.Current.LoginInfo.LoginToken = t.Result.LoginToken;												
							GameModel.Current.Dialog.ShowOkDialog(string.Format(TermDefinition.Instance.FacebookLoginCompleteDialogMessage, FB.UserId));
						}
						else
						{
							CallFBLogout();
						}
					});
				GameModel.Current.StartTask(task);
			}
		}
		// << CallBackFunctions

	}
}
