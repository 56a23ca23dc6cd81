using System.Drawing;

namespace HexaGrid.Properties
{
	/// <summary>
	/// Pictures of the six draw modes, embedded beside this file (blank placeholders for now).
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap draw1
		{
			get { return new Bitmap(typeof(Resources), "draw1.png"); }
		}

		internal static Bitmap draw2
		{
			get { return new Bitmap(typeof(Resources), "draw2.png"); }
		}

		internal static Bitmap draw3
		{
			get { return new Bitmap(typeof(Resources), "draw3.png"); }
		}

		internal static Bitmap draw4
		{
			get { return new Bitmap(typeof(Resources), "draw4.png"); }
		}

		internal static Bitmap draw5
		{
			get { return new Bitmap(typeof(Resources), "draw5.png"); }
		}

		internal static Bitmap draw6
		{
			get { return new Bitmap(typeof(Resources), "draw6.png"); }
		}
	}
}
