/*
 * Tests for the plug-in's settings dialog. Each test opens the dialog without showing it, changes
 * its controls, and checks the token that the dialog writes into. Because the EffectToken getter
 * returns the same object the controls' handlers write to, a control's change can be checked on
 * the token straight away.
 */
using System.Reflection;
using System.Windows.Forms;
using PaintDotNet.Effects;
using Xunit;

namespace HexaGrid.Tests
{
    public class ConfigDialogTests
    {
        // The dialog as the host gets it, loaded with the given token as on a new opening.
        private static EffectConfigDialog Open(EffectPluginConfigToken token)
        {
            EffectConfigDialog dialog = new EffectPlugin().CreateConfigDialog();
            dialog.EffectToken = token;
            return dialog;
        }

        /// <summary>
        /// The search includes child controls at any depth. It takes the first match, so it throws
        /// if no control has the name, and the cast fails if the control is of another type.
        /// </summary>
        private static T Find<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs once with DrawMode0 true and once with it false, so either value must survive the
        /// dialog unchanged.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GivesBackEveryFieldOfItsToken(bool drawMode0)
        {
            EffectPluginConfigToken token = new EffectPluginConfigToken
            {
                SizeHexa = 40, SizeHexb = 70, SizeLink = false, BrushWidth = 5, TransAlpha = 128, AntiAliased = true,
                DrawMode0 = drawMode0, DrawMode1 = false, DrawMode2 = true, DrawMode3 = false,
                DrawMode4 = true, DrawMode5 = false, DrawMode6 = true, EndMode = true
            };
            // The dialog gets a clone, so the original token stays as the expected value even if
            // loading the controls rewrites the dialog's copy.
            using (EffectConfigDialog dialog = Open((EffectPluginConfigToken)token.Clone()))
            {
                // Checks every public field of the token, so a field added later is covered too.
                // Equals compares the boxed values, which means an int 40 matches an int 40.
                foreach (FieldInfo field in typeof(EffectPluginConfigToken).GetFields())
                    Assert.True(Equals(field.GetValue(token), field.GetValue(dialog.EffectToken)), field.Name);
            }
        }

        [Fact]
        public void LinkedSizesCopyTheHorizontalSize()
        {
            using (EffectConfigDialog dialog = Open(new EffectPluginConfigToken()))
            {
                EffectPluginConfigToken token = (EffectPluginConfigToken)dialog.EffectToken;
                // The default token has its sizes linked, so setting the horizontal size to 250
                // must also set SizeHexb, and the SizeHexb trackbar, to 250.
                Find<NumericUpDown>(dialog, "SizeUpDown").Value = 250;
                Assert.Equal(250, token.SizeHexb);
                Assert.Equal(250, Find<TrackBar>(dialog, "SizeHexb").Value);

                // Once the link is off, 300 goes to SizeHexa only, and SizeHexb keeps the 250 from
                // the step before.
                Find<CheckBox>(dialog, "cbSize").Checked = false;
                Find<NumericUpDown>(dialog, "SizeUpDown").Value = 300;
                Assert.Equal(300, token.SizeHexa);
                Assert.Equal(250, token.SizeHexb);
            }
        }

        [Fact]
        public void ATickMakesItsRowTheActiveOne()
        {
            using (EffectConfigDialog dialog = Open(new EffectPluginConfigToken()))
            {
                EffectPluginConfigToken token = (EffectPluginConfigToken)dialog.EffectToken;
                // Ticking drawmode5 must leave DrawMode0 false, and ticking drawmode3 afterwards
                // must set it true. The handlers write the live token, so no FinishTokenUpdate
                // call is needed before the asserts.
                Find<CheckBox>(dialog, "drawmode5").Checked = true;
                Assert.False(token.DrawMode0);
                Find<CheckBox>(dialog, "drawmode3").Checked = true;
                Assert.True(token.DrawMode0);
            }
        }
    }
}
