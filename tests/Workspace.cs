using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ns_dotPicker.Tests
{
    /// <summary>
    /// A MainWnd started, as Program.Main starts it, in a temporary working folder that holds the
    /// given .seq files. A WinForms timer ticks inside every modal loop: message boxes are recorded
    /// and answered with Answer, other modal forms go to OnForm. The viewer that the program starts
    /// (notepad.exe) is replaced here by one that appends each shown file to Viewed.
    /// </summary>
    public sealed class Workspace : IDisposable
    {
        public const string CMTI_I = "RVCPRILMECKKDSDCLAECVCLEHGYCG";
        public const string CMTI_III = "RVCPRILMKCKKDSDCLAECVCLEHGYCG";
        public const string EETI_II = "GCPRILMRCKQDSDCLAGCVCGPNGFCG";
        public const string MCoTI_II = "SGSDGGVCPKILKKCRRDSDCPGACICRGNGYCG";
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public readonly string Dir;
        public MainWnd Wnd;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnForm = form => form.Close();
        readonly string oldDir = Directory.GetCurrentDirectory();
        readonly string oldPath = Environment.GetEnvironmentVariable("PATH");
        readonly Timer timer = new Timer { Interval = 50 };
        readonly HashSet<Form> seen = new HashSet<Form>(), handled = new HashSet<Form>();
        // Forms that an earlier test left open (Mono keeps a file dialog's form) are not this one's.
        readonly HashSet<Form> earlier = new HashSet<Form>(Application.OpenForms.Cast<Form>());

        /// <param name="files">file name, content, file name, content, ...</param>
        public Workspace(params string[] files)
        {
            Dir = Path.Combine(Path.GetTempPath(), "dotPicker_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Dir, "Sequences"));
            for (int i = 0; i < files.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(Dir, "Sequences", files[i]), files[i + 1]);
            }
            Directory.CreateDirectory(Path.Combine(Dir, "bin"));
            File.WriteAllText(Path.Combine(Dir, "bin", "notepad.exe"), "#!/bin/sh\ncat \"$1\" >> \"" + Path.Combine(Dir, "viewed.txt") + "\"\n");
            Process.Start("chmod", "+x " + Path.Combine(Dir, "bin", "notepad.exe")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Dir, "bin") + ":" + oldPath);
            Directory.SetCurrentDirectory(Dir);
            timer.Tick += Tick;
            timer.Start();
            Wnd = new MainWnd();
            Wnd.Show();
        }

        public string Viewed
        {
            get { return File.Exists(Path.Combine(Dir, "viewed.txt")) ? File.ReadAllText(Path.Combine(Dir, "viewed.txt")) : ""; }
        }

        public string Read(params string[] path)
        {
            return File.ReadAllText(Path.Combine(Dir, Path.Combine(path)));
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form.Modal && form.Visible && !earlier.Contains(form)).ToList())
            {
                if (seen.Add(form))
                {
                    // Forgotten when hidden, so that a form shown again is handled again.
                    EventHandler hidden = null;
                    hidden = (o, args) => { seen.Remove(form); handled.Remove(form); form.VisibleChanged -= hidden; };
                    form.VisibleChanged += hidden;
                    // Handled at its second tick, after a Load that may pump messages itself.
                    continue;
                }
                if (!handled.Add(form))
                {
                    continue;
                }
                FieldInfo text = form.GetType().GetField("msgbox_text", All);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.DialogResult = Answer;
                }
                else
                {
                    // Posted, so that the timer ticks again inside any modal loop that OnForm opens.
                    form.BeginInvoke((Action)(() => OnForm(form)));
                }
            }
        }

        public object Call(string method, params object[] args)
        {
            return Invoke(Wnd, method, args);
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(All).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        /// <summary>Invokes an event handler of the main window, as a click does.</summary>
        public void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        public void ClickNode(string name)
        {
            TreeNode node = Get<TreeView>("treeView1").Nodes.Find(name, true)[0];
            Call("treeView1_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        public T Get<T>(string field)
        {
            return Get<T>(Wnd, field);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, All).GetValue(target);
        }

        /// <summary>The cell letters of a matrix, one row per y.</summary>
        public static string[] Cells(Image image)
        {
            Bitmap bitmap = (Bitmap)image;
            Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.White };
            string[] rows = new string[bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    int index = Array.FindIndex(colors, c => c.ToArgb() == bitmap.GetPixel(x, y).ToArgb());
                    rows[y] += index < 0 ? 'X' : "RGBYW"[index];
                }
            }
            return rows;
        }

        public void Dispose()
        {
            timer.Stop();
            Wnd.Dispose();
            Directory.SetCurrentDirectory(oldDir);
            Environment.SetEnvironmentVariable("PATH", oldPath);
            try
            {
                Directory.Delete(Dir, true);
            }
            catch { }
        }
    }
}
