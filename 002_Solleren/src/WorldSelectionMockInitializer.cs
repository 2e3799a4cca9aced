using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// WorldSelectionView.xmlに対するMockを生成するクラス
/// </summary>
public class WorldSelectionMockInitializer : IMockInitializer
{
	/// <summary>
	/// Mockを初期化するためのメソッド
	/// </summary>
	public void InitializeMock()
	{
	}

}
