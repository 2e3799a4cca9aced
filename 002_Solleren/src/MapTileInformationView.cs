/*
 * Fills a tile information panel for one map position. Start writes the fixed captions once from
 * TermDefinition. Display waits for the map tile master data to load, then runs DisplayInternal,
 * which resets every value to a placeholder and overwrites only the fields the tile's data
 * supports. SetMapController must be called before Display, because DisplayInternal reads the tile
 * from mapController's map model. The two alternative sub-objects are shown or hidden by scaling
 * them to one or zero rather than by deactivating them.
 */
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.Extensions;
using System.Collections.Generic;

public class MapTileInformationView : MonoBehaviour
{
	[SerializeField] private GameObject forNonVillageObject;
	[SerializeField] private GameObject forVillageObject;
	[SerializeField] private SpriteText tileLevelLabel;
	[SerializeField] private SpriteText tileLevel;
	[SerializeField] private SpriteText stayingPowerLabel;
	[SerializeField] private SpriteText stayingPower;
	[SerializeField] private SpriteText populationLabel;
	[SerializeField] private SpriteText population;
	[SerializeField] private SpriteText populationUnit;
	[SerializeField] private SpriteText tilesLabel;
	[SerializeField] private SpriteText expansionNumLabel;
	[SerializeField] private SpriteText expansionNum;
	[SerializeField] private SpriteText tileRankLabel;
	[SerializeField] private SpriteText tileRank;
	[SerializeField] private SpriteText defenseBonusLabel;
	[SerializeField] private SpriteText defenseBonus;
	[SerializeField] private SpriteText resourcesLabel;
	[SerializeField] private ResourceCountView moneyView;
	[SerializeField] private ResourceCountView manaView;
	[SerializeField] private ResourceCountView crystalView;

	MapControllerBase mapController;

	void Start ()
	{
		this.tileLevelLabel.Text = TermDefinition.Instance.TileLevel;
		this.stayingPowerLabel.Text = TermDefinition.Instance.StayingPower;
		this.populationLabel.Text = TermDefinition.Instance.Population;
		this.populationUnit.Text = TermDefinition.Instance.PopulationUnit;
		this.tilesLabel.Text = TermDefinition.Instance.EmptyPanelNum;
		// The caption joins two terms with a slash to match the "normal / expansion" pair that
		// SetPanelCount writes.
		this.expansionNumLabel.Text = TermDefinition.Instance.BefoerExpansion + "/" + TermDefinition.Instance.AfterExpansion;
		this.tileRankLabel.Text = TermDefinition.Instance.TileRank;
		this.defenseBonusLabel.Text = TermDefinition.Instance.BonusDefense;
		this.resourcesLabel.Text = TermDefinition.Instance.ProductionResourceNum;
	}

	public void SetMapController(MapControllerBase mapController)
	{
		this.mapController = mapController;
	}

	/// <summary>
	/// Restores placeholders so that a tile with no detail, or one that returns early for lack of
	/// master data, never shows values left from the previously displayed tile. It also restores
	/// the rank caption, which DisplayInternal overwrites for each tile.
	/// </summary>
	private void ResetInformation()
	{
		tileLevel.Text = "--";
		stayingPower.Text = "--";
		population.Text = "--";
		expansionNum.Text = "0 / 0";
		tileRankLabel.Text = TermDefinition.Instance.TileRank;
		defenseBonus.Text = "--";
		tileRank.Text = "--";
		forNonVillageObject.transform.localScale = new Vector3(1,1,1);
		forVillageObject.transform.localScale = new Vector3(0,0,0);
	}

	/// <summary>
	/// Reading mapTiles.Data waits until AwaitMapTiles completes, so a call made while master data
	/// is still loading runs once loading finishes.
	/// </summary>
	public void Display( Solleren.TSS.Models.Tasks.Cache<List<MapTileMaster>> mapTiles, Point pos, MapTileData tileData)
	{
		GameModel.Current.Master.AwaitMapTiles().OnComplete( _ => {
			DisplayInternal( mapTiles, pos, tileData);
			return;
		});
	}

