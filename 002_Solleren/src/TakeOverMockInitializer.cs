using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// TakeOverView.xmlに対するMockを生成するクラス
/// </summary>
public class TakeOverMockInitializer : IMockInitializer
{
	/// <summary>
	/// Mockを初期化するためのメソッド
	/// </summary>
	public void InitializeMock()
	{
	}

}
