// DEMO_MC_PREMIUM is the premium build: no ads and no buttons that sell their removal.
public enum TGBuildType
{
	DEMO_MC,
	DEMO_MC_PREMIUM
}
