// The host's part, as the image editor would play it: loads the plug-in, shows its dialog and
// renders the selection of a picture.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using HexaGrid;
using PaintDotNet;
using PaintDotNet.Effects;

namespace HexaGridHost
{
    internal static class Program
    {
        /// <summary>
        /// ShowDialog needs the main thread to be single-threaded apartment, as Windows Forms
        /// requires.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // Exit code 2 means a usage error. Every other path that returns, including a
            // cancelled dialog, gives 0.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: HexaGridHost <input.png> <output.png> [#RRGGBB] [x,y,width,height]");
                return 2;
            }

            Effect effect = new EffectPlugin();
            // This flag alone decides whether the dialog is shown. When no dialog is shown, Render
            // gets a null token.
            bool configurable = effect.EffectFlags.HasFlag(EffectFlags.Configurable);
            Console.WriteLine("Menu: {0} > {1} (icon {2}x{3}, configurable: {4})",
                effect.SubMenuName, effect.Name, effect.Image.Width, effect.Image.Height, configurable);

            RenderArgs src, dst;
            using (Image picture = Image.FromFile(args[0]))
            {
                // Each Surface copies the picture into its own bitmap. Both therefore outlive the
                // disposed picture, and writes to dst leave src unchanged.
                src = new RenderArgs(new Surface(picture));
                dst = new RenderArgs(new Surface(picture));
            }

            Color primary = args.Length > 2 ? ColorTranslator.FromHtml(args[2]) : Color.Black;
            PdnRegion selection = null;
            if (args.Length > 3)
            {
                // Expects four comma-separated integers. For example, "10,20,100,50" gives x 10, y
                // 20, width 100, height 50.
                int[] r = Array.ConvertAll(args[3].Split(','), int.Parse);
                selection = new PdnRegion(new Rectangle(r[0], r[1], r[2], r[3]));
            }
            // Alpha is fixed at 255, so the primary colour is always opaque.
            effect.EnvironmentParameters = new EffectEnvironmentParameters(
                new ColorBgra { B = primary.B, G = primary.G, R = primary.R, A = 255 }, selection);

            EffectConfigToken token = null;
            if (configurable)
            {
                EffectConfigDialog dialog = effect.CreateConfigDialog();
                // Cancelling ends the run before the output file is written.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    Console.WriteLine("Cancelled: nothing written.");
                    return 0;
                }
                token = dialog.EffectToken;
            }

            // The selection's bounds, kept inside the picture, are the one rectangle of interest.
            Rectangle[] rois = { Rectangle.Intersect(effect.EnvironmentParameters.GetSelection(src.Bounds).GetBoundsInt(), src.Bounds) };
            // A selection of (200, 150, 500, 500) on a 640×480 picture is clipped to (200, 150,
            // 440, 330). With no selection, the whole picture is rendered.
            effect.Render(token, dst, src, rois, 0, rois.Length);
            // The output is always PNG, whatever the file's extension.
            dst.Surface.Bitmap.Save(args[1], ImageFormat.Png);
            Console.WriteLine("Wrote {0}", args[1]);
            return 0;
        }
    }
}
