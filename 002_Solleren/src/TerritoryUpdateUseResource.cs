/*
 * Fills a panel with a description and money, mana and crystal amounts. One overload computes the
 * amounts through WorldMapModel.GetTileProductResource from a tile master and a level master. The
 * other displays amounts supplied by the caller. Both write the amounts without the per-hour or
 * per-day suffixes.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;
using Solleren.IteratorTasks;
using W.ContentManager;
using Solleren.Unity.ContentManager;
using UnityEngine;

public class TerritoryUpdateUseResource : MonoBehaviour
{
	[SerializeField] private SpriteText descriptionText;

	[SerializeField]
	private ResourceCountView moneyView;

	[SerializeField]
	private ResourceCountView manaView;

	[SerializeField]
	private ResourceCountView crystalView;

	public void SetData(string message, MapTileMaster tileMaster, TerritoryLevelMaster levelMaster)
	{
		descriptionText.Text = message;

		WorldMapModel model = GameModel.Current.WorldMap;
		// The level master contributes only its BonusMaterial to the calculation.
		MapModelBase.TileProductResource resource =
			model.GetTileProductResource(tileMaster, levelMaster.BonusMaterial);

		moneyView.SetData(ResourceCountView.ImageType.Gold, resource.Money.ToString());
		manaView.SetData(ResourceCountView.ImageType.Mana, resource.Mana.ToString());
		crystalView.SetData(ResourceCountView.ImageType.Crystal, resource.Crystal.ToString());
	}

	public void SetData(string message,int money,int mana,int crystal)
	{
		descriptionText.Text = message;

		moneyView.SetData(ResourceCountView.ImageType.Gold, money.ToString());
		manaView.SetData(ResourceCountView.ImageType.Mana, mana.ToString());
		crystalView.SetData(ResourceCountView.ImageType.Crystal, crystal.ToString());
	}
}
