/*
 * Holds one friend record keyed by KakaoId, with the flags IsGamePlay, IsSendGreeting and
 * IsMessageBlocked, a UserName, and the integer pair VillageX and VillageY. ToString writes the
 * seven members as a JSON object, and the Parse overloads and LoadJson rebuild it through the
 * Create extension on JsonData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LitJson.Solleren;

namespace Solleren.TSS.RPC {
	public class KakaoFriendInfo : IJsonLoadable<KakaoFriendInfo> {
		public KakaoFriendInfo() {
		}

		public KakaoFriendInfo(string kakaoId,
		                       bool isGamePlay,
		                       bool isSendGreeting,
		                       bool isMessageBlocked,
		                       string userName,
		                       Int32 villageX,
		                       Int32 villageY) {
			this.KakaoId = kakaoId;
			this.IsGamePlay = isGamePlay;
			this.IsSendGreeting = isSendGreeting;
			this.IsMessageBlocked = isMessageBlocked;
			this.UserName = userName;
			this.VillageX = villageX;
			this.VillageY = villageY;
		}

		public string KakaoId { get; set; }
		public bool IsGamePlay { get; set; }
		public bool IsSendGreeting { get; set; }
		public bool IsMessageBlocked { get; set; }
		public string UserName { get; set; }
		public Int32 VillageX { get; set; }
		public Int32 VillageY { get; set; }

		public override string ToString() {
			// KakaoId and UserName have no null branch and go to ToJson as they are. The seven
			// entries keep this order and are joined with commas inside braces.
			var args = new string[] {
				"\"kakao_id\":" + this.KakaoId.ToJson(),
				"\"is_game_play\":" + this.IsGamePlay.ToJson(),
				"\"is_send_greeting\":" + this.IsSendGreeting.ToJson(),
				"\"is_message_blocked\":" + this.IsMessageBlocked.ToJson(),
				"\"user_name\":" + this.UserName.ToJson(),
				"\"village_x\":" + this.VillageX.ToJson(),
				"\"village_y\":" + this.VillageY.ToJson()
			};
			return "{" + string.Join(",", args) + "}";
		}

		#region IJsonLoadable
		public KakaoFriendInfo LoadJson(JsonData json) {
			return Parse(json);
		}

		public static KakaoFriendInfo Parse(string json) {
			return Parse(JsonMapper.ToObject(json));
		}

		public static KakaoFriendInfo Parse(JsonData jsonData) {
			return jsonData.Create((KakaoFriendInfo) null);
		}

		public static List<KakaoFriendInfo> ParseList(string json) {
			// Parses the text once and returns the list that Create builds for KakaoFriendInfo.
			return JsonMapper.ToObject(json).Create((List<KakaoFriendInfo>) null);
		}
		#endregion
	}
}
