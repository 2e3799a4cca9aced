using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// TitleView.xmlに対するMockを生成するクラス
/// </summary>
public class TitleMockInitializer : IMockInitializer
{
	/// <summary>
	/// Mockを初期化するためのメソッド
	/// </summary>
	public void InitializeMock()
	{
	}

}
