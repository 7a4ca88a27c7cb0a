/*
 * Event data carrying the custom native template ad an event concerns.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class CustomNativeEventArgs : EventArgs
	{
		public CustomNativeTemplateAd nativeAd
		{
			get;
			set;
		}
	}
}
