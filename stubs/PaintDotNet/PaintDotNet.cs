// Stand-in for the host's PaintDotNet API (namespace PaintDotNet): the host is not on these
// machines, so this holds just the members that the plug-in and the example call.
using System.Drawing;

namespace PaintDotNet
{
	/// <summary>
	/// One pixel, stored blue, green, red, alpha.
	/// </summary>
	public struct ColorBgra
	{
		public byte B;
		public byte G;
		public byte R;
		public byte A;
	}

	/// <summary>
	/// The pixels of a layer, held in a 32-bit ARGB bitmap.
	/// </summary>
	public class Surface
	{
		public Surface(Image picture)
		{
			Bitmap = new Bitmap(picture);
		}

		public Bitmap Bitmap { get; }

		public int Width
		{
			get { return Bitmap.Width; }
		}

		public int Height
		{
			get { return Bitmap.Height; }
		}

		public ColorBgra this[int x, int y]
		{
			get
			{
				Color c = Bitmap.GetPixel(x, y);
				return new ColorBgra { B = c.B, G = c.G, R = c.R, A = c.A };
			}
			set
			{
				Bitmap.SetPixel(x, y, Color.FromArgb(value.A, value.R, value.G, value.B));
			}
		}
	}

	/// <summary>
	/// A surface handed to the effect, with one Graphics that draws on its pixels.
	/// </summary>
	public class RenderArgs
	{
		public RenderArgs(Surface surface)
		{
			Surface = surface;
			Graphics = Graphics.FromImage(surface.Bitmap);
		}

		public Surface Surface { get; }

		public Graphics Graphics { get; }

		public Rectangle Bounds
		{
			get { return new Rectangle(0, 0, Surface.Width, Surface.Height); }
		}
	}

	/// <summary>
	/// A selection, kept as its bounding rectangle.
	/// </summary>
	public class PdnRegion
	{
		private readonly Rectangle bounds;

		public PdnRegion(Rectangle bounds)
		{
			this.bounds = bounds;
		}

		public Rectangle GetBoundsInt()
		{
			return bounds;
		}
	}
}
