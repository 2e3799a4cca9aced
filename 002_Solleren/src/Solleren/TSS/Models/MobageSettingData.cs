/*
 * Groups a region, a server mode, a consumer key and secret, and an app key; the constructor
 * copies its five arguments, in order, into public mutable fields.
 */
namespace Solleren.TSS.Models
{
    public class MobageSettingData
    {
        public int region;
        public int serverMode;
        public string consumerKey;
        public string consumerSecret;
        public string appKey;

        public MobageSettingData(int region, int server_mode, string consumer_key, string consumer_secret, string app_key)
        {
            this.region         = region;
            this.serverMode     = server_mode;
            this.consumerKey    = consumer_key;
            this.consumerSecret = consumer_secret;
            this.appKey         = app_key;
        }
    }
}
