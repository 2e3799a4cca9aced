/*
 * Conversion tracking contract: one init ID, then conversion, in-app purchase and remarketing
 * reports; the custom remarketing report also takes a version string.
 */
namespace Solleren.TSS.Models
{
    public interface IGoogleConversionTrackingController
    {     
        void Init(string conversionID);
        void ConversionReport(string conversionID, string label, string value, bool isRepeat);
        void InAppPurchaseReport(string productID, string value, bool isRepeat);
        void RemarketingReport(string conversionID, string label, string name);
        void RemarketingReportCustom(string conversionID, string label, string name, string version);
    }
}
