/*
 * Entry point: runs MainForm on an STA thread, as Windows Forms requires.
 */
#region

using System;
using System.Windows.Forms;
using SDKTool.Forms;

#endregion

namespace SDKTool
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
