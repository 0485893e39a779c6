/*
 * Wraps a lower-level failure with a message; Settings.Save throws it when writing fails.
 */
#region

using System;

#endregion

namespace SDKTool.Classes
{
	public class SDKException : Exception
	{
		public SDKException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
