using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.ViewModels;

/// <summary>
/// 出撃チュートリアル: the sortie panel's guide. It follows the sortie model's TutorialIndexChanged
/// (a step shows the guide at the step's position, null hides it) and hides the guide when the
/// sortie view's dispatch dialog closes (HideTroopDispatch).
/// </summary>
public class TroopDispatchTutorialController : MonoBehaviour
{
	[SerializeField]
	private GameObject tutorialPrefab = null;	// TutorialView

	private SortieView sortieView;
	private WorldMapSortieModel sortieModel;
	private TutorialView guide;

	/// <summary>
	/// Each showing of the sortie panel hands its view and model: the events of the ones handed
	/// before are left.
	/// </summary>
	public void Initialize(SortieView sortieView, WorldMapSortieModel sortieModel)
	{
		Leave();
		this.sortieView = sortieView;
		this.sortieModel = sortieModel;
		this.sortieView.HideTroopDispatch += Hide;
		this.sortieModel.TutorialIndexChanged += Show;
	}

	void OnDestroy()
	{
		Leave();
	}

	private void Leave()
	{
		if (this.sortieView != null)
		{
			this.sortieView.HideTroopDispatch -= Hide;
		}
		if (this.sortieModel != null)
		{
			this.sortieModel.TutorialIndexChanged -= Show;
		}
	}

	private void Show(Tutorial tutorial, Vector3 pos)
	{
		if (tutorial == null)
		{
			Hide();
			return;
		}
		if (this.guide == null)
		{
			this.guide = Utility.InstantiateGetComponent<TutorialView>(this.gameObject, this.tutorialPrefab);
		}
		Debug.Log("TroopDispatchTutorial:" + tutorial.Name + " (" + tutorial.Type + ") " + pos);
		this.guide.Show(tutorial, pos);
	}

	private void Hide()
	{
		if (this.guide != null)
		{
			Debug.Log("TroopDispatchTutorial:Hide");
			this.guide.Hide();
			this.guide = null;
		}
	}
}
