/*
 * Holds a Guid id and a label, set by the constructor; private setters block outside changes.
 */
#region

using System;

#endregion

namespace SDKTool.Classes
{
	public class Report
	{
		public Report(Guid id, string label)
		{
			Id = id;
			Label = label;
		}

		#region GETTERS / SETTERS

		public Guid Id { get; private set; }

		public string Label { get; private set; }

		#endregion /GETTERS / SETTERS
	}
}
