using System;

namespace QuanoZa
{
	[System.Runtime.InteropServices.ComVisible(true)]
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class CustomAssemblyCopyrightAttribute : Attribute
	{
		private readonly string _customCopyright;
		#region Constructors
		public CustomAssemblyCopyrightAttribute(string customCopyright)
		{
			// A null argument is kept as null, so AssemblyCustomCopyright then returns null rather
			// than the empty string it returns when the attribute is missing.
			_customCopyright = customCopyright;
		}
		#endregion
		#region Properties
		public string CustomCopyright
		{
			get { return _customCopyright; }
		}
		#endregion
	}
}
