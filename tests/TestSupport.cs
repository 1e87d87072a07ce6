using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests drive Windows Forms controls, which share one message loop: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestSupport
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>A private field of a form or control, such as one of its child controls.</summary>
    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, Any).GetValue(owner);
    }

    /// <summary>Calls a private method, such as an event handler, as the control's events do.</summary>
    public static object Call(object owner, string name, params object[] args)
    {
        return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
    }

    /// <summary>Raises a control's Click as a mouse click does.</summary>
    public static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", Any).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>Sends a key to a control's KeyDown handlers.</summary>
    public static void Key(Control control, Keys key)
    {
        typeof(Control).GetMethod("OnKeyDown", Any).Invoke(control, new object[] { new KeyEventArgs(key) });
    }

    /// <summary>
    /// Runs an action and closes every message box that it opens; returns their captions.
    /// </summary>
    public static List<string> DismissingMessages(Action action)
    {
        var captions = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.GetType().Name == "MessageBoxForm")
                {
                    captions.Add(f.Text);
                    f.Close();
                }
        };
        timer.Start();
        try { action(); }
        finally { timer.Stop(); timer.Dispose(); }
        return captions;
    }

    /// <summary>Pumps the message loop until the condition holds or the time runs out.</summary>
    public static bool PumpUntil(Func<bool> condition, double seconds, Action eachTurn = null)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.Now > end) return false;
            if (eachTurn != null) eachTurn();
            Application.DoEvents();
            Thread.Sleep(10);
        }
        return true;
    }
}
