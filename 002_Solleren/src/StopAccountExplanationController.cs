/*
 * Fades the scene in, fetches the game world list and, when the logged-in world is in that list,
 * makes it the current world and opens an explanation form in a web view. The form URL is built
 * from the HTML base URL, the login token and the world id. The scene changes to "Title" when the
 * web view panel's close action runs or when a "WebViewClose" hook message arrives. If the login
 * world is not in the list, no form opens and the scene stays as it is.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;

public class StopAccountExplanationController : EventDrivenBehavior
{
    private List<GameWorld> _gameWorldList;

    private void OnDestroy()
    {
        _gameWorldList = null;
    }

    private void Start()
    {
        GameModel.Current.SceneChanger.FadeIn();
        GameModel.Current.HookController.MessageReceived += HookReceived;
        // Pairs the subscription above with the handler that removes it, and hands that handler to
        // AddDisposable.
        AddDisposable(GameModel.Current.HookController, x => { x.MessageReceived -= HookReceived; });
        _gameWorldList = null;
        GameModel.Current.GetGameWorldList()
                 .OnComplete(t =>
                     {
                         _gameWorldList = t.Result;
                         var loginWorldId = GameModel.Current.World.WorldId;
                         // Matches on WorldId only; Find returns null when no world matches, and
                         // the null check below then skips the form.
                         var world = _gameWorldList.Find(w => { return w.WorldId == loginWorldId; });

                         {
                             if (world != null)
                             {
                                GameModel.Current.SetWorld(world);
                                CustomDebug.Log("HtmlBaseURL : " + GameModel.Current.HtmlBaseURL);
                                
                                Action closeAction = () =>
                                {
                                    GameModel.Current.SceneChanger.Change("Title");
                                };
                                // Built after SetWorld, so it reads GameModel state for the
                                // matched world; the login token goes in as t and the world id as
                                // s.
                                var url = GameModel.Current.HtmlBaseURL + "/form/explanation_form.php?t=" + GameModel.Current.LoginInfo.LoginToken + "&s=" + GameModel.Current.World.WorldId;
                                GameModel.Current.OpenWithWebViewClosePanel(url, closeAction);
                             }
                         }
                     });

    }

    
    private void HookReceived(string _HookMethodName, string _value)
    {
        CustomDebug.Log("_HookMethodName : " + _HookMethodName);
        // Only the "WebViewClose" hook leaves the scene; hooks with any other name are only
        // logged.
        if (_HookMethodName == "WebViewClose")
        {
            GameModel.Current.SceneChanger.Change("Title");
        }
    }
}
