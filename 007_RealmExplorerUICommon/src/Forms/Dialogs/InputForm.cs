namespace RealmExplorer.UI.Common.Forms.Dialogs
{
    using System;
    using System.Windows.Forms;
    using VIBlend.WinForms.Controls;

    public partial class InputForm : RibbonForm
    {
        /// <summary>
        /// The question becomes the label text and the title becomes the window caption, both
        /// applied on Load.
        /// </summary>
        public InputForm(string input, string title)
        {
            InitializeComponent();
            // Starts as No. Only an OK click with non-empty text sets Yes, and UserInput is only
            // assigned then, so callers should read it only on Yes.
            this.DialogResult = DialogResult.No;
            this.Question = input;
            this.Title = title;
        }

        /// <summary>
        /// Gets or Sets the Question for the User
        /// </summary>
        private string Question { get; set; }

        /// <summary>
        /// Gets or Sets the Form Title
        /// </summary>
        private string Title { get; set; }

        #region Passthrough

        #region INTPtr Methods and Constants

        /// <summary>
        /// Implements the Weirdly Simple Passthrough Window, Making the Caption Bar Clickable even though the drawing is done elsewhere
        /// </summary>
        /// <param name="m">The Windows Method Handle to Examine</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_NCHITTEST:
                    // Base runs first to get the normal hit-test result. A hit on the bare client
                    // area is then reported as the caption, so the window can be dragged from
                    // anywhere on its surface. Child controls get their own hit tests and stay
                    // clickable.
                    base.WndProc(ref m);
                    if ((int)m.Result == HTCLIENT)
                    {
                        m.Result = (IntPtr)HTCAPTION;
                    }

                    break;

                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// The int See HTCLIENT
        /// </summary>
        private const int
            HTCLIENT = 1;

        /// <summary>
        /// The int See WM_NCHITTEST
        /// </summary>
        private const int
            WM_NCHITTEST = 0x0084;

        /// <summary>
        /// The int See HTCAPTION
        /// </summary>
        private const int
            HTCAPTION = 2;

        #endregion INTPtr Methods and Constants

        #endregion Passthrough

        /// <summary>
        /// Handles the Load Event for the Form
        /// </summary>
        /// <param name="sender">The Object Sending the Event</param>
        /// <param name="e">The Associated <see cref="EventArgs"/> For the Event.</param>
        private void RemoveForm_Load(object sender, EventArgs e)
        {
            // Replaces the designer's caption text "{0} Player - {1}".
            this.Text = this.Title;

            // Place Question before return
            this.vLabelQuestion.Text = this.Question;
        }

        /// <summary>
        /// Gets the resultant user input from the Operation
        /// </summary>
        public string UserInput { get; set; }

        /// <summary>
        /// Event Handler for Remove Click
        /// </summary>
        /// <param name="sender">The Sender of the Event</param>
        /// <param name="e">The Associated Event Args</param>
        private void vButtonRemove_Click(object sender, EventArgs e)
        {
            // Reject an Empty String
            if (string.IsNullOrEmpty(this.vTextBoxReason.Text))
            {
                // Whitespace-only text is not empty here, so it counts as an answer.
                this.DialogResult = DialogResult.No;
            }
            else
            {
                // Else Provide User Input, If valid
                this.UserInput = this.vTextBoxReason.Text;
                this.DialogResult = DialogResult.Yes;
            }

            // Close the Form
            this.Close();
        }

        /// <summary>
        /// Event Handler for Cancel Click
        /// </summary>
        /// <param name="sender">The Sender of the Event</param>
        /// <param name="e">The Associated Event Args</param>
        private void vButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event Handler for Closing the form
        /// </summary>
        /// <param name="sender">The Form Sending the Event</param>
        /// <param name="e">The Associated EventArgs for the Event.</param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Shown Method for the Form
        /// </summary>
        /// <param name="sender">The Form Sending the Request</param>
        /// <param name="e">The Associated EventArgs.</param>
        private void RemoveForm_Shown(object sender, EventArgs e)
        {
            // Focus is set on Shown, not Load, because a control cannot take focus before the form
            // is visible.
            this.vTextBoxReason.Focus();
        }
    }
}
