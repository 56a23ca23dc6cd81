/*
 * Renders the effect onto 240×200 surfaces, using a white source and a black primary colour, then
 * samples single pixels. The samples check the menu entry, where the first line segment falls in
 * each orientation, that fully transparent lines change nothing, and that pixels outside the
 * rectangle of interest are left alone.
 */
using System.Drawing;
using HexaGrid;
using PaintDotNet;
using PaintDotNet.Effects;
using Xunit;

// Parallel WinForms tests crash Mono's font code.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HexaGrid.Tests
{
    public class EffectPluginTests
    {
        // A white surface with the selection's centre at (Cx, Cy); the primary colour is black.
        internal const int W = 240, H = 200, Cx = 120, Cy = 100;
        /// <summary>
        /// Only A is set, so B, G and R default to 0 and the colour is opaque black. The struct's
        /// field-by-field equality is what lets Assert.Equal compare pixels.
        /// </summary>
        internal static readonly ColorBgra Black = new ColorBgra { A = 255 };
        internal static readonly ColorBgra White = new ColorBgra { B = 255, G = 255, R = 255, A = 255 };

        /// <summary>
        /// The Graphics is disposed before the Surface is built. The Surface copies the bitmap into
        /// its own one.
        /// </summary>
        internal static Surface Filled(Color color)
        {
            Bitmap picture = new Bitmap(W, H);
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(color);
            return new Surface(picture);
        }

        /// <summary>
        /// The source is always a fresh white surface, and the destination is the caller's. A null
        /// selection makes GetSelection return the whole surface, and startIndex 0 with length 1
        /// renders just the one rectangle.
        /// </summary>
        internal static Surface Render(EffectPluginConfigToken token, Rectangle roi, Surface dst)
        {
            EffectPlugin effect = new EffectPlugin();
            effect.EnvironmentParameters = new EffectEnvironmentParameters(Black, null);
            effect.Render(token, new RenderArgs(dst), new RenderArgs(Filled(Color.White)), new[] { roi }, 0, 1);
            return dst;
        }

        internal static Surface Render(EffectPluginConfigToken token)
        {
            return Render(token, new Rectangle(0, 0, W, H), Filled(Color.White));
        }

        [Fact]
        public void OffersItselfInTheRenderMenu()
        {
            EffectPlugin effect = new EffectPlugin();
            Assert.Equal("Hexagonal grid", effect.Name);
            Assert.Equal(SubmenuNames.Render, effect.SubMenuName);
            Assert.NotNull(effect.Image);
            Assert.True(effect.EffectFlags.HasFlag(EffectFlags.Configurable));
        }

        [Fact]
        public void DrawsTheFirstSegmentFromTheCentreInEachOrientation()
        {
            // Size 100: towards (Cx + 50, Cy + 86.6) with DrawMode0, (Cx + 86.6, Cy + 50) without.
            Surface first = Render(new EffectPluginConfigToken { DrawMode0 = true, DrawMode1 = true, BrushWidth = 3 });
            // (Cx + 25, Cy + 43) is the midpoint of the first segment, (50 / 2, 86.6 / 2 = 43.3).
            // A 3-pixel brush covers the 0.3 lost by rounding.
            Assert.Equal(Black, first[Cx + 25, Cy + 43]);
            // (Cx + 43, Cy + 25) is the midpoint of the other orientation's segment, so it must
            // stay white here.
            Assert.Equal(White, first[Cx + 43, Cy + 25]);
            // The hexagon right of the centre has its own centre at (Cx + 100, Cy).
            Assert.Equal(White, first[Cx + 100, Cy]);

            // With DrawMode0 off, the segment runs towards (Cx + 86.6, Cy + 50), and the two
            // sampled pixels swap colours.
            Surface second = Render(new EffectPluginConfigToken { DrawMode0 = false, DrawMode1 = false, DrawMode4 = true, BrushWidth = 3 });
            Assert.Equal(Black, second[Cx + 43, Cy + 25]);
            Assert.Equal(White, second[Cx + 25, Cy + 43]);
        }

        [Fact]
        public void TheDefaultTokenDrawsTheGrid()
        {
            // The default token must draw the first-orientation segment.
            Assert.Equal(Black, Render(new EffectPluginConfigToken())[Cx + 25, Cy + 43]);
        }

        [Fact]
        public void TransparentLinesLeaveTheSource()
        {
            // The destination already starts white, so this passes only if lines with alpha 0
            // darken no pixel at all.
            Surface dst = Render(new EffectPluginConfigToken { DrawMode0 = true, DrawMode1 = true, TransAlpha = 0 });
            for (int y = 0; y < H; ++y)
                for (int x = 0; x < W; ++x)
                    Assert.Equal(White, dst[x, y]);
        }

        [Fact]
        public void TouchesOnlyTheRectangleOfInterest()
        {
            // The rectangle of interest is the left half, x from 0 to 119. The destination starts
            // grey, (128, 128, 128), so any pixel the effect writes outside that half would show
            // up.
            Surface dst = Render(new EffectPluginConfigToken { DrawMode0 = true, DrawMode1 = true }, new Rectangle(0, 0, Cx, H), Filled(Color.Gray));
            ColorBgra gray = new ColorBgra { B = 128, G = 128, R = 128, A = 255 };
            // Left half: copied from the source, with the horizontal line from (Cx - 100, Cy) to (Cx, Cy).
            Assert.Equal(White, dst[Cx / 2, Cy / 2]);
            // (Cx / 2, Cy) = (60, 100) lies on the horizontal line from (20, 100) to (120, 100).
            Assert.Equal(Black, dst[Cx / 2, Cy]);
            // Column Cx is outside the rectangle, whose right edge is exclusive, so it must stay
            // grey even though the line ends at x = Cx.
            for (int y = 0; y < H; ++y)
                for (int x = Cx; x < W; ++x)
                    Assert.Equal(gray, dst[x, y]);
        }
    }
}
