/*
 * Collects debug messages in a single shared window that is created on the first Write and shown
 * newest first. Closing the window clears the static reference, so the next Write opens a fresh
 * one. The window follows the application's main window and closes when no other window remains.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Atom
{
  public partial class DebugConsole : Window
  {
    private static DebugConsole DConsole;
    public static Func<bool> IsDeveloperMC;
    ObservableCollection<string> mMessages;

    public DebugConsole()
    {
      InitializeComponent();
      mMessages = new ObservableCollection<string>();
      mList.ItemsSource = mMessages;
      Window win = Application.Current != null ? Application.Current.MainWindow : null;
      if (win != null)
      {
        win.Closed += MainWindow_Closed;
        Title = "Debug messages: " + win.Title;
      }

      Closed += (a, b) =>
      {
        DConsole = null;
        if (Application.Current != null)
          foreach (Window w in Application.Current.Windows)
            w.Closed -= MainWindow_Closed;
      };
      new WindowSizeMemo("Atom.DebugConsole", this);
    }

    /// <summary>
    /// When the watched window closes, the handler moves to the current main window or another open
    /// window. If none is left, the console closes itself.
    /// </summary>
    private void MainWindow_Closed(object sender, EventArgs e)
    {
      Window win = sender as Window;
      win.Closed -= MainWindow_Closed;
      Window next = Application.Current != null ? Application.Current.MainWindow : null;
      if (next == null && Application.Current != null)
        next = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x != this && x != win);
      if (next == null)
        Close();
      else
        next.Closed += MainWindow_Closed;
    }

    public static void Write(string msg, params object[] args)
    {
      // When no predicate is set, every message is shown; when the predicate returns false, the
      // message is dropped.
      if (IsDeveloperMC != null && !IsDeveloperMC()) return;

      if (DConsole == null)
      {
        DConsole = new DebugConsole();
        DConsole.Show();
      }

      // New messages go to index 0. Removing the last item drops the oldest, and since each call
      // adds one and removes at most one, the list stays at 1000 items or fewer.
      DConsole.mMessages.Insert(0, args.Length == 0 ? msg : string.Format(msg, args));

      // Remove excess
      int count = DConsole.mMessages.Count;
      if (count > 1000)
        DConsole.mMessages.RemoveAt(count - 1);
    }
  }
}
