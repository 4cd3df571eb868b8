/*
 * Builds a RibbonForm window holding one tab control with six pages. Five pages each show a label
 * and a list box; four also have a create button, and the first adds a name filter box. The sixth
 * page is empty. The constructor runs InitializeComponent, and Dispose releases the components
 * container.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VIBlend.Utilities;
using VIBlend.WinForms.Controls;

namespace RealmExplorer.Server.Configuration.UI.Forms
{
    /// <summary>
    /// A scrapywrap for components currently being worked on
    /// </summary>
    public class ScrapForm : RibbonForm
    {
        public ScrapForm()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(Boolean disposing)
        {
            // The container is released only when disposing is true, and base.Dispose runs in both
            // cases.
            if (disposing
                && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended until the end so property changes don't trigger relayouts. Each
        /// SetChildIndex call moves its control to position 0, so the base form's window buttons
        /// end up in front of the tab control.
        /// </summary>
        private void InitializeComponent()
        {
            this.vTabControl1 = new VIBlend.WinForms.Controls.vTabControl();
            this.vTabPage1 = new VIBlend.WinForms.Controls.vTabPage();
            this.vTabPage2 = new VIBlend.WinForms.Controls.vTabPage();
            this.vTabPage3 = new VIBlend.WinForms.Controls.vTabPage();
            this.vTabPage4 = new VIBlend.WinForms.Controls.vTabPage();
            this.vTabPage5 = new VIBlend.WinForms.Controls.vTabPage();
            this.vTabPage6 = new VIBlend.WinForms.Controls.vTabPage();
            this.vTextBoxItemNameFilter = new VIBlend.WinForms.Controls.vTextBox();
            this.vLabel49 = new VIBlend.WinForms.Controls.vLabel();
            this.vButtonItemsCreateNew = new VIBlend.WinForms.Controls.vButton();
            this.vLabel24 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxItemDefinitions = new VIBlend.WinForms.Controls.vListBox();
            this.vLabel25 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxCharacterDefinitions = new VIBlend.WinForms.Controls.vListBox();
            this.vButtonSkillsCreateNew = new VIBlend.WinForms.Controls.vButton();
            this.vLabel43 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxSkillDefinitions = new VIBlend.WinForms.Controls.vListBox();
            this.vButtonCreateNewStat = new VIBlend.WinForms.Controls.vButton();
            this.vLabel44 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxStatDefinitions = new VIBlend.WinForms.Controls.vListBox();
            this.vButtonCreateBiome = new VIBlend.WinForms.Controls.vButton();
            this.vLabel50 = new VIBlend.WinForms.Controls.vLabel();
            this.vListBoxBiomes = new VIBlend.WinForms.Controls.vListBox();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.vTabPage4.SuspendLayout();
            this.vTabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTabControl1
            // 
            this.vTabControl1.AllowAnimations = true;
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Controls.Add(this.vTabPage3);
            this.vTabControl1.Controls.Add(this.vTabPage4);
            this.vTabControl1.Controls.Add(this.vTabPage5);
            this.vTabControl1.Controls.Add(this.vTabPage6);
            this.vTabControl1.Location = new System.Drawing.Point(10, 32);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            this.vTabControl1.Size = new System.Drawing.Size(762, 556);
            this.vTabControl1.TabAlignment = VIBlend.WinForms.Controls.vTabPageAlignment.Top;
            this.vTabControl1.TabIndex = 4;
            this.vTabControl1.TabPages.Add(this.vTabPage1);
            this.vTabControl1.TabPages.Add(this.vTabPage2);
            this.vTabControl1.TabPages.Add(this.vTabPage3);
            this.vTabControl1.TabPages.Add(this.vTabPage4);
            this.vTabControl1.TabPages.Add(this.vTabPage5);
            this.vTabControl1.TabPages.Add(this.vTabPage6);
            this.vTabControl1.TabsAreaBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(242)))), ((int)(((byte)(191)))));
            this.vTabControl1.TabsShape = VIBlend.WinForms.Controls.TabsShape.ExtraWide;
            this.vTabControl1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vTextBoxItemNameFilter);
            this.vTabPage1.Controls.Add(this.vLabel49);
            this.vTabPage1.Controls.Add(this.vButtonItemsCreateNew);
            this.vTabPage1.Controls.Add(this.vLabel24);
            this.vTabPage1.Controls.Add(this.vListBoxItemDefinitions);
            this.vTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPage1.Location = new System.Drawing.Point(0, 45);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPage1.Size = new System.Drawing.Size(762, 511);
            this.vTabPage1.TabIndex = 3;
            this.vTabPage1.Text = "TabPage";
            this.vTabPage1.TooltipText = "TabPage";
            this.vTabPage1.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            this.vTabPage1.Visible = false;
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.vLabel25);
            this.vTabPage2.Controls.Add(this.vListBoxCharacterDefinitions);
            this.vTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPage2.Location = new System.Drawing.Point(0, 45);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPage2.Size = new System.Drawing.Size(762, 511);
            this.vTabPage2.TabIndex = 4;
            this.vTabPage2.Text = "TabPage";
            this.vTabPage2.TooltipText = "TabPage";
            this.vTabPage2.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            this.vTabPage2.Visible = false;
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.vButtonSkillsCreateNew);
            this.vTabPage3.Controls.Add(this.vLabel43);
            this.vTabPage3.Controls.Add(this.vListBoxSkillDefinitions);
            this.vTabPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPage3.Location = new System.Drawing.Point(0, 45);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPage3.Size = new System.Drawing.Size(762, 511);
            this.vTabPage3.TabIndex = 5;
            this.vTabPage3.Text = "TabPage";
            this.vTabPage3.TooltipText = "TabPage";
            this.vTabPage3.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            this.vTabPage3.Visible = false;
            // 
            // vTabPage4
            // 
            this.vTabPage4.Controls.Add(this.vButtonCreateNewStat);
            this.vTabPage4.Controls.Add(this.vLabel44);
            this.vTabPage4.Controls.Add(this.vListBoxStatDefinitions);
            this.vTabPage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPage4.Location = new System.Drawing.Point(0, 45);
            this.vTabPage4.Name = "vTabPage4";
            this.vTabPage4.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPage4.Size = new System.Drawing.Size(762, 511);
            this.vTabPage4.TabIndex = 6;
            this.vTabPage4.Text = "TabPage";
            this.vTabPage4.TooltipText = "TabPage";
            this.vTabPage4.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            this.vTabPage4.Visible = false;
            // 
            // vTabPage5
            // 
            this.vTabPage5.Controls.Add(this.vButtonCreateBiome);
            this.vTabPage5.Controls.Add(this.vLabel50);
            this.vTabPage5.Controls.Add(this.vListBoxBiomes);
            this.vTabPage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPage5.Location = new System.Drawing.Point(0, 45);
            this.vTabPage5.Name = "vTabPage5";
            this.vTabPage5.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPage5.Size = new System.Drawing.Size(762, 511);
            this.vTabPage5.TabIndex = 7;
            this.vTabPage5.Text = "TabPage";
            this.vTabPage5.TooltipText = "TabPage";
            this.vTabPage5.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            this.vTabPage5.Visible = false;
            // 
            // vTabPage6
            // 
            this.vTabPage6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabPage6.Location = new System.Drawing.Point(0, 45);
            this.vTabPage6.Name = "vTabPage6";
            this.vTabPage6.Padding = new System.Windows.Forms.Padding(0);
            this.vTabPage6.Size = new System.Drawing.Size(762, 511);
            this.vTabPage6.TabIndex = 8;
            this.vTabPage6.Text = "TabPage";
            this.vTabPage6.TooltipText = "TabPage";
            this.vTabPage6.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.ORANGE;
            this.vTabPage6.Visible = false;
            // 
            // vTextBoxItemNameFilter
            // 
            this.vTextBoxItemNameFilter.BackColor = System.Drawing.Color.White;
            this.vTextBoxItemNameFilter.BoundsOffset = new System.Drawing.Size(1, 1);
            this.vTextBoxItemNameFilter.ControlBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.vTextBoxItemNameFilter.DefaultText = "Enter Text Contained in Item Name...";
            this.vTextBoxItemNameFilter.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vTextBoxItemNameFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.vTextBoxItemNameFilter.Location = new System.Drawing.Point(111, 52);
            this.vTextBoxItemNameFilter.Margin = new System.Windows.Forms.Padding(5);
            this.vTextBoxItemNameFilter.MaxLength = 32767;
            this.vTextBoxItemNameFilter.Name = "vTextBoxItemNameFilter";
            this.vTextBoxItemNameFilter.PasswordChar = '\0';
            this.vTextBoxItemNameFilter.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.vTextBoxItemNameFilter.SelectionLength = 0;
            this.vTextBoxItemNameFilter.SelectionStart = 0;
            this.vTextBoxItemNameFilter.Size = new System.Drawing.Size(305, 21);
            this.vTextBoxItemNameFilter.TabIndex = 128;
            this.vTextBoxItemNameFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.vTextBoxItemNameFilter.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vLabel49
            // 
            this.vLabel49.BackColor = System.Drawing.Color.Transparent;
            this.vLabel49.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel49.Ellipsis = false;
            this.vLabel49.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel49.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel49.Location = new System.Drawing.Point(43, 52);
            this.vLabel49.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel49.Multiline = true;
            this.vLabel49.Name = "vLabel49";
            this.vLabel49.Size = new System.Drawing.Size(58, 25);
            this.vLabel49.TabIndex = 129;
            this.vLabel49.Text = "Filter:";
            this.vLabel49.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel49.UseMnemonics = true;
            this.vLabel49.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vButtonItemsCreateNew
            // 
            this.vButtonItemsCreateNew.AllowAnimations = true;
            this.vButtonItemsCreateNew.BackColor = System.Drawing.Color.Transparent;
            this.vButtonItemsCreateNew.Location = new System.Drawing.Point(495, 31);
            this.vButtonItemsCreateNew.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonItemsCreateNew.Name = "vButtonItemsCreateNew";
            this.vButtonItemsCreateNew.RoundedCornersMask = ((byte)(15));
            this.vButtonItemsCreateNew.Size = new System.Drawing.Size(127, 37);
            this.vButtonItemsCreateNew.TabIndex = 127;
            this.vButtonItemsCreateNew.Text = "Create New Item";
            this.vButtonItemsCreateNew.UseVisualStyleBackColor = false;
            this.vButtonItemsCreateNew.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vLabel24
            // 
            this.vLabel24.BackColor = System.Drawing.Color.Transparent;
            this.vLabel24.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel24.Ellipsis = false;
            this.vLabel24.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel24.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel24.Location = new System.Drawing.Point(43, 21);
            this.vLabel24.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel24.Multiline = true;
            this.vLabel24.Name = "vLabel24";
            this.vLabel24.Size = new System.Drawing.Size(278, 25);
            this.vLabel24.TabIndex = 126;
            this.vLabel24.Text = "Select an Item Definition to edit it";
            this.vLabel24.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel24.UseMnemonics = true;
            this.vLabel24.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vListBoxItemDefinitions
            // 
            this.vListBoxItemDefinitions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxItemDefinitions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxItemDefinitions.ItemHeight = 32;
            this.vListBoxItemDefinitions.Location = new System.Drawing.Point(41, 85);
            this.vListBoxItemDefinitions.Name = "vListBoxItemDefinitions";
            this.vListBoxItemDefinitions.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxItemDefinitions.Size = new System.Drawing.Size(584, 328);
            this.vListBoxItemDefinitions.TabIndex = 125;
            this.vListBoxItemDefinitions.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            this.vListBoxItemDefinitions.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vLabel25
            // 
            this.vLabel25.BackColor = System.Drawing.Color.Transparent;
            this.vLabel25.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel25.Ellipsis = false;
            this.vLabel25.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel25.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel25.Location = new System.Drawing.Point(91, 59);
            this.vLabel25.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel25.Multiline = true;
            this.vLabel25.Name = "vLabel25";
            this.vLabel25.Size = new System.Drawing.Size(320, 25);
            this.vLabel25.TabIndex = 57;
            this.vLabel25.Text = "Select an Character Definition to edit it";
            this.vLabel25.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel25.UseMnemonics = true;
            this.vLabel25.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vListBoxCharacterDefinitions
            // 
            this.vListBoxCharacterDefinitions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxCharacterDefinitions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxCharacterDefinitions.ItemHeight = 32;
            this.vListBoxCharacterDefinitions.Location = new System.Drawing.Point(89, 92);
            this.vListBoxCharacterDefinitions.Name = "vListBoxCharacterDefinitions";
            this.vListBoxCharacterDefinitions.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxCharacterDefinitions.Size = new System.Drawing.Size(584, 359);
            this.vListBoxCharacterDefinitions.TabIndex = 56;
            this.vListBoxCharacterDefinitions.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            this.vListBoxCharacterDefinitions.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vButtonSkillsCreateNew
            // 
            this.vButtonSkillsCreateNew.AllowAnimations = true;
            this.vButtonSkillsCreateNew.BackColor = System.Drawing.Color.Transparent;
            this.vButtonSkillsCreateNew.Location = new System.Drawing.Point(496, 18);
            this.vButtonSkillsCreateNew.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonSkillsCreateNew.Name = "vButtonSkillsCreateNew";
            this.vButtonSkillsCreateNew.RoundedCornersMask = ((byte)(15));
            this.vButtonSkillsCreateNew.Size = new System.Drawing.Size(115, 28);
            this.vButtonSkillsCreateNew.TabIndex = 61;
            this.vButtonSkillsCreateNew.Text = "Create New Skill";
            this.vButtonSkillsCreateNew.UseVisualStyleBackColor = false;
            this.vButtonSkillsCreateNew.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vLabel43
            // 
            this.vLabel43.BackColor = System.Drawing.Color.Transparent;
            this.vLabel43.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel43.Ellipsis = false;
            this.vLabel43.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel43.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel43.Location = new System.Drawing.Point(29, 18);
            this.vLabel43.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel43.Multiline = true;
            this.vLabel43.Name = "vLabel43";
            this.vLabel43.Size = new System.Drawing.Size(320, 25);
            this.vLabel43.TabIndex = 60;
            this.vLabel43.Text = "Select a Skill Definition to edit it";
            this.vLabel43.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel43.UseMnemonics = true;
            this.vLabel43.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vListBoxSkillDefinitions
            // 
            this.vListBoxSkillDefinitions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxSkillDefinitions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxSkillDefinitions.ItemHeight = 32;
            this.vListBoxSkillDefinitions.Location = new System.Drawing.Point(27, 51);
            this.vListBoxSkillDefinitions.Name = "vListBoxSkillDefinitions";
            this.vListBoxSkillDefinitions.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxSkillDefinitions.Size = new System.Drawing.Size(584, 367);
            this.vListBoxSkillDefinitions.TabIndex = 59;
            this.vListBoxSkillDefinitions.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            this.vListBoxSkillDefinitions.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vButtonCreateNewStat
            // 
            this.vButtonCreateNewStat.AllowAnimations = true;
            this.vButtonCreateNewStat.BackColor = System.Drawing.Color.Transparent;
            this.vButtonCreateNewStat.Location = new System.Drawing.Point(497, 20);
            this.vButtonCreateNewStat.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonCreateNewStat.Name = "vButtonCreateNewStat";
            this.vButtonCreateNewStat.RoundedCornersMask = ((byte)(15));
            this.vButtonCreateNewStat.Size = new System.Drawing.Size(115, 28);
            this.vButtonCreateNewStat.TabIndex = 64;
            this.vButtonCreateNewStat.Text = "Create New Stat";
            this.vButtonCreateNewStat.UseVisualStyleBackColor = false;
            this.vButtonCreateNewStat.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vLabel44
            // 
            this.vLabel44.BackColor = System.Drawing.Color.Transparent;
            this.vLabel44.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel44.Ellipsis = false;
            this.vLabel44.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel44.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel44.Location = new System.Drawing.Point(30, 20);
            this.vLabel44.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel44.Multiline = true;
            this.vLabel44.Name = "vLabel44";
            this.vLabel44.Size = new System.Drawing.Size(320, 25);
            this.vLabel44.TabIndex = 63;
            this.vLabel44.Text = "Select a Stat Definition to edit it";
            this.vLabel44.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel44.UseMnemonics = true;
            this.vLabel44.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vListBoxStatDefinitions
            // 
            this.vListBoxStatDefinitions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxStatDefinitions.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxStatDefinitions.ItemHeight = 32;
            this.vListBoxStatDefinitions.Location = new System.Drawing.Point(28, 53);
            this.vListBoxStatDefinitions.Name = "vListBoxStatDefinitions";
            this.vListBoxStatDefinitions.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxStatDefinitions.Size = new System.Drawing.Size(584, 367);
            this.vListBoxStatDefinitions.TabIndex = 62;
            this.vListBoxStatDefinitions.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            this.vListBoxStatDefinitions.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vButtonCreateBiome
            // 
            this.vButtonCreateBiome.AllowAnimations = true;
            this.vButtonCreateBiome.BackColor = System.Drawing.Color.Transparent;
            this.vButtonCreateBiome.Location = new System.Drawing.Point(558, 55);
            this.vButtonCreateBiome.Margin = new System.Windows.Forms.Padding(10);
            this.vButtonCreateBiome.Name = "vButtonCreateBiome";
            this.vButtonCreateBiome.RoundedCornersMask = ((byte)(15));
            this.vButtonCreateBiome.Size = new System.Drawing.Size(115, 28);
            this.vButtonCreateBiome.TabIndex = 67;
            this.vButtonCreateBiome.Text = "Create New Biome";
            this.vButtonCreateBiome.UseVisualStyleBackColor = false;
            this.vButtonCreateBiome.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vLabel50
            // 
            this.vLabel50.BackColor = System.Drawing.Color.Transparent;
            this.vLabel50.DisplayStyle = VIBlend.WinForms.Controls.LabelItemStyle.Text;
            this.vLabel50.Ellipsis = false;
            this.vLabel50.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel50.ImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel50.Location = new System.Drawing.Point(91, 55);
            this.vLabel50.Margin = new System.Windows.Forms.Padding(5);
            this.vLabel50.Multiline = true;
            this.vLabel50.Name = "vLabel50";
            this.vLabel50.Size = new System.Drawing.Size(320, 25);
            this.vLabel50.TabIndex = 66;
            this.vLabel50.Text = "Select a Biome Definition to edit it";
            this.vLabel50.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.vLabel50.UseMnemonics = true;
            this.vLabel50.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // vListBoxBiomes
            // 
            this.vListBoxBiomes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(89)))), ((int)(((byte)(89)))));
            this.vListBoxBiomes.Font = new System.Drawing.Font("Trebuchet MS", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vListBoxBiomes.ItemHeight = 32;
            this.vListBoxBiomes.Location = new System.Drawing.Point(89, 88);
            this.vListBoxBiomes.Name = "vListBoxBiomes";
            this.vListBoxBiomes.RoundedCornersMaskListItem = ((byte)(15));
            this.vListBoxBiomes.Size = new System.Drawing.Size(584, 367);
            this.vListBoxBiomes.TabIndex = 65;
            this.vListBoxBiomes.VIBlendScrollBarsTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            this.vListBoxBiomes.VIBlendTheme = VIBlend.Utilities.VIBLEND_THEME.LAVENDER;
            // 
            // ScrapForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 800);
            this.Controls.Add(this.vTabControl1);
            this.Name = "ScrapForm";
            this.Text = "ScrapForm";
            this.Controls.SetChildIndex(this.vTabControl1, 0);
            this.Controls.SetChildIndex(this.maximizeButton, 0);
            this.Controls.SetChildIndex(this.closeButton, 0);
            this.Controls.SetChildIndex(this.minimizeButton, 0);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.vTabPage4.ResumeLayout(false);
            this.vTabPage5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;
        private vTabControl vTabControl1;
        private vTabPage vTabPage1;
        private vTextBox vTextBoxItemNameFilter;
        private vLabel vLabel49;
        private vButton vButtonItemsCreateNew;
        private vLabel vLabel24;
        private vListBox vListBoxItemDefinitions;
        private vTabPage vTabPage2;
        private vTabPage vTabPage3;
        private vTabPage vTabPage4;
        private vTabPage vTabPage5;
        private vTabPage vTabPage6;
        private vLabel vLabel25;
        private vListBox vListBoxCharacterDefinitions;
        private vButton vButtonSkillsCreateNew;
        private vLabel vLabel43;
        private vListBox vListBoxSkillDefinitions;
        private vButton vButtonCreateNewStat;
        private vLabel vLabel44;
        private vListBox vListBoxStatDefinitions;
        private vButton vButtonCreateBiome;
        private vLabel vLabel50;
        private vListBox vListBoxBiomes;
    }
}
