using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.Models;

/// <summary>
/// 起動シーンに置く常駐オブジェクト。シーン遷移(ISceneChanger)とフェード(IFader)を担い、
/// GameModel に自身を登録する
/// </summary>
public class Main : MonoBehaviour, ISceneChanger, IFader
{
	#region Fields
	private Stack<string> _sceneStack = new Stack<string>();
	#endregion

	public event Action OnBeforeSceneChange;

	public bool IsFadeOut { get; private set; }

	public bool ChangedSynchronize { get; set; }

	/// <summary>
	/// The scene Back returns to: the top of the scene stack, or null when it is empty.
	/// </summary>
	public String PrevSceneName
	{
		get { return this._sceneStack.Count > 0 ? this._sceneStack.Peek() : null; }
	}

	private void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		IGameModelInitializer gameInit = GameModel.Current;
		gameInit.SetScene(this);
		gameInit.SetFader(this);
	}

	#region ISceneChanger
	public void ClearOnBeforeSceneChangeAction()
	{
		this.OnBeforeSceneChange = null;
	}

	/// <summary>
	/// GameModel hands in its own stack, so both share one scene history.
	/// </summary>
	public void SetStaticState(Stack<string> sceneStack)
	{
		this._sceneStack = sceneStack;
	}

	public void Clear()
	{
		this._sceneStack.Clear();
	}

	public bool Back()
	{
		if (this._sceneStack.Count == 0) return false;
		this.Load(this._sceneStack.Pop(), null, true);
		return true;
	}

	public void Change(string sceneName)
	{
		this.Change(sceneName, true, null);
	}

	public void Change(string sceneName, string screenPrefabName)
	{
		this.Change(sceneName, true, screenPrefabName);
	}

	public void Change(string sceneName, bool isSceneStack, string screenPrefabName)
	{
		if (isSceneStack)
		{
			this._sceneStack.Push(Application.loadedLevelName);
		}
		this.Load(sceneName, screenPrefabName, true);
	}

	public void ChangeSceneAfterPop(string sceneName)
	{
		if (this._sceneStack.Count > 0) this._sceneStack.Pop();
		this.Load(sceneName, null, true);
	}

	public void ForceChange(string sceneName)
	{
		this.Load(sceneName, null, false);
	}

	public void Reload()
	{
		this.Load(Application.loadedLevelName, null, true);
	}

	/// <summary>
	/// Raises OnBeforeSceneChange once, then loads the scene: with a fade, after the running tasks
	/// have shut down; without one (ForceChange), at once. A page that suspended the tasks leaves
	/// them suspended, so they are resumed first: the ones started meanwhile then end, and so does
	/// the shutdown.
	/// </summary>
	private void Load(string sceneName, string screenPrefabName, bool fade)
	{
		var beforeSceneChange = this.OnBeforeSceneChange;
		this.OnBeforeSceneChange = null;
		if (beforeSceneChange != null) beforeSceneChange();

		if (!fade)
		{
			this.IsFadeOut = true;
			Application.LoadLevel(sceneName);
			return;
		}
		this.FadeOut(screenPrefabName, () =>
		{
			var scheduler = GameModel.Current.Scheduler;
			if (scheduler == null)
			{
				Application.LoadLevel(sceneName);
			}
			else
			{
				scheduler.Resume();
				scheduler.Shutdown(() => Application.LoadLevel(sceneName));
			}
		});
	}
	#endregion

	#region IFader
	/// <summary>
	/// The new scene's controller calls FadeIn once its data is shown.
	/// </summary>
	public void FadeIn()
	{
		this.IsFadeOut = false;
	}

	public void FadeIn(string screenPrefabName)
	{
		this.FadeIn();
	}

	public void FadeOut()
	{
		this.FadeOut(null, null);
	}

	public void FadeOut(string screenPrefabName)
	{
		this.FadeOut(screenPrefabName, null);
	}

	public void FadeOut(Action onFadeOutComplete)
	{
		this.FadeOut(null, onFadeOutComplete);
	}

	/// <summary>
	/// The screen counts as faded out from the next frame on; onFadeOutComplete runs then.
	/// </summary>
	public void FadeOut(string screenPrefabName, Action onFadeOutComplete)
	{
		this.IsFadeOut = true;
		this.StartCoroutine(this.FadeOutRoutine(onFadeOutComplete));
	}

	private IEnumerator FadeOutRoutine(Action onFadeOutComplete)
	{
		yield return null;
		if (onFadeOutComplete != null) onFadeOutComplete();
	}

	/// <summary>
	/// Screen size adjustment belongs to the renderer; nothing to adjust here.
	/// </summary>
	public void AdjustScreen()
	{
	}

	/// <summary>
	/// Drawing the common dialog above the fade screen belongs to the renderer; the dialog shows
	/// itself.
	/// </summary>
	public void SetCommonDialog(GameObject dialogObject)
	{
	}

	public void UnSetCommonDialog()
	{
	}
	#endregion
}
