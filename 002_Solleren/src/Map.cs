/*
 * Holds two static JSON reply strings for map mocks, both reporting success, beside an
 * IMockInitializer whose InitializeMock performs no setup.
 */
using Solleren.TSS.Models;

/// <summary>
/// マップモック用ダミーデータ。
/// </summary>
public class MapMockDummyData
{
    public static readonly string MapTileInfoId = "{\"success\":true}";
    public static readonly string MapTileMaster = "{\"success\":true}";
}

public class MapMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
