/// <summary>
/// Leaderboards a social score belongs to. This build has none.
/// </summary>
public enum TGLeaderBoardID
{
}
