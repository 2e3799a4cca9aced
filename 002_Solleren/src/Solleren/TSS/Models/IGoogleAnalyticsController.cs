/*
 * Starts analytics with a property ID and app version, sends scene names, and can switch to
 * dry-run.
 */
namespace Solleren.TSS.Models
{
    public interface IGoogleAnalyticsController
    {
        void Init(string propertyID, string appVersion);
        void SendDataSceneName(string sceneName);

        /// <summary>
        /// ドライランモード設定
        /// </summary>
        /// <param name="isDryRun">ドライランモードならtrue</param>
        void SetToDryRun(bool isDryRun);
    }
}
