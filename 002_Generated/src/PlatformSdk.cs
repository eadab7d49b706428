/*
 * Holds the process-wide IPlatform. GetInstance creates it on first use from the PlatformType
 * field, which is fixed to Android. Switch can replace it at any time with a new instance of the
 * requested type, and later GetInstance calls then return that instance.
 */
using System;
using UnityEngine;

public enum PlatformType {
	Local,
	Android,
	Ios,
}

public class PlatformSdk {
    public static readonly PlatformType PlatformType = PlatformType.Android;

    private static IPlatform mInstance;

	public static IPlatform Switch(PlatformType type)
	{
		switch (type) {
		case PlatformType.Local:
			mInstance = new PlatformLocal ();
			break;
		case PlatformType.Android:
			mInstance = new PlatformAndroid ();
			break;
		case PlatformType.Ios:
			mInstance = new PlatformIos ();
			break;
		default:
			throw new Exception ("Undefined platform type: " + PlatformType);
		}
		return mInstance;
	}
	
	public static IPlatform GetInstance()
	{
		if (mInstance == null) {
			mInstance = Switch (PlatformType);
		}
		return mInstance;
	}
}
