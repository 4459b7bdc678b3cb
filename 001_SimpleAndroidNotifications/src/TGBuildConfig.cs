/// <summary>
/// Values fixed for this build: version shown on the loading screen, publisher, store and build
/// kind. The build is the free one (not premium).
/// </summary>
public static class TGBuildConfig
{
	public static readonly string BUILD_VERSION = "1.0.0";
	public static readonly string BUILD_CODE_VERSION = "1";
	public static readonly string COMPANY_NAME = "Studio Two";
	public static readonly TGPlatformTarget BUILD_PLATFORM = TGPlatformTarget.Android_GooglePlay;
	public static readonly TGBuildType BUILD_TYPE = TGBuildType.DEMO_MC;
}
