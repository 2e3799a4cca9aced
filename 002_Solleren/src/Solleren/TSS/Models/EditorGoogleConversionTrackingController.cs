/*
 * Gives the Google conversion tracking interface an empty implementation for runs outside Android
 * and iOS devices. Initialization, conversion, in-app purchase and remarketing reports all accept
 * their arguments and send nothing, so callers can report without checking the platform.
 */
namespace Solleren.TSS.Models
{
    /// <summary>
    /// EditorなどのAndroid/iOS端末で動作しない環境でGoogleコンバージョントラッキングを実行するスタブです。
    /// </summary>
    class EditorGoogleConversionTrackingController : IGoogleConversionTrackingController
    {
        #region IGoogleConversionTrackingController メンバー

        public void Init(string conversionID)
        {
            //NOP
        }

        public void ConversionReport(string conversionID, string label, string value, bool isRepeat)
        {
            //NOP
        }

        public void InAppPurchaseReport(string productID, string value, bool isRepeat)
        {
            //NOP
        }

        public void RemarketingReport(string conversionID, string label, string name)
        {
            //NOP
        }

        public void RemarketingReportCustom(string conversionID, string label, string name, string version)
        {
            //NOP
        }

        #endregion
    }
}
