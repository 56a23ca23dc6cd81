/*
 * Edits the settings of a hexagonal grid effect in a Windows Forms dialog and moves them to and
 * from an EffectPluginConfigToken. InitDialogFromToken fills the controls from a token, and
 * InitTokenFromDialog reads them back. One of those settings, the active draw mode row, is stored
 * only as the text colour of the draw mode check boxes. Each size, brush and transparency value
 * has a trackbar and a NumericUpDown kept equal by paired handlers, whose inequality guards stop
 * the two from echoing each other. Every handler that changes a setting ends with
 * FinishTokenUpdate, so the token follows the controls while the dialog is open.
 */
using PaintDotNet;
using PaintDotNet.Effects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HexaGrid
{
    // This class implements a ConfigDialog interface, using
    // Windows.Forms to implement the visual look-n-feel.
    public class EffectPluginConfigDialog : EffectConfigDialog
    {
        private Button buttonOK;
        /// <summary>
        /// SizeHexa with SizeUpDown holds the horizontal size and SizeHexb with SizbUpDown the
        /// vertical one, each from 1 to 1000; when cbSize is checked the vertical pair copies the
        /// horizontal one.
        /// </summary>
        private TrackBar SizeHexa;
        private Label label2;
        private NumericUpDown SizeUpDown;
        private CheckBox AntiAliased;
        private TrackBar tbBrush;
        private NumericUpDown BrushUpDown;
        private Label label5;
        /// <summary>
        /// The six drawmode boxes form two rows, 1 to 3 and 4 to 6; the row whose text is
        /// ControlText rather than InactiveCaption is the active one.
        /// </summary>
        private CheckBox drawmode2;
        private GroupBox drawmode;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private CheckBox drawmode1;
        private PictureBox pictureBox3;
        private CheckBox drawmode3;
        private PictureBox pictureBox6;
        private CheckBox drawmode6;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private CheckBox drawmode4;
        private CheckBox drawmode5;
        private CheckBox cbEnd;
        private NumericUpDown SizbUpDown;
        private Label lbSizb;
        private TrackBar SizeHexb;
        private CheckBox cbSize;
        private Label label1;
        private NumericUpDown AlphaUpDown;
        private TrackBar tbAlpha;
        private Button buttonCancel;

        public EffectPluginConfigDialog()
        {
            InitializeComponent();
        }

        protected override void InitialInitToken()
        {
            theEffectToken = new EffectPluginConfigToken();
        }

        /// <summary>
        /// The NumericUpDown values are decimals cast to int, and their ranges keep them within 1
        /// to 1000 for sizes, 1 to 500 for brush width and 0 to 255 for alpha.
        /// </summary>
        protected override void InitTokenFromDialog()
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)EffectToken;
            token.AntiAliased = AntiAliased.Checked;
            token.SizeHexa = (int)SizeUpDown.Value;
            token.SizeHexb = (int)SizbUpDown.Value;
            token.SizeLink = cbSize.Checked;
            token.TransAlpha = (int)AlphaUpDown.Value;
            token.BrushWidth = (int)BrushUpDown.Value;
            // DrawMode0 has no control of its own: it is true while drawmode1 is not greyed, which
            // SelCheckBox(true) arranges for the top row.
            token.DrawMode0 = drawmode1.ForeColor != SystemColors.InactiveCaption;
            token.DrawMode1 = drawmode1.Checked;
            token.DrawMode2 = drawmode2.Checked;
            token.DrawMode3 = drawmode3.Checked;
            token.DrawMode4 = drawmode4.Checked;
            token.DrawMode5 = drawmode5.Checked;
            token.DrawMode6 = drawmode6.Checked;
            token.EndMode = cbEnd.Checked;
        }

        /// <summary>
        /// Assigning Checked or Value here raises the same change handlers as user input, so each
        /// slider follows its up-down box and the draw mode handlers recolour the rows. A
        /// NumericUpDown throws when given a value outside its Minimum and Maximum, so token values
        /// must lie within the ranges set in InitializeComponent.
        /// </summary>
        protected override void InitDialogFromToken(EffectConfigToken effectToken)
        {
            EffectPluginConfigToken token = (EffectPluginConfigToken)effectToken;
            AntiAliased.Checked = token.AntiAliased;
            cbEnd.Checked = token.EndMode;
            drawmode1.Checked = token.DrawMode1;
            drawmode2.Checked = token.DrawMode2;
            drawmode3.Checked = token.DrawMode3;
            drawmode4.Checked = token.DrawMode4;
            drawmode5.Checked = token.DrawMode5;
            drawmode6.Checked = token.DrawMode6;
            // Runs after the six check boxes because each of their CheckedChanged handlers
            // recolours the rows by its own row; calling it last restores the row stored in the
            // token.
            SelCheckBox(token.DrawMode0);
            AlphaUpDown.Value = token.TransAlpha;
            BrushUpDown.Value = token.BrushWidth;
            // Sizes are set before cbSize so that, if the link is switched on here, UpdateSizes
            // copies the restored horizontal size over the vertical one.
            SizeUpDown.Value = token.SizeHexa;
            SizbUpDown.Value = token.SizeHexb;
            cbSize.Checked = token.SizeLink;
        }

        /// <summary>
        /// Builds the controls with defaults of size 100 on both axes, brush width 2, alpha 255 and
        /// the top row active with drawmode1 checked. The trackbar and NumericUpDown of each pair
        /// share one range, so a value copied between them is always accepted.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new Label();
            SizeHexa = new TrackBar();
            SizeUpDown = new NumericUpDown();
            drawmode = new GroupBox();
            drawmode1 = new CheckBox();
            drawmode2 = new CheckBox();
            drawmode3 = new CheckBox();
            drawmode4 = new CheckBox();
            drawmode5 = new CheckBox();
            drawmode6 = new CheckBox();
            pictureBox1 = new PictureBox();
            pictureBox2 = new PictureBox();
            pictureBox3 = new PictureBox();
            pictureBox4 = new PictureBox();
            pictureBox5 = new PictureBox();
            pictureBox6 = new PictureBox();
            tbBrush = new TrackBar();
            BrushUpDown = new NumericUpDown();
            label5 = new Label();
            AntiAliased = new CheckBox();
            buttonCancel = new Button();
            buttonOK = new Button();
            cbEnd = new CheckBox();
            SizbUpDown = new NumericUpDown();
            lbSizb = new Label();
            SizeHexb = new TrackBar();
            cbSize = new CheckBox();
            label1 = new Label();
            AlphaUpDown = new NumericUpDown();
            tbAlpha = new TrackBar();
            ((System.ComponentModel.ISupportInitialize)(SizeHexa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SizeUpDown)).BeginInit();
            drawmode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbBrush)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(BrushUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SizbUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SizeHexb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AlphaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tbAlpha)).BeginInit();
            SuspendLayout();
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(7, 9);
            label2.Name = "label2";
            label2.Size = new Size(52, 13);
            label2.TabIndex = 6;
            label2.Text = "Size Horz";
            //
            // SizeHexa
            //
            SizeHexa.LargeChange = 10;
            SizeHexa.Location = new System.Drawing.Point(50, 5);
            SizeHexa.Maximum = 1000;
            SizeHexa.Minimum = 1;
            SizeHexa.Name = "SizeHexa";
            SizeHexa.Size = new Size(148, 42);
            SizeHexa.TabIndex = 2;
            SizeHexa.TickFrequency = 100;
            SizeHexa.TickStyle = TickStyle.None;
            SizeHexa.Value = 100;
            SizeHexa.Scroll += SizeHexa_Scroll;
            //
            // SizeUpDown
            //
            SizeUpDown.Location = new System.Drawing.Point(200, 7);
            SizeUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            SizeUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            SizeUpDown.Name = "SizeUpDown";
            SizeUpDown.Size = new Size(58, 20);
            SizeUpDown.TabIndex = 3;
            SizeUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            SizeUpDown.ValueChanged += SizeUpDown_ValueChanged;
            //
            // drawmode
            //
            drawmode.Anchor = AnchorStyles.Top;
            drawmode.Controls.Add(drawmode1);
            drawmode.Controls.Add(drawmode2);
            drawmode.Controls.Add(drawmode3);
            drawmode.Controls.Add(drawmode4);
            drawmode.Controls.Add(drawmode5);
            drawmode.Controls.Add(drawmode6);
            drawmode.Controls.Add(pictureBox1);
            drawmode.Controls.Add(pictureBox2);
            drawmode.Controls.Add(pictureBox3);
            drawmode.Controls.Add(pictureBox4);
            drawmode.Controls.Add(pictureBox5);
            drawmode.Controls.Add(pictureBox6);
            drawmode.Location = new System.Drawing.Point(4, 104);
            drawmode.Name = "drawmode";
            drawmode.Size = new Size(264, 102);
            drawmode.TabIndex = 19;
            drawmode.TabStop = false;
            drawmode.Tag = "1zz";
            drawmode.Text = "Draw mode";
            //
            // drawmode1
            //
            drawmode1.AutoSize = true;
            drawmode1.Checked = true;
            drawmode1.CheckState = CheckState.Checked;
            drawmode1.ForeColor = SystemColors.ControlText;
            drawmode1.Location = new System.Drawing.Point(34, 25);
            drawmode1.Name = "drawmode1";
            drawmode1.Size = new Size(40, 17);
            drawmode1.TabIndex = 19;
            drawmode1.Text = "left";
            drawmode1.UseVisualStyleBackColor = true;
            drawmode1.CheckedChanged += drawmode1_CheckedChanged;
            //
            // drawmode2
            //
            drawmode2.AutoSize = true;
            drawmode2.ForeColor = SystemColors.ControlText;
            drawmode2.Location = new System.Drawing.Point(120, 25);
            drawmode2.Name = "drawmode2";
            drawmode2.Size = new Size(56, 17);
            drawmode2.TabIndex = 18;
            drawmode2.Text = "center";
            drawmode2.UseVisualStyleBackColor = true;
            drawmode2.CheckedChanged += drawmode2_CheckedChanged;
            //
            // drawmode3
            //
            drawmode3.AutoSize = true;
            drawmode3.ForeColor = SystemColors.ControlText;
            drawmode3.Location = new System.Drawing.Point(206, 25);
            drawmode3.Name = "drawmode3";
            drawmode3.Size = new Size(46, 17);
            drawmode3.TabIndex = 22;
            drawmode3.Text = "right";
            drawmode3.UseVisualStyleBackColor = true;
            drawmode3.CheckedChanged += drawmode3_CheckedChanged;
            //
            // drawmode4
            //
            drawmode4.AutoSize = true;
            drawmode4.ForeColor = SystemColors.InactiveCaption;
            drawmode4.Location = new System.Drawing.Point(35, 65);
            drawmode4.Name = "drawmode4";
            drawmode4.Size = new Size(38, 17);
            drawmode4.TabIndex = 25;
            drawmode4.Text = "up";
            drawmode4.UseVisualStyleBackColor = true;
            drawmode4.CheckedChanged += drawmode4_CheckedChanged;
            //
            // drawmode5
            //
            drawmode5.AutoSize = true;
            drawmode5.ForeColor = SystemColors.InactiveCaption;
            drawmode5.Location = new System.Drawing.Point(121, 65);
            drawmode5.Name = "drawmode5";
            drawmode5.Size = new Size(56, 17);
            drawmode5.TabIndex = 24;
            drawmode5.Text = "center";
            drawmode5.UseVisualStyleBackColor = true;
            drawmode5.CheckedChanged += drawmode5_CheckedChanged;
            //
            // drawmode6
            //
            drawmode6.AutoSize = true;
            drawmode6.ForeColor = SystemColors.InactiveCaption;
            drawmode6.Location = new System.Drawing.Point(207, 65);
            drawmode6.Name = "drawmode6";
            drawmode6.Size = new Size(52, 17);
            drawmode6.TabIndex = 28;
            drawmode6.Text = "down";
            drawmode6.UseVisualStyleBackColor = true;
            drawmode6.CheckedChanged += drawmode6_CheckedChanged;
            //
            // pictureBox1
            //
            pictureBox1.Image = Properties.Resources.draw1;
            pictureBox1.Location = new System.Drawing.Point(3, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(29, 29);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 20;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            //
            // pictureBox2
            //
            pictureBox2.Image = Properties.Resources.draw2;
            pictureBox2.Location = new System.Drawing.Point(88, 19);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(29, 29);
            pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox2.TabIndex = 21;
            pictureBox2.TabStop = false;
            pictureBox2.Click += pictureBox2_Click;
            //
            // pictureBox3
            //
            pictureBox3.Image = Properties.Resources.draw3;
            pictureBox3.Location = new System.Drawing.Point(175, 19);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(29, 29);
            pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox3.TabIndex = 23;
            pictureBox3.TabStop = false;
            pictureBox3.Click += pictureBox3_Click;
            //
            // pictureBox4
            //
            pictureBox4.Image = Properties.Resources.draw4;
            pictureBox4.Location = new System.Drawing.Point(4, 59);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Size(29, 29);
            pictureBox4.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox4.TabIndex = 26;
            pictureBox4.TabStop = false;
            pictureBox4.Click += pictureBox4_Click;
            //
            // pictureBox5
            //
            pictureBox5.Image = Properties.Resources.draw5;
            pictureBox5.Location = new System.Drawing.Point(89, 59);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new Size(29, 29);
            pictureBox5.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox5.TabIndex = 27;
            pictureBox5.TabStop = false;
            pictureBox5.Click += pictureBox5_Click;
            //
            // pictureBox6
            //
            pictureBox6.BackColor = SystemColors.Control;
            pictureBox6.Image = Properties.Resources.draw6;
            pictureBox6.Location = new System.Drawing.Point(176, 59);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new Size(29, 29);
            pictureBox6.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox6.TabIndex = 29;
            pictureBox6.TabStop = false;
            pictureBox6.Click += pictureBox6_Click;
            //
            // tbBrush
            //
            tbBrush.Anchor = AnchorStyles.Top;
            tbBrush.LargeChange = 10;
            tbBrush.Location = new System.Drawing.Point(75, 215);
            tbBrush.Maximum = 500;
            tbBrush.Minimum = 1;
            tbBrush.Name = "tbBrush";
            tbBrush.Size = new Size(123, 42);
            tbBrush.TabIndex = 7;
            tbBrush.TickFrequency = 100;
            tbBrush.TickStyle = TickStyle.None;
            tbBrush.Value = 2;
            tbBrush.Scroll += tbBrush_Scroll;
            //
            // BrushUpDown
            //
            BrushUpDown.Anchor = AnchorStyles.Top;
            BrushUpDown.Location = new System.Drawing.Point(200, 221);
            BrushUpDown.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            BrushUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            BrushUpDown.Name = "BrushUpDown";
            BrushUpDown.Size = new Size(58, 20);
            BrushUpDown.TabIndex = 8;
            BrushUpDown.Value = new decimal(new int[] { 2, 0, 0, 0 });
            BrushUpDown.ValueChanged += BrushUpDown_ValueChanged;
            //
            // label5
            //
            label5.Anchor = AnchorStyles.Top;
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(4, 221);
            label5.Name = "label5";
            label5.Size = new Size(65, 13);
            label5.TabIndex = 14;
            label5.Text = "Brush width:";
            //
            // AntiAliased
            //
            AntiAliased.Anchor = AnchorStyles.Bottom;
            AntiAliased.AutoSize = true;
            AntiAliased.Location = new System.Drawing.Point(8, 292);
            AntiAliased.Name = "AntiAliased";
            AntiAliased.Size = new Size(81, 17);
            AntiAliased.TabIndex = 9;
            AntiAliased.Text = "Anti-Aliased";
            AntiAliased.UseVisualStyleBackColor = true;
            AntiAliased.CheckedChanged += AntiAliased_CheckedChanged;
            //
            // buttonCancel
            //
            buttonCancel.Anchor = AnchorStyles.Bottom;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(183, 310);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 11;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonCancel_Click;
            //
            // buttonOK
            //
            buttonOK.Anchor = AnchorStyles.Bottom;
            buttonOK.Location = new System.Drawing.Point(102, 310);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 10;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            //
            // cbEnd
            //
            cbEnd.Anchor = AnchorStyles.Bottom;
            cbEnd.AutoSize = true;
            cbEnd.Location = new System.Drawing.Point(7, 315);
            cbEnd.Name = "cbEnd";
            cbEnd.Size = new Size(92, 17);
            cbEnd.TabIndex = 20;
            cbEnd.Text = "<Ends of lines";
            cbEnd.UseVisualStyleBackColor = true;
            cbEnd.CheckedChanged += cbEnd_CheckedChanged;
            //
            // SizbUpDown
            //
            SizbUpDown.Location = new System.Drawing.Point(200, 44);
            SizbUpDown.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            SizbUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            SizbUpDown.Name = "SizbUpDown";
            SizbUpDown.Size = new Size(58, 20);
            SizbUpDown.TabIndex = 22;
            SizbUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            SizbUpDown.ValueChanged += SizbUpDown_ValueChanged;
            //
            // lbSizb
            //
            lbSizb.AutoSize = true;
            lbSizb.Location = new System.Drawing.Point(7, 46);
            lbSizb.Name = "lbSizb";
            lbSizb.Size = new Size(49, 13);
            lbSizb.TabIndex = 23;
            lbSizb.Text = "Size Vert";
            //
            // SizeHexb
            //
            SizeHexb.Anchor = AnchorStyles.Top;
            SizeHexb.LargeChange = 10;
            SizeHexb.Location = new System.Drawing.Point(50, 42);
            SizeHexb.Maximum = 1000;
            SizeHexb.Minimum = 1;
            SizeHexb.Name = "SizeHexb";
            SizeHexb.Size = new Size(148, 42);
            SizeHexb.TabIndex = 21;
            SizeHexb.TickFrequency = 100;
            SizeHexb.TickStyle = TickStyle.None;
            SizeHexb.Value = 100;
            SizeHexb.Scroll += SizeHexb_Scroll;
            //
            // cbSize
            //
            cbSize.Anchor = AnchorStyles.Top;
            cbSize.AutoSize = true;
            cbSize.Location = new System.Drawing.Point(64, 81);
            cbSize.Name = "cbSize";
            cbSize.Size = new Size(156, 17);
            cbSize.TabIndex = 27;
            cbSize.Text = "Sizes linked to the 1st slider";
            cbSize.UseVisualStyleBackColor = true;
            cbSize.CheckedChanged += cbSize_CheckedChanged;
            //
            // label1
            //
            label1.Anchor = AnchorStyles.Top;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(4, 260);
            label1.Name = "label1";
            label1.Size = new Size(75, 13);
            label1.TabIndex = 30;
            label1.Text = "Transparency:";
            //
            // AlphaUpDown
            //
            AlphaUpDown.Anchor = AnchorStyles.Top;
            AlphaUpDown.Location = new System.Drawing.Point(200, 260);
            AlphaUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            AlphaUpDown.Name = "AlphaUpDown";
            AlphaUpDown.Size = new Size(58, 20);
            AlphaUpDown.TabIndex = 29;
            AlphaUpDown.Value = new decimal(new int[] { 255, 0, 0, 0 });
            AlphaUpDown.ValueChanged += AlphaUpDown_ValueChanged;
            //
            // tbAlpha
            //
            tbAlpha.Anchor = AnchorStyles.Top;
            tbAlpha.LargeChange = 10;
            tbAlpha.Location = new System.Drawing.Point(75, 254);
            tbAlpha.Maximum = 255;
            tbAlpha.Name = "tbAlpha";
            tbAlpha.Size = new Size(123, 42);
            tbAlpha.TabIndex = 28;
            tbAlpha.TickFrequency = 100;
            tbAlpha.TickStyle = TickStyle.None;
            tbAlpha.Value = 255;
            tbAlpha.Scroll += tbAlpha_Scroll;
            //
            // EffectPluginConfigDialog
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            CancelButton = buttonCancel;
            ClientSize = new Size(270, 345);
            ControlBox = false;
            Controls.Add(label1);
            Controls.Add(AlphaUpDown);
            Controls.Add(tbAlpha);
            Controls.Add(cbSize);
            Controls.Add(SizbUpDown);
            Controls.Add(lbSizb);
            Controls.Add(SizeHexb);
            Controls.Add(cbEnd);
            Controls.Add(drawmode);
            Controls.Add(label5);
            Controls.Add(BrushUpDown);
            Controls.Add(tbBrush);
            Controls.Add(AntiAliased);
            Controls.Add(SizeUpDown);
            Controls.Add(label2);
            Controls.Add(SizeHexa);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Name = "EffectPluginConfigDialog";
            Text = "Hexagonal Grid";
            Controls.SetChildIndex(buttonCancel, 0);
            Controls.SetChildIndex(buttonOK, 0);
            Controls.SetChildIndex(SizeHexa, 0);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(SizeUpDown, 0);
            Controls.SetChildIndex(AntiAliased, 0);
            Controls.SetChildIndex(tbBrush, 0);
            Controls.SetChildIndex(BrushUpDown, 0);
            Controls.SetChildIndex(label5, 0);
            Controls.SetChildIndex(drawmode, 0);
            Controls.SetChildIndex(cbEnd, 0);
            Controls.SetChildIndex(SizeHexb, 0);
            Controls.SetChildIndex(lbSizb, 0);
            Controls.SetChildIndex(SizbUpDown, 0);
            Controls.SetChildIndex(cbSize, 0);
            Controls.SetChildIndex(tbAlpha, 0);
            Controls.SetChildIndex(AlphaUpDown, 0);
            Controls.SetChildIndex(label1, 0);
            ((System.ComponentModel.ISupportInitialize)(SizeHexa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SizeUpDown)).EndInit();
            drawmode.ResumeLayout(false);
            drawmode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbBrush)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(BrushUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SizbUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SizeHexb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(AlphaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tbAlpha)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Pushes the final control values into the token before reporting OK; Cancel needs no
            // such step since buttonCancel already carries DialogResult.Cancel.
            FinishTokenUpdate();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// When the link is on, copies the horizontal size to both vertical controls. Setting
        /// SizbUpDown raises its ValueChanged, which sets SizeHexb and re-enters this method once;
        /// that second pass assigns equal values, raises no further events and so ends. Update
        /// repaints the dialog at once before the token is refreshed.
        /// </summary>
        private void UpdateSizes()
        {
            if (cbSize.Checked)
            {
                SizbUpDown.Value = SizeHexa.Value;
                SizeHexb.Value = SizeHexa.Value;
            }
            Update();
            FinishTokenUpdate();
        }

        private void SizeHexa_Scroll(object sender, EventArgs e)
        {
            // Example: dragging to 250 sets SizeUpDown to 250, whose ValueChanged finds SizeHexa
            // already at 250 and returns, so UpdateSizes runs only once per move.
            if (SizeHexa.Value != SizeUpDown.Value)
            {
                SizeUpDown.Value = SizeHexa.Value;
                UpdateSizes();
            }
        }

        private void SizeHexb_Scroll(object sender, EventArgs e)
        {
            if (SizeHexb.Value != SizbUpDown.Value)
            {
                SizbUpDown.Value = SizeHexb.Value;
                UpdateSizes();
            }
        }

        private void SizeUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Setting the trackbar's Value from code raises no Scroll event, so this path cannot
            // loop back through SizeHexa_Scroll.
            if (SizeHexa.Value != (int)SizeUpDown.Value)
            {
                SizeHexa.Value = (int)SizeUpDown.Value;
                UpdateSizes();
            }
        }

        private void SizbUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (SizeHexb.Value != (int)SizbUpDown.Value)
            {
                SizeHexb.Value = (int)SizbUpDown.Value;
                UpdateSizes();
            }
        }

        private void AntiAliased_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void tbBrush_Scroll(object sender, EventArgs e)
        {
            // The brush pair works like the size pair but has no link, so it repaints and
            // refreshes the token directly.
            if (tbBrush.Value != BrushUpDown.Value)
            {
                BrushUpDown.Value = tbBrush.Value;
                Update();
                FinishTokenUpdate();
            }
        }

        private void BrushUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (tbBrush.Value != (int)BrushUpDown.Value)
            {
                tbBrush.Value = (int)BrushUpDown.Value;
                Update();
                FinishTokenUpdate();
            }
        }

        private void tbAlpha_Scroll(object sender, EventArgs e)
        {
            // Same pattern for alpha, with both controls ranging from 0 to 255.
            if (tbAlpha.Value != AlphaUpDown.Value)
            {
                AlphaUpDown.Value = tbAlpha.Value;
                Update();
                FinishTokenUpdate();
            }
        }

        private void AlphaUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (tbAlpha.Value != (int)AlphaUpDown.Value)
            {
                tbAlpha.Value = (int)AlphaUpDown.Value;
                Update();
                FinishTokenUpdate();
            }
        }

        private void drawmode1_CheckedChanged(object sender, EventArgs e)
        {
            if (drawmode1.Checked)
                drawmode.Tag = 0;
            // Whichever way drawmode1 changes, the top row becomes active, so unchecking a box
            // still selects its row.
            SelCheckBox(true);
            FinishTokenUpdate();
        }

        private void drawmode2_CheckedChanged(object sender, EventArgs e)
        {
            if (drawmode2.Checked)
                drawmode.Tag = 0;
            SelCheckBox(true);
            FinishTokenUpdate();
        }

        private void drawmode3_CheckedChanged(object sender, EventArgs e)
        {
            if (drawmode3.Checked)
                drawmode.Tag = 0;
            SelCheckBox(true);
            FinishTokenUpdate();
        }

        private void drawmode4_CheckedChanged(object sender, EventArgs e)
        {
            if (drawmode4.Checked)
                drawmode.Tag = 1;
            // Bottom-row counterpart: any change to box 4, 5 or 6 greys the top row and makes
            // DrawMode0 false.
            SelCheckBox(false);
            FinishTokenUpdate();
        }

        private void drawmode5_CheckedChanged(object sender, EventArgs e)
        {
            if (drawmode5.Checked)
                drawmode.Tag = 1;
            SelCheckBox(false);
            FinishTokenUpdate();
        }

        private void drawmode6_CheckedChanged(object sender, EventArgs e)
        {
            if (drawmode6.Checked)
                drawmode.Tag = 1;
            SelCheckBox(false);
            FinishTokenUpdate();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The toggled Checked raises drawmode1_CheckedChanged, which also selects the top row.
            drawmode1.Checked = !drawmode1.Checked;
            FinishTokenUpdate();
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            drawmode2.Checked = !drawmode2.Checked;
            FinishTokenUpdate();
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            drawmode3.Checked = !drawmode3.Checked;
            FinishTokenUpdate();
        }

        private void pictureBox4_Click(object sender, EventArgs e)
        {
            drawmode4.Checked = !drawmode4.Checked;
            FinishTokenUpdate();
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            drawmode5.Checked = !drawmode5.Checked;
            FinishTokenUpdate();
        }

        private void pictureBox6_Click(object sender, EventArgs e)
        {
            drawmode6.Checked = !drawmode6.Checked;
            FinishTokenUpdate();
        }

        /// <summary>
        /// mode true highlights the top row and greys the bottom one, false the reverse;
        /// InitTokenFromDialog reads the result back through drawmode1.ForeColor, so changing these
        /// colours changes DrawMode0.
        /// </summary>
        private void SelCheckBox(bool mode)
        {
            if (mode)
            {
                drawmode1.ForeColor = SystemColors.ControlText;
                drawmode2.ForeColor = SystemColors.ControlText;
                drawmode3.ForeColor = SystemColors.ControlText;
                drawmode4.ForeColor = SystemColors.InactiveCaption;
                drawmode5.ForeColor = SystemColors.InactiveCaption;
                drawmode6.ForeColor = SystemColors.InactiveCaption;
            }
            else
            {
                drawmode1.ForeColor = SystemColors.InactiveCaption;
                drawmode2.ForeColor = SystemColors.InactiveCaption;
                drawmode3.ForeColor = SystemColors.InactiveCaption;
                drawmode4.ForeColor = SystemColors.ControlText;
                drawmode5.ForeColor = SystemColors.ControlText;
                drawmode6.ForeColor = SystemColors.ControlText;
            }
        }

        private void cbEnd_CheckedChanged(object sender, EventArgs e)
        {
            FinishTokenUpdate();
        }

        private void cbSize_CheckedChanged(object sender, EventArgs e)
        {
            // Disables the vertical controls while linked, and UpdateSizes then makes the vertical
            // size jump to the horizontal one at once; unlinking leaves the vertical size where it
            // was.
            lbSizb.Enabled = !cbSize.Checked;
            SizeHexb.Enabled = !cbSize.Checked;
            SizbUpDown.Enabled = !cbSize.Checked;
            UpdateSizes();
        }
    }
}
