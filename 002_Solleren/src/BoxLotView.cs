/*
 * Hosts the box lot pages and switches between them through the nested PageOpener, which hides the
 * whole view and reactivates only its root before opening one page. Initialize must run before
 * Open, because Open uses the opener and the lot controller that Initialize stores. The one-time
 * setup builds the lineup view and the description panel from prefabs and leaves them hidden. Lot
 * info updates from the model refresh the top page.
 */
using UnityEngine;
using Solleren.Helpers;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Infrastructure;

public class BoxLotView : GameEventDrivenBehavior
{
	[SerializeField]
	BoxLotTopView boxLotTopView;
	[SerializeField]
	BoxDetailView boxDetailView;
	[SerializeField]
	BoxLotEffectView boxLotEffectView;
	[SerializeField]
	GameObject boxLotLineupPrefab;
	[SerializeField]
	GameObject boxLotDescriptionPanelPrefab;
	
	public bool IsInitialized { get; private set; }
	public bool Active { get; private set; }

	BoxLotEffectStartView boxLotEffectStartView;
	BoxLotLineupView boxLotLineupView;
	BoxLotDescriptionPanel boxLotDescriptionPanel;
	LotController lotController;
	PageOpener opener;

	Vector3 boxLotLineupViewPosition = new Vector3(0, 0, -35.0f);
	Vector3 boxLotDescriptionPanelPosition = new Vector3(0, 18.0f, -60.0f);

	void Awake ()
	{
		IsInitialized = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		SetGame(GameModel.Current);
	}
	
	//-----------通知受信用-------
	protected override void SubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.Lot.LotInfoUpdated += OnModelUpdated;
	}
	
	protected override void UnsubscribeModel(GameModel.ChildModels model)
	{
		GameModel.Current.Lot.LotInfoUpdated -= OnModelUpdated;
	}
	//-------------------------------------

	public void Initialize(LotController lotController)
	{
		// These steps run on every call, before the IsInitialized guard. Each call replaces the
		// opener and adds another Close subscription with its matching disposable, while pages set
		// up once keep the first opener.
		this.lotController = lotController;
		opener = new PageOpener(this);
		lotController.LotView.OnCloselotPackages += Close;
		AddDisposable<LotView>(lotController.LotView, x => x.OnCloselotPackages -= Close);
		if (IsInitialized)
		{
			return;
		}
		boxLotTopView.Initialize(opener, lotController);
		boxDetailView.Initialize(opener);
		boxLotEffectStartView = new BoxLotEffectStartView();
		boxLotEffectStartView.Initialize(opener, boxLotEffectView);
		if (boxLotLineupView == null)
		{
			boxLotLineupView = Utility.InstantiateGetComponent<BoxLotLineupView>(gameObject, boxLotLineupPrefab);
			boxLotLineupView.gameObject.transform.localPosition = boxLotLineupViewPosition;
			boxLotLineupView.Initialize(opener);
			boxLotLineupView.Close();
		}
		if (boxLotDescriptionPanel == null)
		{
			boxLotDescriptionPanel = Utility.InstantiateGetComponent<BoxLotDescriptionPanel>(gameObject, boxLotDescriptionPanelPrefab);
			boxLotDescriptionPanel.gameObject.transform.localPosition = boxLotDescriptionPanelPosition;
			boxLotDescriptionPanel.Close();
		}

		IsInitialized = true;
	}

	public void Open()
	{
		// With no current box lot, the detail page opens. The description panel also opens, but
		// only the first time, because IsFirstBoxLot is cleared here.
		if (GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot == null)
		{
			opener.OpenDetail();
			if (lotController.IsFirstBoxLot)
			{
				lotController.IsFirstBoxLot = false;
				OpenDescriptionPanel();
			}
		}
		else
		{
			opener.OpenTop();
		}
	}

	public void OpenDescriptionPanel()
	{
		boxLotDescriptionPanel.Open();
	}

	public void Close()
	{
		Active = false;
		Utility.SetActiveRecursively(gameObject, Active);
	}

	void OnModelUpdated(LotInfo lotInfo)
	{
		boxLotTopView.SetParams();
	}
	
	//-------------------------------------
	public class PageOpener
	{
		BoxLotView view;
		
		public PageOpener(BoxLotView view)
		{
			this.view = view;
		}

		public void OpenTop()
		{
			Close();
			view.boxLotTopView.Open();
		}

		public void OpenDetail()
		{
			Close();
			view.boxDetailView.Open();
		}

		public void OpenChangingBox()
		{
			view.boxLotEffectStartView.Open();
		}

		/// <summary>
		/// Needs a current box lot, because its lot type is read without a null check.
		/// </summary>
		public void OpenLineup()
		{
			OpenLineup(GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.LotType);
		}

		public void OpenLineup(int lotType)
		{
			BoxLotMaster boxLotMaster = GameModel.Current.Master.GetBoxLotMaster(lotType);
			view.boxLotLineupView.Open();
			view.boxLotLineupView.SetParams(boxLotMaster);
		}
		
		public void OpenDescriptionPanel()
		{
			view.OpenDescriptionPanel();
		}

		/// <summary>
		/// view.Close deactivates the whole hierarchy and then only the root is reactivated, so
		/// every page stays hidden until the caller opens one. OpenChangingBox does not call this,
		/// so the current page stays visible.
		/// </summary>
		void Close()
		{
			view.Close();
			view.Active = true;	// not isInitialized
			Utility.SetActiveSelf(view.gameObject, view.Active);
		}
	}
}
