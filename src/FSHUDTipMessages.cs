/// <summary>
/// Picks a random HUD tip phrasing for a situation. Each enum value's integer is the index of its
/// phrase group in the jagged array, so the two orders must stay aligned.
/// </summary>
public class FSHUDTipMessages
{
  public string[][] messages = new string[][]
  {
    new string[3]
    {
      "Successful landing.",
      "Landing complete.",
      "Congratulations, you landed successfully."
    },
    new string[4]
    {
      "Objective complete, now go to the next objective.",
      "Objective complete, head to the next objective.",
      "Nice work, now head to the next objective.",
      "Well done, now move to the next objective."
    },
    new string[2]
    {
      "Objective complete, now land.",
      "Objective complete, now prepare to land."
    },
    new string[2]
    {
      "Mission complete.",
      "Mission complete, good job!"
    },
    new string[3]
    {
      "Mission failed!",
      "Mission failed, do your best in the next time.",
      "Mission failed, good luck in your next try."
    }
  };

  public string GetRandomMessage(FSHUDTipMessages.MessageType messageType)
  {
    // Random.Range with int arguments excludes the upper bound, so a group of three phrases yields
    // index 0, 1 or 2.
    int index = UnityEngine.Random.Range(0, this.messages[(int) messageType].Length);
    return this.messages[(int) messageType][index];
  }

  /// <summary>
  /// A new value needs a matching phrase group at the same position in messages, or the lookup goes
  /// out of range.
  /// </summary>
  public enum MessageType
  {
    SuccessfulLanding,
    NextObjective,
    NowLand,
    MissionComplete,
    MissionFailed,
  }
}
