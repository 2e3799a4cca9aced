/// <summary>
/// Animation of a resource facility on the map: Frames names the facility prefab variant
/// ("Facility/Prefabs/" + Frames).
/// </summary>
public class FacilityAnimationParameters
{
	public string Frames;
}
