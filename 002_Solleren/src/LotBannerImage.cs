/*
 * One tappable campaign banner. Initialize records the asset bundle and image names and hooks the
 * button. Open activates the object and loads the image into the button each time it opens. A tap
 * runs ButtonAction if one has been assigned; BannerType and ButtonAction are set from outside.
 */
using System;
using UniRx;
using UnityEngine;
using Solleren.TSS.Models.Lot;

public class LotBannerImage : MonoBehaviour {
    
    #region Fields
    [SerializeField] AssetBundleButton button;
    string assetBundleName = string.Empty;
    string imageName = string.Empty;
    #endregion
    #region Properties
    public Action ButtonAction { get; set; }
    public LotBannerType BannerType { get; set; }
    #endregion

    public void Initialize(LotController lotController, string assetBundleName, string imageName) {
        this.assetBundleName = assetBundleName;
        this.imageName = imageName;
        button.Button.SetInputDelegate(OnBannerButton);
    }

    public void Open() {
        Utility.SetActiveRecursively(this.gameObject, true);
        button.LoadImage(assetBundleName, imageName, null);
    }

    public void Close() {
        Utility.SetActiveRecursively(this.gameObject, false);
    }

    void OnBannerButton(ref POINTER_INFO ptr) {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (this.ButtonAction != null) {
                this.ButtonAction();
            }
        }
    }
}
