/*
 * Opens a store page listing more games. It chooses one of two developer pages by whether the
 * build's company name contains a fixed marker, and chooses the store by the build platform.
 */
using System;
using UnityEngine;


public class TGMoreGames: MonoBehaviour 
{	
	public static void ShowMoreGames()
	{
		// ToUpper lets the marker match whatever the case of the configured name.
		if (TGBuildConfig.COMPANY_NAME.ToUpper().Contains ("PELBETEC"))
		{
			// Any platform not listed matches no case, so no page opens.
			switch (TGBuildConfig.BUILD_PLATFORM)
			{
				case TGPlatformTarget.Apple_MacOSX:
				case TGPlatformTarget.Apple_iOS:
					Application.OpenURL ("https://appstore.example/developer/studio-one/id100000001");
					break;
				case TGPlatformTarget.Android_GooglePlay:
					Application.OpenURL ("https://playstore.example/store/apps/dev?id=1000000000000000001");
					break;
			}
		}
		else
		{
			switch (TGBuildConfig.BUILD_PLATFORM)
			{
				case TGPlatformTarget.Apple_MacOSX:
				case TGPlatformTarget.Apple_iOS:
						Application.OpenURL ("https://appstore.example/developer/studio-two/id100000002");
					break;
				case TGPlatformTarget.Android_GooglePlay:
						Application.OpenURL ("http://playstore.example/store/apps/dev?id=1000000000000000002");
					break;
			}
		}
	}
}