	private void DisplayInternal( Solleren.TSS.Models.Tasks.Cache<List<MapTileMaster>> mapTiles, Point pos,MapTileData tileData)
	{
		ResetInformation();

		// This copy of the tile is read from the map model at pos, separately from tileData. The
		// level, staying power, type and defense checks below use this copy's Detail.
		MapTileData tile = mapController.MapModel.MapData[pos.X,pos.Y];

		// The master row is first matched by outline id. When detail exists, it is replaced by a
		// match on panel pattern id. List.Find yields null when nothing matches.
		var mapTileMaster = mapTiles.Data.Find(x => x.MapTileInfoId == tileData.OutlineID);
		SimpleVillage simpleVillage = null;
		if(tileData.Detail != null)
		{
			simpleVillage = tileData.Detail.SimpleVillage as SimpleVillage;
			mapTileMaster = mapTiles.Data.Find(x => x.PanelPatternId == tileData.Detail.PanelPatternId);
		}

		// Tiles whose detail has both a relation type and an NPC power show zero production and "0
		// / 0" panels. Without a master row, the resources read "-1/h", "-1/h" and "-1/d", and the
		// method returns with every other field left at its placeholder.
		if(tileData.Detail != null && tileData.Detail.RelationType.HasValue && tileData.Detail.SimpleVillage.NpcPower.HasValue)
		{
			SetResources(0, 0, 0);
			SetPanelCount(0, 0);
		}else if(mapTileMaster == null){
			SetResources(-1, -1, -1);
			return;
		}else{
			var mapTileResource = GameModel.Current.WorldMap.GetTileProductResource(tileData);
			SetResources((int)mapTileResource.Money, (int)mapTileResource.Mana, (int)mapTileResource.Crystal);

			SetPanelCount(mapTileMaster.PanelCount, mapTileMaster.ExpandPanelCount);
		}

		if(tileData.Detail != null)
		{
			// The level is shown only for relation type 1 with a known level. Other detailed tiles
			// show "??", and tiles without detail keep "--".
			if(simpleVillage != null && simpleVillage.VillageLevel.HasValue && tile.Detail.RelationType == 1)
			{
				this.tileLevel.Text = simpleVillage.VillageLevel.ToString();
			}else{
				this.tileLevel.Text = "??";
			}
		}

		if(tileData.Detail != null)
		{
			// A village found in the player's own village list supplies the values, e.g. current
			// 30 and max 50 gives "30/50". Otherwise the NPC values are used, or "??/??" when
			// either one is missing.
			var village = GameModel.Current.WorldMap.Village.Villages.GetById<Village>(tile.Detail.SimpleVillage.VillageId);

			if(village != null )
			{
				this.stayingPower.Text = village.StayingPowerCurrent.ToString() + "/" + village.StayingPowerMax.ToString();
			}else if(simpleVillage.NpcStayingPowerCurrent.HasValue && simpleVillage.NpcStayingPowerMax.HasValue){
				this.stayingPower.Text = simpleVillage.NpcStayingPowerCurrent.ToString() + "/" + simpleVillage.NpcStayingPowerMax.ToString();
			}else{
				this.stayingPower.Text = "??/??";
			}

			if(simpleVillage.Population.HasValue){
				this.population.Text = simpleVillage.Population.ToString();
			}else{
				this.population.Text = "--";
			}

			// Every type except Castle switches to the village sub-object. Castle keeps the layout
			// set by ResetInformation.
			if(tile.Detail.SimpleVillage.VillageType != W.Enums.VillageType.Castle)
			{
				forNonVillageObject.transform.localScale = new Vector3(0, 0, 0);
				forVillageObject.transform.localScale = new Vector3(1, 1, 1);
			}else{
				forNonVillageObject.transform.localScale = new Vector3(1, 1, 1);
				forVillageObject.transform.localScale = new Vector3(0, 0, 0);
			}
		}

		// Index 0 becomes the rank caption and index 1 the rank value.
		var tileRankAndDescription = GameModel.Current.WorldMap.GetTileRankString(tileData);
		this.tileRankLabel.Text = tileRankAndDescription[0];
		this.tileRank.Text = tileRankAndDescription[1];

		if(tileData.Detail != null)
		{
			// For relation type 1, the bonus comes from the territory level master for the village
			// level, e.g. a BonusDefense of 15 shows "+15%". With no level it shows "+0%", and
			// other relations show "??%".
			if(tile.Detail.RelationType == 1)
			{
				if(simpleVillage.VillageLevel.HasValue){
					var territoryMaster = GameModel.Current.Master.GetTerritoryLevelMaster(simpleVillage.VillageLevel.Value);
					this.defenseBonus.Text = "+" + territoryMaster.BonusDefense + "%";
				}else{
					this.defenseBonus.Text = "+0%";
				}
			}else{
				this.defenseBonus.Text = "??%";
			}
		}
	}

	private void SetResources(int moneyCount, int manaCount, int crystalCount)
	{
		// Money and mana are labelled per hour; crystal is labelled per day.
		moneyView.SetData (ResourceCountView.ImageType.Gold, moneyCount + "/h");
		manaView.SetData (ResourceCountView.ImageType.Mana, manaCount + "/h");
		crystalView.SetData (ResourceCountView.ImageType.Crystal, crystalCount + "/d");
	}

	private void SetPanelCount(int normal, int expansion)
	{
		// For example, normal 4 and expansion 2 display as "4 / 2".
		this.expansionNum.Text = normal + " / " + expansion;
	}
}
