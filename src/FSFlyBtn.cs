/*
 * Starts a flight-school flight with no selected mission, storing the flags in PlayerPrefs before
 * loading GameScene.
 */
using UnityEngine;

public class FSFlyBtn : MonoBehaviour
{
  public void Fly()
  {
    HUDClickSound.playClickSound();
    TGGameManager.selectedMission = null;
    PlayerPrefs.SetInt("IsFSMission", 1);
    PlayerPrefs.SetInt("IS_NEW_GAME", 0);
    FSGoToFlightSchool.LastSelectedLiveryBtn = null;
    TGTools.LoadScene("GameScene");
  }
}
