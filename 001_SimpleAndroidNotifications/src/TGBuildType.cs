/// <summary>
/// Kind of build. Only DEMO_MC_PREMIUM is the premium build, which drops the ads and the buttons
/// that sell their removal.
/// </summary>
public enum TGBuildType
{
	DEMO_MC,
	DEMO_MC_PREMIUM
}
