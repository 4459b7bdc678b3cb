/// <summary>
/// Store the build is made for; it picks the publisher page of the more-games link.
/// </summary>
public enum TGPlatformTarget
{
	Android_GooglePlay,
	Apple_iOS,
	Apple_MacOSX
}
