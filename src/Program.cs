using System;
using System.IO;
using System.Windows.Forms;

namespace Kolotibablo
{
	internal static class Program
	{
		internal const string Login = "Login";
		internal const string LoginFailed = "Login failed";
		internal const string LoadingString = "Loading";
		internal const string WaitingString = "Waiting";
		internal const string UnAuthorized = "UnAuthorized";
		internal const string Pause = "Pause";
		internal const string Kick = "Kick";
		internal const string PlayBtnStartText = "Start";
		internal const string PlayBtnStopText = "Stop";

		internal static readonly string AdminId = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AdminId.txt");

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
