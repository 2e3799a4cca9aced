/*
 * Opens the coordinate input panel, starting at the camera's current map position. Initialize
 * stores the map controller, panel manager, map view and panel, sets up the search panel and its
 * minimap, and wires the button. It has to run before the first tap. On tap, the panel is brought
 * in, then the camera position is converted to map coordinates and passed to the panel and its
 * minimap.
 */
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using UnityEngine;

public class InputCoordinatesButton : MonoBehaviour {

    [SerializeField]
    private CommonUIButton villagePanelButton;

    private UIBistateInteractivePanel inputAxisPanel;
    private MapWholeView mapWholeView;
    private MapControllerBase mapController;
    private UIPanelManager uiPanelManager;
    private MapSearchAxisPanel mapSearchAxisPanel;

    public void Initialize(MapControllerBase mapController, UIPanelManager uiPanelManager, MapWholeView mapWholeView, UIBistateInteractivePanel inputAxisPanel) {
        this.mapController = mapController;
        this.uiPanelManager = uiPanelManager;
        this.mapWholeView = mapWholeView;
        this.inputAxisPanel = inputAxisPanel;
        mapSearchAxisPanel = inputAxisPanel.GetComponent<MapSearchAxisPanel>();

        mapSearchAxisPanel.Initialize(mapController, uiPanelManager.Dismiss);
        // The minimap gets the controller and null as its second argument.
        mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().Initialize(mapController, null);

        villagePanelButton.SetInputDelegate(OnPressPosition);
        villagePanelButton.Text = TermDefinition.Instance.WarInputCoordinates;
    }

    void OnPressPosition (ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            OpenPositionPanel();
        }
    }

    private void OpenPositionPanel() {
        uiPanelManager.BringIn(inputAxisPanel);

        // Converts the main camera's world x and y back into map coordinates using the map view's
        // coordinate mapping.
        var cameraPos = mapWholeView.Coordinate.ConvertBack(Camera.main.transform.position.x, Camera.main.transform.position.y);
        mapSearchAxisPanel.SetAxisData(mapMaxIndex(), cameraPos.X, cameraPos.Y);
        mapSearchAxisPanel.MiniMap.GetComponent<MiniMapView>().SetCurrentPosition(cameraPos);
    }

    private int mapMaxIndex()
    {
        // Half the map size, cut down to a whole number; for example, a size of 801 gives 400.5,
        // which becomes 400.
        return (int)(mapController.GetMapSize() * 0.5f);
    }
}
