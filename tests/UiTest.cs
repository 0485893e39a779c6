using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using SDKTool.Classes;

[assembly: Apartment(ApartmentState.STA)]

namespace SDKTool.Tests
{
    /// <summary>
    /// Settings for the MariaDB database that the README's test command makes, and helpers to drive the forms.
    /// </summary>
    public abstract class UiTest
    {
        [SetUp]
        public void UseTestDatabase()
        {
            Settings.Instance.Executable = "openline";
            Settings.Instance.Server = "localhost";
            Settings.Instance.Database = "openline";
            Settings.Instance.User = "sdktool";
            Settings.Instance.Password = "sdktool";
        }

        protected static T Find<T>(Control parent, string text = null) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                if (control is T found && (text == null || control.Text == text))
                    return found;
                T inner = Find<T>(control, text);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Runs the action, closing each modal window that it opens; returns their messages (or titles).
        /// </summary>
        protected static List<string> Dialogs(Action action)
        {
            var seen = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(message != null ? (string)message.GetValue(form) : form.Text);
                    form.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return seen;
        }

        /// <summary>
        /// The line that stubs/openline writes, once it has written it.
        /// </summary>
        protected static string WaitForLog(string log)
        {
            for (int i = 0; i < 50 && !File.Exists(log); i++)
                Thread.Sleep(100);
            return File.ReadAllText(log).Trim();
        }
    }
}
