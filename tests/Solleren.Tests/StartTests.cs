using System;
using System.IO;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Start;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solleren.Tests
{
	public class StartTests
	{
		[Fact]
		public void TitleStartReachesCityWithTheServersVillages()
		{
			var data = Path.Combine(Path.GetTempPath(), "solleren-start-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_STANDIN_DATA", data);
			using (StandIn.GameServer.Start(Host.ServerPort()))
			{
				Host.Boot();
				Assert.True(Host.RunUntilScene("Title", 300));

				Host.Execute("send TitleController OnStartButton");
				Host.RunFrames(5);
				Assert.Equal("tapped centerButton", Host.Execute("tap centerButton"));
				Host.RunFrames(5);
				Assert.Equal("tapped rightButton", Host.Execute("tap rightButton"));
				Assert.True(Host.RunUntilScene("WorldSelection", 600));

				Host.RunFrames(5);
				Assert.Equal("tapped startButton", Host.Execute("tap startButton"));
				Assert.True(Host.RunUntilScene("City", 1500));

				Assert.Equal(2, GameModel.Current.WorldMap.Village.Villages.GetList<IVillage>().Count);
			}
		}
	}
}
