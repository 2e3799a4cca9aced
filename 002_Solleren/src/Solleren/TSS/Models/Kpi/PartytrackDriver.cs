/*
 * KPI driver that forwards app events to the Partytrack SDK, reading the app id, key, event ids
 * and currency from the game config. Init starts tracking with the app id and key, and opens the
 * SDK's debug info when the debug flag is set. Only ActionComplete and SendPayment send anything;
 * the session, log and target methods do nothing.
 */
using UnityEngine;

namespace Solleren.TSS.Models.Kpi
{
	public class PartytrackDriver : IKpiDriver
	{

		public PartytrackDriver()
		{
		}

		public void Init()
		{
			bool m_debugLog = GameModel.Current.Config.PartytrackSetting.m_debugLog;
			Debug.Log("PartytrackDriver_Init_debugLog:" + m_debugLog);
			// Debug info and the UUID log are turned on only when the config's debug flag is set;
			// the flag and the app id are logged either way.
			if (m_debugLog)
			{
				Debug.Log("PartytrackDriver.Init");
				Partytrack.openDebugInfo();
				PartytrackUUID.PartytrackUUIDLog();
			}
			Debug.Log("PartytrackDriver_Init_m_appId:"  + GameModel.Current.Config.PartytrackSetting.m_appId);
			Partytrack.start(GameModel.Current.Config.PartytrackSetting.m_appId, GameModel.Current.Config.PartytrackSetting.m_appKey);
		}

		public void StartSession()
		{
		}

		public void StopSession()
		{
		}

		public void LogEvent(string eventLog)
		{
		}

		public void TargetComplete(KpiAction action)
		{
		}

		public void ActionComplete(KpiAction action)
		{
			bool m_debugLog=GameModel.Current.Config.PartytrackSetting.m_debugLog;
			Debug.Log("PartytrackDriver_ActionComplete_debugLog:" + m_debugLog);
			Debug.Log("PartytrackDriver_ActionComplete_action:" + action);
			// Installed sends no event. RegistUser, CompleteTutorial and TapToStart each send
			// their configured event id, and any other action sends nothing.
			if (action != KpiAction.Installed)
			{
				if (action != KpiAction.RegistUser)
				{
					if (action != KpiAction.CompleteTutorial)
					{
						if (action == KpiAction.TapToStart)
						{
							if (m_debugLog)
								Debug.Log("PartytrackDriver_eventId_TapToStart:" + GameModel.Current.Config.PartytrackSetting.m_eventId_TapToStart);
							Partytrack.sendEvent(GameModel.Current.Config.PartytrackSetting.m_eventId_TapToStart);
						}
					}
					else
					{
						if (m_debugLog)
						{
							Debug.Log("PartytrackDriver.ActionComplete : KpiAction.CompleteTutorial");
							Debug.Log("EventId_CompleteTutorial : " + GameModel.Current.Config.PartytrackSetting.m_eventId_CompleteTutorial.ToString());
						}
						Partytrack.sendEvent(GameModel.Current.Config.PartytrackSetting.m_eventId_CompleteTutorial);
					}
				}
				else
				{
					if (m_debugLog)
					{
						Debug.Log("PartytrackDriver.ActionComplete : KpiAction.RegistUser");
						Debug.Log("EventId_RegistUser : " + GameModel.Current.Config.PartytrackSetting.m_eventId_RegistUser.ToString());
					}
					Partytrack.sendEvent(GameModel.Current.Config.PartytrackSetting.m_eventId_RegistUser);
				}
			}
		}

		public void SendPayment(string strItemName, double item_price)
		{
			// The quantity is fixed at 1, so item_price is reported as the price of a single item
			// in the configured currency.
			Partytrack.sendPayment(strItemName, 1, GameModel.Current.Config.PartytrackSetting.m_strItemPriceCurrency, item_price);
		}

	}
}
