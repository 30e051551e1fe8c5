using System;
using System.IO;
using Microsoft.Win32;

namespace BrareNex.DataFeed
{
	/// <summary>
	/// Finds the local DTN IQFeed client, which the IQ feeder plugin needs. The client's setup
	/// records its folder in the registry; without it IQFeed counts as not installed.
	/// </summary>
	public static class FeedersHelper
	{
		/// <summary>
		/// The IQFeed client folder, or "" when the registry names none.
		/// </summary>
		public static string IQFeedFolder
		{
			get
			{
				try
				{
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DTN\IQFeed"))
					{
						object folder = key == null ? null : key.GetValue("EXEDIR");
						return folder == null ? "" : folder.ToString();
					}
				}
				catch (Exception)
				{
					return "";
				}
			}
		}

		public static bool IsIQFeedInstalled
		{
			get { return IQFeedFolder != "" && Directory.Exists(IQFeedFolder); }
		}

		/// <summary>
		/// True when the client is the one with IQ32.dll, which the IQFeeder plugin loads;
		/// otherwise the IQFeederX plugin is used.
		/// </summary>
		public static bool IsIQFeedIQ32
		{
			get { return IsIQFeedInstalled && File.Exists(Path.Combine(IQFeedFolder, "IQ32.dll")); }
		}
	}
}
