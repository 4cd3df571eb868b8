using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RealmExplorer.Tests.UICommon
{
  /// <summary>
  /// Every WinForms test goes into this collection, so that no two of them run at once. They need a
  /// display: run them under xvfb-run.
  /// </summary>
  [CollectionDefinition(Name, DisableParallelization = true)]
  public class WinFormsCollection
  {
    public const string Name = "WinForms";
  }

  /// <summary>
  /// Drives a modal dialog from inside its own message loop: each step waits until its condition
  /// holds, then acts once the timer's tick has returned (Mono's timer does not tick again while a
  /// tick handler sits in a nested modal loop, such as a message box). After 10 s every open form is closed so that a stuck dialog fails the test
  /// instead of hanging it.
  /// </summary>
  public sealed class DialogScript : IDisposable
  {
    private readonly Queue<Tuple<Func<bool>, Action>> steps = new Queue<Tuple<Func<bool>, Action>>();
    private readonly Timer timer = new Timer { Interval = 50 };
    private readonly Control invoker = new Control();
    private readonly DateTime deadline = DateTime.Now.AddSeconds(10);

    public DialogScript()
    {
      invoker.CreateControl();
      timer.Tick += Tick;
      timer.Start();
    }

    public bool TimedOut { get; private set; }

    /// <summary>
    /// The visible open form of type T, or null.
    /// </summary>
    public static T Find<T>() where T : Form
    {
      return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
    }

    /// <summary>
    /// The button with this text on the form.
    /// </summary>
    public static Button ButtonOf(Control form, string text)
    {
      return form.Controls.OfType<Button>().Single(b => b.Text == text);
    }

    public DialogScript When(Func<bool> ready, Action act)
    {
      steps.Enqueue(Tuple.Create(ready, act));
      return this;
    }

    public void Dispose()
    {
      timer.Dispose();
      invoker.Dispose();
    }

    private void Tick(object sender, EventArgs e)
    {
      if (DateTime.Now > deadline)
      {
        timer.Stop();
        TimedOut = true;
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
          form.Close();
        }
        return;
      }

      if (steps.Count > 0 && steps.Peek().Item1())
      {
        invoker.BeginInvoke(steps.Dequeue().Item2);
      }
    }
  }
}
