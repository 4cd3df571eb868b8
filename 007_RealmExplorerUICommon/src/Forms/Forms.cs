/*
 * Static helpers that open a question or error dialog modally, centred on the owner. The question
 * helper returns the user's DialogResult so the caller can branch on it; the error helper discards
 * it.
 */
using VIBlend.WinForms.Controls;

namespace RealmExplorer.UI.Common.Forms
{
    using System.Windows.Forms;
    using Dialogs;

    public static class Forms
    {
        /// <summary>
        /// The button captions default to Yes and No.
        /// </summary>
        public static DialogResult ShowQuestionForm(RibbonForm owner, string title, string message, string yesbuttontext = "Yes", string nobuttontext = "No")
        {
            QuestionForm form = new QuestionForm(title, message, yesbuttontext, nobuttontext) { StartPosition = FormStartPosition.CenterParent };
            return form.ShowDialog(owner);
        }


        public static void ShowErrorForm(RibbonForm owner, string error, string buttonText = "OK", string title = "Error")
        {
            ErrorForm form = new ErrorForm(title, error, buttonText) { StartPosition = FormStartPosition.CenterParent };
            form.ShowDialog(owner);
        }
    }
}
