using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// Report2View.xmlに対するMockを生成するクラス
/// </summary>
public class ReportMockInitializer : IMockInitializer
{
	/// <summary>
	/// Mockを初期化するためのメソッド
	/// </summary>
	public void InitializeMock()
	{
	}

}
