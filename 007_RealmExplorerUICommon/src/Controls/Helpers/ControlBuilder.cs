namespace RealmExplorer.UI.Common.Controls.Helpers
{
    using System;
    using System.Drawing;
    using VIBlend.WinForms.Controls;

    /// <summary>
    /// Holds one realm creation panel and one start wait panel at a time in static properties. Each
    /// Get...Panel call replaces the stored references, so the matching Destroy method only acts on
    /// the controls built by the latest call.
    /// </summary>
    public static class ControlBuilder
    {
        #region Realm Creation

        /// <summary>
        /// Gets or Sets the Main Panel for realm creation in <see cref="vPanel"/>.
        /// </summary>
        /// <returns>
        /// Gets or Sets the Main Panel for realm creation <see cref="vPanel"/> instance.
        /// </returns>
        public static vPanel VPanelRealmCreation { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VLabelRealmCreation"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VLabelRealmCreation"/> instance.
        /// </returns>
        public static vLabel VLabelRealmCreation { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VCircularProgressBarRealmCreation"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VCircularProgressBarRealmCreation"/> instance.
        /// </returns>
        public static vCircularProgressBar VCircularProgressBarRealmCreation { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VLabelRealmCreationPercent"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VLabelRealmCreationPercent"/> instance.
        /// </returns>
        public static vLabel VLabelRealmCreationPercent { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VLabelRealmCreationProgressBar"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VLabelRealmCreationProgressBar"/> instance.
        /// </returns>
        public static vProgressBar VLabelRealmCreationProgressBar { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VLabelRealmCompletionEstimate"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VLabelRealmCompletionEstimate"/> instance.
        /// </returns>
        public static vLabel VLabelRealmCompletionEstimate { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VLabelRealmCompletionEstimateText"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VLabelRealmCompletionEstimateText"/> instance.
        /// </returns>
        public static vLabel VLabelRealmCompletionEstimateText { get; set; }

        #endregion Reaml Creation

        /// <summary>
        /// Returns a Generic Valued ListItem for use in VIBlend vListBox and vComboBox objects. This list item is GOLD Bold 12pt Trebuchet MS
        /// </summary>
        /// <param name="text">
        /// The Text to Display
        /// </param>
        /// <param name="value">
        /// The Value
        /// </param>
        /// <returns>
        /// A Generic Valued ListItem <see cref="ListItem"/>
        /// </returns>
        public static ListItem GetGenericListItem(string text, object value, System.Drawing.StringAlignment alignment = StringAlignment.Near)
        {
            // Text stays gold in the normal, selected and highlighted states alike.
            ListItem listitem = new ListItem();
            listitem.Text = text;
            listitem.Value = value;
            listitem.Font = new Font("Trebuchet MS", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
            listitem.StringAlignment = alignment;

            listitem.TextColor = Color.Gold;
            listitem.SelectedTextColor = Color.Gold;
            listitem.HighlightTextColor = Color.Gold;
            // UseThemeTextColor is off so the colours set above are used instead of the theme's.
            listitem.UseThemeTextColor = false;

            return listitem;
        }

        /// <summary>
        /// Returns a Generic Valued ListItem for use in VIBlend vListBox and vComboBox objects. This list item is Black Bold 12pt Trebuchet MS
        /// </summary>
        /// <param name="text">
        /// The Text to Display
        /// </param>
        /// <param name="value">
        /// The Value
        /// </param>
        /// <returns>
        /// A Generic Valued ListItem <see cref="ListItem"/>
        /// </returns>
        public static ListItem GetGenericBlackListItem(string text, object value, System.Drawing.StringAlignment alignment = StringAlignment.Near)
        {
            ListItem listitem = new ListItem();
            listitem.Text = text;
            listitem.Value = value;

            // Black until selected or highlighted, then gold like the item from
            // GetGenericListItem.
            listitem.TextColor = Color.Black;
            listitem.SelectedTextColor = Color.Gold;
            listitem.HighlightTextColor = Color.Gold;

            listitem.Font = new Font("Trebuchet MS", 12, FontStyle.Bold, GraphicsUnit.Point, 0);
            listitem.StringAlignment = alignment;
            listitem.UseThemeTextColor = false;

            return listitem;
        }

        /// <summary>
        /// Destroys the Realm Creation Panel.
        /// </summary>
        public static void DestroyRealmCreationPanel()
        {
            // Precondition: GetRealmCreationPanel has run, otherwise VPanelRealmCreation is null
            // and this throws. The removals are grouped inside SuspendLayout so the panel does not
            // lay out after each one. ResumeLayout(false) then skips the pending layout pass.
            VPanelRealmCreation.SuspendLayout();
            VPanelRealmCreation.Content.Controls.Remove(VLabelRealmCreation);
            VPanelRealmCreation.Content.Controls.Remove(VLabelRealmCreationProgressBar);
            VPanelRealmCreation.Content.Controls.Remove(VLabelRealmCompletionEstimateText);
            VPanelRealmCreation.Content.Controls.Remove(VLabelRealmCompletionEstimate);
            VPanelRealmCreation.Content.Controls.Remove(VLabelRealmCreationPercent);
            VPanelRealmCreation.Content.Controls.Remove(VCircularProgressBarRealmCreation);
            VPanelRealmCreation.ResumeLayout(false);
            // Children are disposed only after they have left the panel's Controls collection.
            VCircularProgressBarRealmCreation.Dispose();
            VLabelRealmCreation.Dispose();
            VLabelRealmCompletionEstimateText.Dispose();
            VLabelRealmCompletionEstimate.Dispose();
            VLabelRealmCreationPercent.Dispose();
        }

        #region Realm Loading

        /// <summary>
        /// Gets or Sets the Main Panel for realm loading in <see cref="vPanel"/>.
        /// </summary>
        /// <returns>
        /// Gets or Sets the Main Panel for realm loading <see cref="vPanel"/> instance.
        /// </returns>
        public static vPanel VPanelRealmStart { get; set; }

        /// <summary>
        /// Gets or Sets the <see cref="VLabelRealmStart"/> instance.
        /// </summary>
        /// <returns>
        /// Gets or Sets the <see cref="VLabelRealmStart"/> instance.
        /// </returns>
        #pragma warning disable SA1300 // Element must begin with upper-case letter
        private static vLabel VLabelRealmStart { get; set; }
        #pragma warning restore SA1300 // Element must begin with upper-case letter

        /// <summary>
        /// Gets or Sets the Main Panel for realm loading in <see cref="vPanel"/>.
        /// </summary>
        /// <returns>
        /// Gets or Sets the Main Panel for realm loading <see cref="vPanel"/> instance.
        /// </returns>
        public static vPanel GetRealmStartWaitPanel()
        {
            // Same bounds as the creation panel, 400 x 260 at (320, 129), so either one fills the
            // same spot on the form.
            VPanelRealmStart = CreatevPanel(new Point(320, 129), new Size(400, 260));
            VPanelRealmStart.SuspendLayout();

            // With y 115 and height 20 the label sits near the vertical middle of the 260-high
            // panel: (260 - 20) / 2 = 120. x 15 plus width 370 leaves 15 on each side of 400.
            VLabelRealmStart = CreatevLabel(new Point(15, 115), new Size(370, 20));
            VLabelRealmStart.Text = "Please wait while your realm is started...";

            VPanelRealmStart.Content.Controls.Add(VLabelRealmStart);
            VPanelRealmStart.ResumeLayout(false);
            return VPanelRealmStart;
        }

        public static vPanel GetEditorStartWaitPanel()
        {
            // Stores into the same VPanelRealmStart as GetRealmStartWaitPanel, so only one of the
            // two wait panels can be tracked and destroyed at a time.
            VPanelRealmStart = CreatevPanel(new Point(320, 129), new Size(400, 260));
            VPanelRealmStart.SuspendLayout();

            VLabelRealmStart = CreatevLabel(new Point(15, 115), new Size(370, 20));
            VLabelRealmStart.Text = "Please wait...";

            VPanelRealmStart.Content.Controls.Add(VLabelRealmStart);
            VPanelRealmStart.ResumeLayout(false);
            return VPanelRealmStart;
        }

        /// <summary>
        /// Destroys the Realm Start Wait Panel.
        /// </summary>
        public static void DestroyRealmStartWaitPanel()
        {
            // Must follow GetRealmStartWaitPanel or GetEditorStartWaitPanel, and acts on whichever
            // of them built the panel last.
            VPanelRealmStart.SuspendLayout();
            VPanelRealmStart.Content.Controls.Remove(VLabelRealmStart);
            VPanelRealmStart.ResumeLayout(false);
            VPanelRealmStart.Dispose();
        }

        #endregion Realm Loading

        public static vPanel GetRealmCreationPanel()
        {
            // Layout inside 400 x 260, from top to bottom: title at y 5, circular bar from y 40 to
            // 140, bar from y 150 to 180, percent from y 185 to 205, estimate row from y 220 to
            // 240.
            VPanelRealmCreation = CreatevPanel(new Point(320, 129), new Size(400, 260));
            VPanelRealmCreation.SuspendLayout();

            VLabelRealmCreation = CreatevLabel(new Point(15, 5), new Size(370, 20));
            // Circular bar x = (400 - 100) / 2 = 150, which centres it horizontally.
            VCircularProgressBarRealmCreation = CreatevCircularProgressBar(new Point(150, 40), new Size(100, 100));
            VLabelRealmCreationPercent = CreatevLabel(new Point(15, 185), new Size(370, 20));
            VLabelRealmCompletionEstimateText = CreatevLabel(new Point(15, 220), new Size(285, 20));
            // The estimate value sits at the right end: 295 + 100 = 395, inside the 400 width.
            VLabelRealmCompletionEstimate = CreatevLabel(new Point(295, 220), new Size(100, 20));
            VLabelRealmCreationProgressBar = CreatevProgressBar(new Point(15, 150), new Size(370, 30));

            VLabelRealmCreation.Text = "Please wait while your realm is generated...";
            VLabelRealmCreationPercent.Text = "0.0%";
            VLabelRealmCompletionEstimateText.Text = "Estimated time until completion: ";
            VLabelRealmCompletionEstimate.Text = "0:0:0";

            VPanelRealmCreation.Content.Controls.Add(VLabelRealmCreation);
            VPanelRealmCreation.Content.Controls.Add(VLabelRealmCreationProgressBar);
            VPanelRealmCreation.Content.Controls.Add(VLabelRealmCompletionEstimateText);
            VPanelRealmCreation.Content.Controls.Add(VLabelRealmCompletionEstimate);
            VPanelRealmCreation.Content.Controls.Add(VLabelRealmCreationPercent);
            VPanelRealmCreation.Content.Controls.Add(VCircularProgressBarRealmCreation);
            VPanelRealmCreation.ResumeLayout(false);
            return VPanelRealmCreation;
        }

        /// <summary>
        /// Creates a Circular Progress Bar Widget
        /// </summary>
        /// <param name="location">
        /// The <see cref="Point"/> Location for the Object
        /// </param>
        /// <param name="size">
        /// The <see cref="Size"/> Size for the Widget
        /// </param>
        /// <returns>
        /// A new <see cref="vCircularProgressBar"/> Widget with the specified location and size
        /// </returns>
        public static vCircularProgressBar CreatevCircularProgressBar(Point location, Size size)
        {
            vCircularProgressBar _vCircularProgressBar = new vCircularProgressBar();
            _vCircularProgressBar.AllowAnimations = true;
            _vCircularProgressBar.BackColor = Color.Transparent;
            _vCircularProgressBar.IndicatorsCount = 8;
            _vCircularProgressBar.Location = location;
            // The range runs from 0 to 100, so Value reads directly as a percentage.
            _vCircularProgressBar.Maximum = 100;
            _vCircularProgressBar.Minimum = 0;
            _vCircularProgressBar.Size = size;
            _vCircularProgressBar.TabIndex = 0;
            _vCircularProgressBar.UseThemeBackground = false;
            _vCircularProgressBar.Value = 0;
            _vCircularProgressBar.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            return _vCircularProgressBar;
        }

        /// <summary>
        /// Creats a Horizontal Progress Bar Widget.
        /// </summary>
        /// <param name="location">
        /// The <see cref="Point"/> Location for the Widget
        /// </param>
        /// <param name="size">
        /// The <see cref="Size"/> Size for the Widget
        /// </param>
        /// <returns>
        /// A new instance of <see cref="vProgressBar"/>.
        /// </returns>
        public static vProgressBar CreatevProgressBar(Point location, Size size)
        {
            vProgressBar _vProgressBar = new vProgressBar();
            _vProgressBar.BackColor = Color.Transparent;
            _vProgressBar.Location = location;
            // Every bar built here gets this same Name, so a lookup by name cannot tell two of
            // them apart.
            _vProgressBar.Name = "vProgressBarRealmGeneration";
            _vProgressBar.RoundedCornersMask = ((byte)(15));
            _vProgressBar.Size = size;
            _vProgressBar.TabIndex = 0;
            _vProgressBar.Text = "vProgressBar1";
            _vProgressBar.Value = 0;
            _vProgressBar.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;
            return _vProgressBar;
        }

        /// <summary>
        /// Creates a new vLabel object with the Trebuchet MS 12 Regular Light White font and specifed location and size
        /// </summary>
        /// <param name="location">
        /// The <see cref="Point"/> Location for the Label
        /// </param>
        /// <param name="size">
        /// The <see cref="Size"/> Size for the Label
        /// </param>
        /// <returns>
        /// A new <see cref="vLabel"/> object with specified aesthetic design
        /// </returns>
        public static vLabel CreatevLabel(Point location, Size size)
        {
            vLabel _vLabel = new vLabel();
            _vLabel.BackColor = Color.Transparent;
            _vLabel.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            // Long text is not shortened with an ellipsis, and Multiline lets it span lines.
            _vLabel.Ellipsis = false;
            _vLabel.Font = new Font("Trebuchet MS", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            _vLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            _vLabel.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            _vLabel.Location = location;
            _vLabel.Multiline = true;
            _vLabel.Size = size;
            _vLabel.TabIndex = 1;
            _vLabel.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // A single '&' in Text becomes an access-key marker instead of a visible character.
            // Write "&&" to show one.
            _vLabel.UseMnemonics = true;
            _vLabel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;

            return _vLabel;
        }

        /// <summary>
        /// Creates a Panel for use in the form layout
        /// </summary>
        /// <param name="location">
        /// The <see cref="Point"/> Location of the Panel
        /// </param>
        /// <param name="size">
        /// The <see cref="Size"/> Size of the Panel
        /// </param>
        /// <returns>
        /// A new <see cref="vPanel"/> object of the specified aesthetic design.
        /// </returns>
        public static vPanel CreatevPanel(Point location, Size size)
        {
            vPanel _vPanel = new VIBlend.WinForms.Controls.vPanel();
            _vPanel.AllowAnimations = true;
            _vPanel.BorderRadius = 0;
            _vPanel.CustomScrollersIntersectionColor = System.Drawing.Color.Empty;
            _vPanel.Location = location;
            _vPanel.Opacity = 1F;
            _vPanel.PanelBorderColor = System.Drawing.Color.Transparent;
            _vPanel.Size = size;
            _vPanel.TabIndex = 0;
            _vPanel.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.DEVCOLLECTION;

            // Content takes the panel's size, and AutoScroll shows scrollbars if a child reaches
            // past it.
            _vPanel.Content.AutoScroll = true;
            // This is the same grey (98, 98, 98) as the InputForm background.
            _vPanel.Content.BackColor = Color.FromArgb(98, 98, 98);
            _vPanel.Content.Location = location;
            _vPanel.Content.Size = size;
            _vPanel.Content.TabIndex = 3;
            return _vPanel;
        }
    }
}
