// Stand-in for the publisher's ad SDK CytarenSdk: shows no ads; a rewarded video counts as watched at once.
using System;

public class CytarenSdk
{
	public static readonly CytarenSdk Instance = new CytarenSdk();

	public void ShowInterstitial()
	{
	}

	public static void PlayVideo(Action onSuccess)
	{
		onSuccess();
	}
}
