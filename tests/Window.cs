using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RF_Setting.Tests
{
    /// <summary>
    /// The main window as Program creates it, shown on the test display, with the user's acts.
    /// </summary>
    sealed class Window : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public Window()
        {
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true).Single();
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public void Pick(string combo, string item)
        {
            ComboBox box = Get<ComboBox>(combo);
            int index = box.Items.IndexOf(item);
            Assert.True(index >= 0, item + " is not listed in " + combo);
            box.SelectedIndex = index;
            Application.DoEvents();
        }

        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Types into a text row and leaves it for the next control.
        /// </summary>
        public void Type(string textBox, string text)
        {
            TextBox box = Get<TextBox>(textBox);
            box.Focus();
            Application.DoEvents();
            box.Text = text;
            Get<Control>("comboBox_module").Focus();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs act and answers the message box it shows; returns the message, or null when none
        /// was shown.
        /// </summary>
        public static string Message(Action act)
        {
            string message = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        message = (string)text.GetValue(open);
                        open.Close();
                    }
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Stop(); timer.Dispose(); }
            return message;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }
    }
}
