// Also picks the publisher page of the more-games link.
public enum TGPlatformTarget
{
	Android_GooglePlay,
	Apple_iOS,
	Apple_MacOSX
}
