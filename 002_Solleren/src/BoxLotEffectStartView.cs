/*
 * Connects the box-change effect view to the lot model. Open loads box candidates into the effect,
 * OnBoxSelected requests the box change and reports the new lot type back, and closing returns to
 * the top page.
 */
using System;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class BoxLotEffectStartView
{
	BoxLotEffectView boxLotEffectView;
	BoxLotView.PageOpener pageOpener;
	
	public void Initialize(BoxLotView.PageOpener opener, BoxLotEffectView boxLotEffectView)
	{
		pageOpener = opener;
		this.boxLotEffectView = boxLotEffectView;
		boxLotEffectView.SetDrawDelegate(OnBoxSelected);
		boxLotEffectView.SetCloseDelegate(OnClose);
	}

	public void Open()
	{
		LotModel lotModel = GameModel.Current.Lot;
		lotModel.GetBoxCandidates(boxLotEffectView.StartEffect);
	}

	void OnBoxSelected(Action<int> callback)
	{
		LotModel lotModel = GameModel.Current.Lot;
		lotModel.ChangeBoxLot().OnComplete(t => {
			if(t.Error == null) {
				callback(t.Result.BoxLotInfo.BoxLot.LotType);
			} else {
				// RPCでエラーの場合はリロードする
				GameModel.Current.SceneChanger.Reload();
			}
		});
	}

	void OnClose()
	{
		if (pageOpener != null) {
			pageOpener.OpenTop();
		}
	}
}
