using PaintDotNet.Effects;

namespace HexaGrid
{
	#region EffectPlugin-data

	/// <summary>
	/// Données passées à l’extension lors de son exécution.
	/// </summary>
	public class EffectPluginConfigToken : EffectConfigToken
	{
		/// <summary>
		/// Cell width and height in pixels; both feed the trigonometry in Render, where zero gives
		/// a zero period.
		/// </summary>
		public int SizeHexa;
		public int SizeHexb;
		/// <summary>
		/// Not read by Render.
		/// </summary>
		public bool SizeLink;

		public int BrushWidth;
		/// <summary>
		/// Stored as an int but cast to byte for the pen alpha, so only 0-255 keeps its meaning.
		/// </summary>
		public int TransAlpha;
		public bool AntiAliased;

		/// <summary>
		/// True selects the first orientation and makes DrawMode1-3 the active trio; false uses
		/// DrawMode4-6.
		/// </summary>
		public bool DrawMode0;
		public bool DrawMode1;
		public bool DrawMode2;
		public bool DrawMode3;
		public bool DrawMode4;
		public bool DrawMode5;
		public bool DrawMode6;

		/// <summary>
		/// True gives triangle line ends, false round ones.
		/// </summary>
		public bool EndMode;


		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public EffectPluginConfigToken()
			: base()
		{
			SizeHexa = 100;	// default
			SizeHexb = 100;
			SizeLink = true;
			TransAlpha = 255;
			BrushWidth = 2;
			AntiAliased = false;

			DrawMode0 = true;
			// Only the first line set is on by default: the top row is active, with "left" ticked.
			DrawMode1 = true;
			DrawMode2 = false;
			DrawMode3 = false;

			DrawMode4 = false;
			DrawMode5 = false;
			DrawMode6 = false;

			EndMode = false;
		}

		/// <summary>
		/// Constructeur copie.
		/// </summary>
		protected EffectPluginConfigToken(EffectPluginConfigToken copyMe)
			: base(copyMe)
		{
			SizeHexa = copyMe.SizeHexa;
			SizeHexb = copyMe.SizeHexb;
			SizeLink = copyMe.SizeLink;
			TransAlpha = copyMe.TransAlpha;
			BrushWidth = copyMe.BrushWidth;
			AntiAliased = copyMe.AntiAliased;

			DrawMode0 = copyMe.DrawMode0;
			DrawMode1 = copyMe.DrawMode1;
			DrawMode2 = copyMe.DrawMode2;
			DrawMode3 = copyMe.DrawMode3;

			DrawMode4 = copyMe.DrawMode4;
			DrawMode5 = copyMe.DrawMode5;
			DrawMode6 = copyMe.DrawMode6;

			EndMode = copyMe.EndMode;
		}

		/// <summary>
		/// Crée une copie de cette instance.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			return new EffectPluginConfigToken(this);
		}
	}
	#endregion
}
