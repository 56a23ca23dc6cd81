using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PaintDotNet;
using PaintDotNet.Effects;

namespace HexaGrid
{
	#region EffectPlugin-dialog

	public class EffectPlugin : PaintDotNet.Effects.Effect
	{
		/// <summary>
		/// Nom du menu dans que l’extension apparaîtra.
		/// </summary>
		public static string StaticSubMenuName
		{
			get
			{
				// Paint.NET fournit plusieurs noms de menus standards :
				// * SubmenuNames.Adjustments
				// * SubmenuNames.Artistic
				// * SubmenuNames.Blurs
				// * SubmenuNames.Distort
				// * SubmenuNames.Effects
				// * SubmenuNames.Noise
				// * SubmenuNames.Photo
				// * SubmenuNames.Render     ← Menu de cette extension
				// * SubmenuNames.Stylize
				return SubmenuNames.Render;
			}
		}

		/// <summary>
		/// Nom de l’extension, tel qu’il apparaîtra dans le menu.
		/// </summary>
		public static string StaticName
		{
			get
			{
				return "Hexagonal grid";
			}
		}

		/// <summary>
		/// Icône de l’extension, affichée dans le menu de Paint.NET.
		/// </summary>
		public static System.Drawing.Bitmap StaticIcon
		{
			get
			{
				return new Bitmap(typeof(EffectPlugin), "EffectPluginIcon.png");
			}
		}

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public EffectPlugin()
			: base(StaticName, StaticIcon, StaticSubMenuName, EffectFlags.Configurable)
		{
		}

		/// <summary>
		/// Fonction appelée à chaque fois que la boite de dialogue doit être créée.
		/// </summary>
		public override EffectConfigDialog CreateConfigDialog()
		{
			return new EffectPluginConfigDialog();
		}

