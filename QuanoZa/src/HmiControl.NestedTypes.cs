/*
 * Nested helpers of HmiControl: a menu item that brings one dock window forward when clicked, a
 * plain field bag of build parameters, a two-value location enum and a file name check. None of
 * them hold state shared with each other.
 */
using System;
using System.IO.Compression;
using System.Security;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using EvveDex;
using TD.SandDock;

namespace QuanoZa
{
	public sealed partial class HmiControl : UserControl, IModifiable
	{
		#region ActiveFileMenuItem

		private class ActiveFileMenuItem : MenuItem
		{
			#region Constructor/Destructor

			/// <summary>
			/// The caption is read from the window's Text once here, so later renaming of the
			/// window does not change the menu entry.
			/// </summary>
			public ActiveFileMenuItem(DockControl window)
				: base(window.Text)
			{
				_window = window;
			}

			#endregion

			#region Event handling

			protected override void OnClick(EventArgs e)
			{
				_window.Activate();
			}

			#endregion

			#region Private data

			private readonly DockControl _window;

			#endregion
		}

		#endregion
		#region CreateArguments

		/// <summary>
		/// Collects the parameters for the HMI project build call
		/// </summary>
		private class CreateArguments
		{
			public string Database;
			public string LatinFont;
			public string UnicodeFont;
			public int WebLanguage;
			public bool LineSuppression;
			public string Xslt;
			public LocationType DocProject;
			public bool ShowTrend;
			public bool ShowIcons;
			public string DocOutput;
		}

		#endregion
		#region LocationType

		public enum LocationType
		{
			Project,
			Oem
		}

		#endregion

		/// <summary>
		/// Returns true for any non-empty string, including whitespace-only ones such as " ".
		/// </summary>
		private static bool HasFileName(string file) { return !string.IsNullOrEmpty(file); }
	}
}
