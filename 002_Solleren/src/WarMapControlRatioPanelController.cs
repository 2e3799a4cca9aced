/// <summary>
/// Requests the control ratios of the village on a selected map tile and shows them in a panel.
/// Display starts an asynchronous API task using the village id. On success the panel is created
/// from the prefab on first use, parented under this object, and reused on later calls; it is then
/// filled with the response, the village name and the tile position.
/// </summary>
public class WarMapControlRatioPanelController : UnityEngine.MonoBehaviour {
    // Exposed properties
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject controlRatioPanelPrefab;
    
    // Private fields
    private WarMapControlRatioPanel controlRatioPanel;

    // Public methods
    public void Display(MapTileDetailViewModel model)
    {
        int id = model.MapTile.Detail.SimpleVillage.VillageId;
        Solleren.TSS.Models.GameModel.Current.StartTask(
            Solleren.TSS.Models.Tasks.ApiExtensions.GetWarControlRatioAsync(Solleren.TSS.Models.GameModel.Current.Api, id)
            .OnComplete(delegate (Solleren.IteratorTasks.Task<Solleren.TSS.RPC.GetWarControlRatioResponse> t) {
                // On error nothing is shown and no panel is created.
                if (t.Error == null) {
                    // The panel is created only once. Later successful calls reuse it even after
                    // it was closed, because Display activates it again.
                    if (this.controlRatioPanel == null) {
                        UnityEngine.GameObject controlRatioPanelPrefab = this.controlRatioPanelPrefab;
                        UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(controlRatioPanelPrefab) as UnityEngine.GameObject;
                        gameObject.name = "ControlRatioPanel";
                        gameObject.transform.parent = base.transform;
                        gameObject.transform.localPosition = new UnityEngine.Vector3(0f, 0f, -30f);
                        this.controlRatioPanel = gameObject.GetComponent<WarMapControlRatioPanel>();
                    }
                    string baseName = model.MapTile.Detail.SimpleVillage.VillageName;
                    Solleren.TSS.Models.Point pos = model.TilePos;
                    this.controlRatioPanel.Display(t.Result.ControlRatio, baseName, pos);
                }
            }));
    }
}
