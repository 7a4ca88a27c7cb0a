/*
 * Event data carrying the message text of an ad error.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdErrorEventArgs : EventArgs
	{
		public string Message
		{
			get;
			set;
		}
	}
}
