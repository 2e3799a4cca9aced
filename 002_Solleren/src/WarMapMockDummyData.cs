/*
 * Declares two static read-only string fields for war map dummy data.
 */
using System;

/// <summary>
/// ダミーデータ
/// </summary>
public class WarMapMockDummyData
{
	public static readonly String MapTileInfoId = string.Empty;
	public static readonly String MapTileMaster = string.Empty;

}
