/// <summary>
/// Build-wide constants, read as static fields: the displayed version and build code, the publisher
/// name, the target store and the build type.
/// </summary>
public static class TGBuildConfig
{
	// Shown on the loading screen.
	public static readonly string BUILD_VERSION = "1.0.0";
	public static readonly string BUILD_CODE_VERSION = "1";
	public static readonly string COMPANY_NAME = "Studio Two";
	public static readonly TGPlatformTarget BUILD_PLATFORM = TGPlatformTarget.Android_GooglePlay;
	public static readonly TGBuildType BUILD_TYPE = TGBuildType.DEMO_MC;
}
