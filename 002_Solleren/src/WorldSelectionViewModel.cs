/// <summary>
/// The choices made on the new-world registration screens (world, user name, direction, first
/// card, invitation and transfer codes), shared by the registration views and sent by
/// GameModel.RegisterUser / TakeOverRegisterUser.
/// </summary>
public class WorldSelectionViewModel
{
	/// <summary>
	/// Starting directions; the numbers are the direction ids of the server
	/// (GetDirectionInfoResponse.EnabledDirectionIds, UserRegist directionId).
	/// </summary>
	public enum DirectionID
	{
		Random = 0,
		InnerNorthEast = 1,
		InnerNorthWest = 2,
		InnerSouthEast = 3,
		InnerSouthWest = 4,
		OuterNorthEast = 5,
		OuterNorthWest = 6,
		OuterSouthEast = 7,
		OuterSouthWest = 8,
	}

	public int worldId;
	public string worldName;
	public bool CanInvite;
	public string userName;
	public string InvitationCode;
	public int cardNumber;
	public string cardName;
	public DirectionID directionId;
	public string directionName;
	public string transferCode;
	public string transferUserName;
	public string firstOwnerId;
}
