/*
 * Plain data for one leaderboard entry, with empty or zero defaults.
 */
using System;
using UnityEngine;

public class TGSocialScore 
{
	public String userID = String.Empty;
	public String safeUserID = String.Empty;
	public String userName = String.Empty;
	public Texture2D userImage;
	public String score_formatted = "0";
	public long score_number = 0;
	public TGLeaderBoardID leaderBoardID;
	/// <summary>
	/// Starting at int.MaxValue makes an entry with no rank set compare greater than any assigned
	/// rank.
	/// </summary>
	public int rank = int.MaxValue;
	public String date = String.Empty;
	public bool mySelf;
}