		/// <summary>
		/// Fonction appelée lorsque l’extension doit dessiner la nouvelle image.
		/// </summary>
		public override void Render(EffectConfigToken parameters, RenderArgs dstArgs, RenderArgs srcArgs, Rectangle[] rois, int startIndex, int length)
		{
			EffectPluginConfigToken ept = (EffectPluginConfigToken)parameters;
			System.Drawing.Rectangle selectionRectangle = EnvironmentParameters.GetSelection(srcArgs.Bounds).GetBoundsInt();
			ColorBgra PrimaryColor = EnvironmentParameters.PrimaryColor;
			PrimaryColor.A = (byte)ept.TransAlpha;
			Pen p = new Pen(Color.FromArgb(PrimaryColor.A, PrimaryColor.R, PrimaryColor.G, PrimaryColor.B), ept.BrushWidth);
			if (ept.EndMode == true)
			{
				p.StartCap = LineCap.Triangle;
				p.EndCap = LineCap.Triangle;
			}
			else
			{
				p.StartCap = LineCap.Round;
				p.EndCap = LineCap.Round;
			}

			// Centre of the selection's bounding box in integer pixels; a selection spanning
			// 0..101 gives 50, so odd widths round down.
			long middleX = (selectionRectangle.Right - selectionRectangle.Left) / 2 + selectionRectangle.Left;
			long middleY = (selectionRectangle.Bottom - selectionRectangle.Top) / 2 + selectionRectangle.Top;

			// Tailles des hexagones
			int szHexa = ept.SizeHexa;
			int szHexb = ept.SizeHexb;

			// Options des motifs hexagonaux
			bool dplus = ept.DrawMode0;
			bool cross1 = ept.DrawMode1;
			bool cross2 = ept.DrawMode2;
			bool cross3 = ept.DrawMode3;
			// DrawMode0 picks the orientation and also which checkbox trio drives the three line
			// sets: 1-3 when set, 4-6 otherwise.
			if (dplus == false)
			{
				cross1 = ept.DrawMode4;
				cross2 = ept.DrawMode5;
				cross3 = ept.DrawMode6;
			}

			float x1 = 0, y1 = 0, x2 = 0, y2 = 0;

			// params communs
			float a1, b1;
			float seg_x, seg_y;
			float seg2_x, seg2_y;

			// With DrawMode0 set, seg_x is the horizontal period of one row and seg_y its height;
			// size 100 gives a1 = 50, b1 ≈ 86.6, seg_x = 300, seg_y ≈ 173.2.
			if (dplus == true)
			{
				// hexa(x) = hexa(taillex)
				a1 = (float)(szHexa * Math.Cos((Math.PI / 180) * 60));
				b1 = (float)(szHexb * Math.Sin((Math.PI / 180) * 60));

				seg_x = 6 * a1;
				seg_y = 2 * b1;

				// hexa(a) = hexa(taillea)
				seg2_x = seg_x/6;
				seg2_y = seg_y/2;
			}
			else
			{
				// hexa(x) = hexa(taillex)
				a1 = (float)(szHexa * Math.Sin((Math.PI / 180) * 60));
				b1 = (float)(szHexb * Math.Cos((Math.PI / 180) * 60));

				seg_x = 2 * a1;
				seg_y = 6 * b1;

				// hexa(a) = hexa(taillea)
				seg2_x = seg_x/2;
				seg2_y = seg_y/6;
			}

			// Redimensionne le pattern pour atteindre les bords de l'écran
			float modulo_x = middleX / seg_x;
			float modulo_y = middleY / seg_y;
			int nb_repeated_x = (int)modulo_x + 2;
			int nb_repeated_y = (int)modulo_y + 2;

			float x_decal = 0;
			float y_decal = 0;

			// Shifts for the second and third line sets: four and two times a1 along x, or b1 along
			// y. With DrawMode0 set, size 100 moves set two by 200 and set three by 100.
			float x_decal_cross1 = 4 * a1;
			float y_decal_cross1 = 4 * b1;

			float x_decal_cross2 = 2 * a1;
			float y_decal_cross2 = 2 * b1;

			// The Graphics object is shared by the render calls, so clip and smoothing are set and
			// lines drawn under one lock.
			lock (dstArgs.Graphics)
			{
				// Each rectangle of interest is copied from the source first, so the lines land on
				// the original picture.
				for (int roiIndex = startIndex; roiIndex < (startIndex + length); ++roiIndex)
				{
					Rectangle roi = rois[roiIndex];
					for (int y = roi.Top; y < roi.Bottom; ++y)
					{
						for (int x = roi.Left; x < roi.Right; ++x)
						{
							// Collage du calque
							dstArgs.Surface[x, y] = srcArgs.Surface[x, y];
						}
					}

					// Mode lissage des traits
					if (ept.AntiAliased == true)
						dstArgs.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					else
						dstArgs.Graphics.SmoothingMode = SmoothingMode.None;

					// Selection
					dstArgs.Graphics.SetClip(roi);	// Pour éviter de dépasser du calque

					//
					// Dessins des hexagones
					//
					for (int i = -nb_repeated_y; i < nb_repeated_y; ++i)
					{
						for (int j = -nb_repeated_x; j < nb_repeated_x; ++j)
						{
							if (dplus == true)
							{
								// Dessin des lignes demandés:
								if (cross1 == true)
								{
									x1 = (j * seg_x) + middleX + x_decal;
									y1 = (i * seg_y) + middleY;

									// 6 segs
									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									y1 = y2 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + 2 * seg2_x;
									y1 = y2;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									y2 = y1 - seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + 2 * seg2_x;
									y1 = y2;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);
								}

								// Dessin des lignes demandés:
								if (cross2 == true)
								{
									x1 = (j * seg_x) + middleX + x_decal_cross1;
									y1 = (i * seg_y) + middleY;

									// 6 segs
									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									y1 = y2 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + 2 * seg2_x;
									y1 = y2;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									y2 = y1 - seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + 2 * seg2_x;
									y1 = y2;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);
								}

								// Dessin des lignes demandés:
								if (cross3 == true)
								{
									x1 = (j * seg_x) + middleX + x_decal_cross2;
									y1 = (i * seg_y) + middleY;

									// 6 segs
									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									y1 = y2 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + 2 * seg2_x;
									y1 = y2;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									y2 = y1 - seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + 2 * seg2_x;
									y1 = y2;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);
								}
							}
							else
							{
								// Dessin des lignes demandés:
								if (cross1 == true)
								{
									x1 = (j * seg_x) + middleX;
									y1 = (i * seg_y) + middleY + y_decal;

									// 6 segs
									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + seg2_x;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2;
									y1 = y2 + 2 * seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 - seg2_x;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2;
									y1 = y2 + 2 * seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);
								}

								// Dessin des lignes demandés:
								if (cross2 == true)
								{
									x1 = (j * seg_x) + middleX;
									y1 = (i * seg_y) + middleY + y_decal_cross1;

									// 6 segs
									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + seg2_x;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2;
									y1 = y2 + 2 * seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 - seg2_x;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2;
									y1 = y2 + 2 * seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);
								}

								// Dessin des lignes demandés:
								if (cross3 == true)
								{
									x1 = (j * seg_x) + middleX;
									y1 = (i * seg_y) + middleY + y_decal_cross2;

									// 6 segs
									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2 + seg2_x;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2;
									y1 = y2 + 2 * seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 + seg2_x;
									y2 = y1 + seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x2 = x1 - seg2_x;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);

									x1 = x2;
									y1 = y2 + 2 * seg2_y;
									dstArgs.Graphics.DrawLine(p, x1, y1, x2, y2);
								}
							}
						}
					}
				}
			}
			p.Dispose();
		}
	}

	#endregion
}
