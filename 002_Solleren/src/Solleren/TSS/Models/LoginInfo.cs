/*
 * Keeps per-session login state and the war schedule, and decides when the war deck and war map
 * notices may open. LoginToken is read lazily from an AndroidLoginTokenReader, and every set
 * writes through to it. Each notice check returns true at most once until its flag is cleared. It
 * returns false during the tutorial or history mode, and it needs the game clock to lie strictly
 * inside its window: matching to start for the deck notice, start to end for the map notice. Only
 * the map flag has a reset, ClearWarMapNotification.
 */
using System;

namespace Solleren.TSS.Models
{
    public class LoginInfo
    {
        private bool _alreadyShowWarDeckNotification = false;
        private bool _alreadyShowWarMapNotification = false;
        private string _loginToken;
        private ILoginToken loginTokenReader = new AndroidLoginTokenReader();

        public string FirstOwnerID { get; set; }
        public bool IsLogin { get; set; }
        public string DeviceToken { get; set; }
        public bool IsActivated { get; set; }
        //お知らせ履歴
        public bool IsHistoryMode { get; set; }
        public bool IsShowFirstHistory { get; set; }

        public string WarMatchingTime
        {
            get;
            set;
        }

        public string WarStartTime
        {
            get;
            set;
        }

        public string WarEndTime
        {
            get;
            set;
        }

        public int? CollaboId
        {
            get;
            set;
        }

        public string LoginToken
        {
            get
            {
                if (string.IsNullOrEmpty(_loginToken))
                {
                    // A null or empty cached token triggers a read on this get. If the reader also
                    // yields an empty value, it is read again on every get.
                    _loginToken = loginTokenReader.Read();
                }
                return _loginToken;
            }
            set
            {
                // The value goes to the reader before it is cached. If Write throws, the cached
                // token keeps its old value.
                loginTokenReader.Write(value);
                _loginToken = value;
            }
        }

        public bool CanOpenWarDeckNotification()
        {
            if (_alreadyShowWarDeckNotification) return false;
            if (CantGuideNotification()) return false;
            if (string.IsNullOrEmpty(WarMatchingTime) || string.IsNullOrEmpty(WarStartTime)) return false;

            // The time strings are parsed on every call. A non-empty string that DateTime.Parse
            // cannot read throws FormatException.
            DateTime matchingTime = DateTime.Parse(this.WarMatchingTime);
            DateTime startTime = DateTime.Parse(this.WarStartTime);

            // The bounds are exclusive. With matching at 10:00 and start at 12:00, a Now of 11:00
            // returns true, while 10:00 or 12:00 returns false.
            if (GameModel.Current.Now > matchingTime && GameModel.Current.Now < startTime)
            {
                // The flag is set only when true is returned, so a call made before the window
                // opens does not use up the notice.
                _alreadyShowWarDeckNotification = true;
                return true;
            }

            return false;
        }

        public bool CanOpenWarMapNotification()
        {            
            if (_alreadyShowWarMapNotification) return false;
            if (CantGuideNotification()) return false;
            if (string.IsNullOrEmpty(WarStartTime) || string.IsNullOrEmpty(WarEndTime)) return false;

            DateTime startTime = DateTime.Parse(this.WarStartTime);
            DateTime endTime = DateTime.Parse(this.WarEndTime);

            if (GameModel.Current.Now > startTime && GameModel.Current.Now < endTime)
            {                
                _alreadyShowWarMapNotification = true;
                return true;
            }

            return false;
        }

        private bool CantGuideNotification()
        {
            // This reads the history mode from GameModel.Current.LoginInfo, not from this
            // instance.
            return GameModel.Current.User.IsTutorial || GameModel.Current.LoginInfo.IsHistoryMode;
        }

        public void ClearWarMapNotification()
        {
            _alreadyShowWarMapNotification = false;
        }
    }
}
