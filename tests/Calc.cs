using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalbeZo.Tests
{
    /// <summary>
    /// Opens the calculator in a fresh working folder (the code reads its files by their literal
    /// backslash names there) and presses its keys through Click, as a user's tap does.
    /// </summary>
    static class Calc
    {
        static readonly MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);

        public static frm12C Open()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calbezo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string bmp in new[] { "Top1.bmp", "Horiznew2.bmp" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, bmp), Path.Combine(dir, "\\Program Files\\CalbeZo\\" + bmp));
            Environment.CurrentDirectory = dir;
            return Show();
        }

        /// <summary>A new window in the current working folder: it loads what the last one saved.</summary>
        public static frm12C Show()
        {
            var form = new frm12C();
            form.Show();
            return form;
        }

        /// <summary>
        /// Presses the keys named in order. A name is any part of a key's Text between its "_"
        /// ("Pv" and "f Npv" both press Npv_Pv_Cfo); a number presses its digits one by one.
        /// </summary>
        public static string Press(frm12C form, string keys)
        {
            var buttons = form.Controls.OfType<PictureButton>().Where(b => b.Text != "").ToList();
            foreach (string name in keys.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                PictureButton key = buttons.FirstOrDefault(b => b.Text.Split('_').Any(part => string.Equals(part, name, StringComparison.OrdinalIgnoreCase)));
                if (key != null)
                    onClick.Invoke(key, new object[] { EventArgs.Empty });
                else
                    Press(form, string.Join(" ", name.Select(c => c == '.' ? "Dec" : c.ToString())));
            }
            return form.txtdate.Text;
        }

        public static void AssertError(frm12C form, int error)
        {
            Assert.True(form.txtError.Visible);
            Assert.Equal("ERROR     " + error, form.txtError.Text);
        }
    }
}
