/*
 * Drives the shared modal dialogs through DialogScript. Each test registers conditions, each
 * paired with an action, then opens the form modally on the test thread; the actions read labels,
 * type text and click buttons to close it. Every test asserts that the script did not time out.
 * The collection keeps these WinForms tests from running in parallel with each other.
 */
using System.Linq;
using System.Windows.Forms;
using RealmExplorer.UI.Common.Forms.Dialogs;
using Xunit;
using static RealmExplorer.Tests.UICommon.DialogScript;
using CommonForms = RealmExplorer.UI.Common.Forms.Forms;

namespace RealmExplorer.Tests.UICommon
{
  [Collection(WinFormsCollection.Name)]
  public class DialogTests
  {
    [Theory]
    [InlineData("Update", DialogResult.Yes)]
    [InlineData("Cancel", DialogResult.No)]
    public void ShowQuestionFormGivesYesOnlyForTheYesButton(string answer, DialogResult expected)
    {
      string shownMessage = null;
      using (var script = new DialogScript().When(() => Find<QuestionForm>() != null, () =>
             {
               var form = Find<QuestionForm>();
               // The single Label holds the message that was passed in.
               shownMessage = form.Controls.OfType<Label>().Single().Text;
               ButtonOf(form, answer).PerformClick();
             }))
      {
        // Returns only after the scripted click has closed the form.
        var result = CommonForms.ShowQuestionForm(null, "Update Available!", "Update now?", "Update", "Cancel");

        Assert.False(script.TimedOut);
        Assert.Equal(expected, result);
        Assert.Equal("Update now?", shownMessage);
      }
    }

    [Fact]
    public void ShowErrorFormShowsTheErrorUntilItsButtonIsClicked()
    {
      string shownError = null;
      using (var script = new DialogScript().When(() => Find<ErrorForm>() != null, () =>
             {
               var form = Find<ErrorForm>();
               shownError = form.Controls.OfType<Label>().Single().Text;
               ButtonOf(form, "Close").PerformClick();
             }))
      {
        CommonForms.ShowErrorForm(null, "Scripts folder does not exist!", "Close");

        Assert.False(script.TimedOut);
        Assert.Equal("Scripts folder does not exist!", shownError);
      }
    }

    [Fact]
    public void RemoveFormRefusesAnEmptyReasonAndGivesTheReasonBack()
    {
      var form = new RemoveForm("griefer", "Ban");
      string warning = null;
      bool openAfterWarning = false;
      // Three steps in order: Ban player with an empty reason, then close the message box that
      // appears, then type a reason and click again.
      using (var script = new DialogScript()
             .When(() => Find<RemoveForm>() != null, () => ButtonOf(form, "Ban player").PerformClick())
             .When(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f != form), () =>
             {
               // Last picks the most recently opened visible form other than the RemoveForm, which
               // is the message box.
               var box = Application.OpenForms.Cast<Form>().Last(f => f.Visible && f != form);
               warning = box.Text;
               box.Close();
             })
             .When(() => warning != null, () =>
             {
               // Still visible means the refusal did not close the RemoveForm.
               openAfterWarning = form.Visible;
               form.Controls.OfType<TextBox>().Single().Text = "griefing";
               ButtonOf(form, "Ban player").PerformClick();
             }))
      {
        var result = form.ShowDialog();

        Assert.False(script.TimedOut);
        // The message box's title.
        Assert.Equal("Error", warning);
        Assert.True(openAfterWarning);
        Assert.Equal(DialogResult.Yes, result);
        Assert.Equal("griefing", form.ActionReason);
      }
    }

    [Fact]
    public void RemoveFormCancelledLeavesTheActionUnconfirmed()
    {
      var form = new RemoveForm("griefer", "Kick");
      using (var script = new DialogScript().When(() => Find<RemoveForm>() != null, () =>
             {
               form.Controls.OfType<TextBox>().Single().Text = "spam";
               ButtonOf(form, "Cancel").PerformClick();
             }))
      {
        // Cancelling gives some result other than Yes.
        Assert.NotEqual(DialogResult.Yes, form.ShowDialog());
        Assert.False(script.TimedOut);
        // Null even though a reason was typed, because the form was cancelled.
        Assert.Null(form.ActionReason);
      }
    }

    [Theory]
    [InlineData("MyRealm", DialogResult.Yes, "MyRealm")]
    [InlineData("", DialogResult.No, null)]
    public void InputFormGivesYesAndTheTextOnlyForNonEmptyInput(string typed, DialogResult expected, string input)
    {
      var form = new InputForm("Name of the realm?", "New realm");
      string question = null;
      using (var script = new DialogScript().When(() => Find<InputForm>() != null, () =>
             {
               question = form.Controls.OfType<Label>().Single().Text;
               form.Controls.OfType<TextBox>().Single().Text = typed;
               ButtonOf(form, "OK").PerformClick();
             }))
      {
        var result = form.ShowDialog();

        Assert.False(script.TimedOut);
        Assert.Equal("Name of the realm?", question);
        Assert.Equal(expected, result);
        // Empty input gives No and leaves UserInput null.
        Assert.Equal(input, form.UserInput);
      }
    }
  }
}
