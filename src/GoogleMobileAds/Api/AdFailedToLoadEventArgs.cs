/*
 * Event data carrying the message text of a failed ad load.
 */
using System;

namespace GoogleMobileAds.Api
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message
		{
			get;
			set;
		}
	}
}
