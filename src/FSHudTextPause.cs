/*
 * Shows the flight-school mission description in this text, or hides its parent object outside
 * flight-school missions.
 */
using TMPro;
using UnityEngine;

public class FSHudTextPause : MonoBehaviour
{
  private void Start()
  {
    if (TGGameManager.isFsMission)
    {
      GetComponent<TextMeshProUGUI>().text = TGGameManager.FSMissionDescription;
      Debug.Log(TGGameManager.FSMissionTitle);
    }
    else
      transform.parent.gameObject.SetActive(false);
  }
}
