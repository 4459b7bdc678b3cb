// Leaderboards a social score belongs to; this build has none.
public enum TGLeaderBoardID
{
}
