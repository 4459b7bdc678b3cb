// Stand-in for the social network service (player sign-in): no player ever signs in, so
// onUpdatedSocialInformation is never raised.
using System;
using UnityEngine;

public class TGSocial : MonoBehaviour
{
	/// <summary>Raised with the player's avatar and name when the sign-in information changes.</summary>
	public event Action<Texture2D, string> onUpdatedSocialInformation;
}
