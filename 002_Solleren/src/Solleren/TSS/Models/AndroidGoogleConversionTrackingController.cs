using UnityEngine;

namespace Solleren.TSS.Models {
    /// <summary>
    /// Android用GoogleConversionTrackingコントローラクラス
    /// </summary> 
    internal class AndroidGoogleConversionTrackingController :  AndroidControllerBase, IGoogleConversionTrackingController {
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="trackingID">トラッキングID</param>
        public void Init(string trackingID) {
            // The tracking ID is passed through to the plugin.
            pluginCallMethod("InitGoogleConversionTracking", trackingID);
        }

        /// <summary>
        /// コンバージョンレポートの作成
        /// </summary>
        /// <param name="conversionID">コンバージョンID</param>
        /// <param name="label">ラベル</param>
        /// <param name="value">金額</param>
        /// <param name="isRepeat">繰り返しの会計かどうか</param>
        public void ConversionReport(string conversionID, string label, string value, bool isRepeat) {
            // The amount is passed as a string, not a number.
            pluginCallMethod("conversionReportToGoogleConversionTracking", conversionID, label, value, isRepeat);
        }

        /// <summary>
        /// アプリ内決済時のコンバージョンレポート作成
        /// </summary>
        /// <param name="productID">アプリ内決済商品のプロダクトID</param>
        /// <param name="value">商品の金額</param>
        /// <param name="isRepeat">繰り返しの会計かどうか</param>
        public void InAppPurchaseReport(string productID, string value, bool isRepeat) {
            // The product ID and price are sent, also as strings.
            pluginCallMethod("inAppPurchaseReportToGoogleConversionTracking", productID, value, isRepeat);
        }

        /// <summary>
        /// リマーケティングレポートを作成
        /// </summary>
        /// <param name="conversionID">使用するコンバージョンID</param>
        /// <param name="label">リマーケティング用途のラベル</param>
        /// <param name="name">リマーケティング対象のイベント名</param>
        public void RemarketingReport(string conversionID, string label, string name) {
            // This calls the same Java method as RemarketingReportCustom, with three arguments.
            pluginCallMethod("remarketingReportToGoogleConversionTracking", conversionID, label, name);
        }

        /// <summary>
        /// リマーケティングレポートを作成（パラメータ指定あり）
        /// </summary>
        /// <param name="conversionID">使用するコンバージョンID</param>
        /// <param name="label">リマーケティング用途のラベル</param>
        /// <param name="name">リマーケティング対象のイベント名</param>
        /// <param name="version">内部で渡すバージョン情報</param>
        public void RemarketingReportCustom(string conversionID, string label, string name, string version) {
            // A fourth version argument is added, which picks the Java overload with four
            // arguments.
            pluginCallMethod("remarketingReportToGoogleConversionTracking", conversionID, label, name, version);
        }
    }
}
