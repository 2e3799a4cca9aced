using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Models.Repositories;

/// <summary>
/// WarMapView.xmlに対するMockを生成するクラス
/// </summary>
public class WarMapMockInitializer : IMockInitializer
{
	/// <summary>
	/// Mockを初期化するためのメソッド
	/// </summary>
	public void InitializeMock()
	{
	}

}
