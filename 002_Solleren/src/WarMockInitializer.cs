using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using Solleren.TSS.Map;

/// <summary>
/// WarView.xmlに対するMockを生成するクラス
/// </summary>
public class WarMockInitializer : IMockInitializer
{
	/// <summary>
	/// Mockを初期化するためのメソッド
	/// </summary>
	public void InitializeMock()
	{
	}
}
