using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TorsaNor.Tools;

// Drives a tool window as a user would: shows it, clicks its handler, pumps the message loop until
// the tool leaves Running, and answers its message boxes (first button) and file dialogs.
static class Ui
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    public static string SaveFileName;
    public static List<string> Messages = new List<string>();
    public static List<TEventArgs> Events = new List<TEventArgs>();
    static System.Windows.Forms.Timer answer;

    public static T Show<T>() where T : Form, new()
    {
        Events.Clear();
        Messages.Clear();
        // a timer, so that dialogs shown from inside the handlers (own modal loops) are answered
        if (answer == null)
        {
            answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) => AnswerDialogs();
        }
        answer.Start();
        var f = new T();
        f.GetType().GetEvent("RequestAction").AddEventHandler(f, new EventHandler<TEventArgs>((s, e) => Events.Add(e)));
        f.Show();
        Application.DoEvents();
        return f;
    }

    // Closes every window the tests opened (an undisposed form crashes Mono at exit).
    public static void CloseAll()
    {
        answer?.Stop();
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
    }

    public static object Get(object o, string name) => o.GetType().GetField(name, Any).GetValue(o);

    public static object Prop(object o, string name) => o.GetType().GetProperty(name, Any).GetValue(o);

    public static string Status(Form f) => f.GetType().GetField("toolStatus", Any).GetValue(null).ToString();

    // Runs a handler and waits until the tool's status is no longer Running.
    public static string Run(Form f, string handler)
    {
        var m = f.GetType().GetMethod(handler, Any);
        m.Invoke(f, m.GetParameters().Length == 0 ? null : new object[] { f, EventArgs.Empty });
        Until(() => Status(f) != "Running");
        return Status(f);
    }

    public static void Until(Func<bool> done, int seconds = 30)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end) throw new TimeoutException();
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    public static bool Reported(Func<TEventArgs, bool> kind) => Events.Any(kind);

    static void AnswerDialogs()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!f.Modal) continue;
            if (f.GetType().GetField("owner", Any)?.GetValue(f) is FileDialog fd)
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(fd)).Text = SaveFileName;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(fd)).PerformClick();
            }
            else if (f.GetType().GetField("buttons", Any)?.GetValue(f) is Button[] b)
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                b[0].PerformClick();
            }
        }
    }
}
