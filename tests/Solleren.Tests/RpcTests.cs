/*
 * Checks the RPC layer without the engine. First, each reply class must parse its JSON and write
 * the same text back. Then API calls are made against a local HTTP listener, and each result must
 * reach either the success callback or ErrorHandler. An API call is a coroutine, which Run steps
 * by hand until it ends or 20 seconds pass. LocalServer answers each request on a background
 * thread and records the last path asked for. The error tests go through CallAndCollectErrors,
 * which asserts that success never ran and returns each error as "type|message|scene".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Solleren.TSS.RPC;
using Xunit;

namespace Solleren.Tests
{
	public class RpcTests
	{
		/// <summary>
		/// Shared by the round-trip test and the API tests. It holds one removing territory with a
		/// negative y, an empty removed list and a null canceled list, so both the empty-array and
		/// null cases must survive a round trip.
		/// </summary>
		const string OperatedTerritoryJson =
			"{\"operated_territory_info\":{" +
			"\"removing_territory\":[{\"name\":\"North Fort\",\"pos\":{\"x\":12,\"y\":-3}}]," +
			"\"removed_territory\":[]," +
			"\"canceled_territory\":null}}";

		[Fact]
		public void RepliesParseIntoTheirClassesAndWriteBackUnchanged()
		{
			var message = "{\"message_id\":7,\"author_id\":null,\"title\":\"Maintenance\",\"date\":\"2026-12-14 03:00:00\",\"body_text\":\"Back soon\",\"body_html\":null}";
			var tile = "{\"map_tile_info_id\":1,\"panel_pattern_id\":2,\"panel_count\":9,\"expand_panel_count\":3,\"hour_money\":120,\"hour_mana\":null,\"day_crystal\":null," +
				"\"material_panel\":[{\"panel_id\":5,\"facility_id\":6},{\"panel_id\":8,\"facility_id\":2}],\"enemy_card_number\":null}";
			var duel = "{\"grade\":3,\"point\":1200,\"rank\":15,\"reward_grade\":null,\"reward\":[],\"message\":\"Good luck\",\"record_win\":4,\"record_lose\":1," +
				"\"next_duel_time\":\"2026-12-14 21:00:00\",\"duel_deck\":null,\"can_entry\":true,\"league_duel_visible\":false,\"league_duel\":null,\"chain_duel\":null," +
				"\"permit_dissolve_time\":\"2026-12-15 00:00:00\",\"limit_dissolve_time\":null,\"max_cost\":40,\"max_rarity\":4,\"notification_message\":[\"first\",\"second\"]," +
				"\"duel_report\":[],\"is_limitedtime_duel_notice_page_confirmed\":false,\"card_rarity_collabo_point_bonus_list\":null}";

			// Each check compares the written-back text with the input character for character, so
			// a changed key order, a dropped null field or added whitespace fails it.
			Assert.Equal(message, OneLineMessage.Parse(message).ToString());
			Assert.Equal(tile, MapTileMaster.Parse(tile).ToString());
			Assert.Equal(duel, GetDuelResponse.Parse(duel).ToString());
			Assert.Equal(OperatedTerritoryJson, GetOperatedTerritoryInfoResponse.Parse(OperatedTerritoryJson).ToString());

			var parsedMessage = OneLineMessage.Parse(message);
			Assert.Null(parsedMessage.AuthorId);
			Assert.Equal("2026-12-14 03:00:00", parsedMessage.Date);
			var parsedTile = MapTileMaster.Parse(tile);
			Assert.Equal(120, parsedTile.HourMoney);
			Assert.Null(parsedTile.HourMana);
			// The material panels must keep the JSON's order: facility ids 6, then 2.
			Assert.Equal(new[] { 6, 2 }, parsedTile.MaterialPanel.ConvertAll(p => p.FacilityId));
			var parsedDuel = GetDuelResponse.Parse(duel);
			// max_rarity 4 is expected to read as Rarity.SuperRare, and the null reward_grade as a
			// null property.
			Assert.Equal(Rarity.SuperRare, parsedDuel.MaxRarity);
			Assert.Null(parsedDuel.RewardGrade);
			Assert.Equal(new List<string> { "first", "second" }, parsedDuel.NotificationMessage);
			var info = GetOperatedTerritoryInfoResponse.Parse(OperatedTerritoryJson).OperatedTerritoryInfo;
			Assert.Equal(-3, info.RemovingTerritory[0].Pos.Y);
			Assert.Empty(info.RemovedTerritory);
			Assert.Null(info.CanceledTerritory);
		}

		[Fact]
		public void GenericCreateReadsThroughTheTypedOverloads()
		{
			// Position.Parse and ParseList go through jsonData.Create<T>(null).
			Assert.Equal("{\"x\":4,\"y\":5}", Position.Parse("{\"x\":4,\"y\":5}").ToString());
			var list = Position.ParseList("[{\"x\":1,\"y\":2},{\"x\":3,\"y\":4}]");
			Assert.Equal(new[] { 2, 4 }, list.ConvertAll(p => p.Y));
		}

		[Fact]
		public void ApiHandsAParsedReplyToSuccess()
		{
			// The listener gives every request the same answer, so LastPath is what shows which
			// endpoint the API built from the base URL.
			using (var server = new LocalServer(context => Answer(context, OperatedTerritoryJson)))
			{
				var api = new API(server.BaseUrl);
				var errors = new List<string>();
				// Any ErrorHandler call is recorded; an empty list afterwards shows that only the
				// success path ran.
				api.ErrorHandler = (type, message, scene) => errors.Add(type);
				string responded = null;
				api.Responded += json => responded = json.ToJson();
				GetOperatedTerritoryInfoResponse reply = null;

				// reply and responded are read only after Run returns, once the coroutine has
				// finished.
				Run(api.GetOperatedTerritoryInfo(r => reply = r));

				Assert.Empty(errors);
				Assert.Equal("/facility/get_operated_territory_info.php", server.LastPath);
				Assert.Equal("North Fort", reply.OperatedTerritoryInfo.RemovingTerritory[0].Name);
				Assert.NotNull(responded);
			}
		}

		[Fact]
		public void ApiReportsTheServersRpcoderError()
		{
			var reply = "{\"rpcoderError\":{\"errorType\":\"RELOAD\",\"message\":\"Updated\",\"targetScene\":\"Title\"}}";
			var calls = RunFailing(context => Answer(context, reply));
			Assert.Equal(new[] { "RELOAD|Updated|Title" }, calls);
		}

		[Fact]
		public void ApiReportsAnUnparsableReplyAsRestart()
		{
			var calls = RunFailing(context => Answer(context, "<html>Bad Gateway</html>"));
			// An unparsable body is expected as API.RESTART, with the message "Json parse Error",
			// a newline and the raw body, and an empty scene.
			Assert.Equal(new[] { API.RESTART + "|Json parse Error\n<html>Bad Gateway</html>|" }, calls);
		}

		[Fact]
		public void ApiReportsATransportErrorAsTimeout()
		{
			// The listener is gone before the call, so the connection is refused.
			string baseUrl;
			// Disposing closes the listener at once, so by the time of the call baseUrl names a
			// port that nothing listens on.
			using (var server = new LocalServer(context => Answer(context, "{}"))) baseUrl = server.BaseUrl;
			var calls = CallAndCollectErrors(baseUrl);
			Assert.Single(calls);
			// Only the error type is checked; the message after the separator is left open.
			Assert.StartsWith(API.TIMEOUT + "|", calls[0]);
		}

		static List<string> RunFailing(Action<HttpListenerContext> answer)
		{
			// The server stays alive for the whole call and is disposed only after the errors are
			// collected.
			using (var server = new LocalServer(answer)) return CallAndCollectErrors(server.BaseUrl);
		}

		static List<string> CallAndCollectErrors(string baseUrl)
		{
			var api = new API(baseUrl);
			var calls = new List<string>();
			// A null scene or message adds nothing to the concatenation, so the RESTART case ends
			// in a bare "|".
			api.ErrorHandler = (type, message, scene) => calls.Add(type + "|" + message + "|" + scene);
			var succeeded = false;
			Run(api.GetOperatedTerritoryInfo(r => succeeded = true));
			Assert.False(succeeded);
			return calls;
		}

		static void Answer(HttpListenerContext context, string body)
		{
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.ContentType = "application/json";
			// The length comes from the UTF-8 byte count, not the string length, so a body with
			// non-ASCII text is not cut short.
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			// Closing the response ends it, which lets the client's read complete.
			context.Response.Close();
		}

		// Steps the API's coroutine by hand, as the engine would once a frame, until it ends.
		static void Run(IEnumerator routine)
		{
			var clock = Stopwatch.StartNew();
			// MoveNext returning false marks the coroutine's end. The 5 ms sleep gives the request
			// time, and the assertion fails the test once 20 seconds have passed.
			while (routine.MoveNext())
			{
				Assert.True(clock.Elapsed < TimeSpan.FromSeconds(20), "the call did not finish");
				Thread.Sleep(5);
			}
		}

		// An HTTP listener on 127.0.0.1 and a free port, answering each request with the given action.
		sealed class LocalServer : IDisposable
		{
			readonly HttpListener listener = new HttpListener();
			readonly Thread thread;

			public LocalServer(Action<HttpListenerContext> answer)
			{
				// Port 0 makes the OS pick a free port; it is read and released so that
				// HttpListener can bind to it.
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				var port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				BaseUrl = "http://127.0.0.1:" + port;
				// HttpListener prefixes must end with a slash.
				listener.Prefixes.Add(BaseUrl + "/");
				listener.Start();
				// The loop blocks in GetContext. When Dispose closes the listener, GetContext
				// throws one of the caught exceptions and the thread ends quietly.
				thread = new Thread(() =>
				{
					try
					{
						while (true)
						{
							var context = listener.GetContext();
							// LastPath is set before answering, so it is already in place when the
							// reply reaches the API.
							LastPath = context.Request.Url.AbsolutePath;
							answer(context);
						}
					}
					catch (HttpListenerException) { }
					catch (ObjectDisposedException) { }
					catch (InvalidOperationException) { }
				});
				// A background thread still blocked in GetContext cannot keep the test process
				// alive.
				thread.IsBackground = true;
				thread.Start();
			}

			public string BaseUrl { get; private set; }
			public string LastPath { get; private set; }

			public void Dispose()
			{
				listener.Close();
				// Waits at most 5 seconds for the loop to end.
				thread.Join(TimeSpan.FromSeconds(5));
			}
		}
	}
}
