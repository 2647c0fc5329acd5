/*
 * Sets up the process for the tests and gives them helpers to work the program's forms. Initialize
 * runs as a module initializer before any test, so the config folder and PATH point into a
 * temporary Home before AppSettings loads. OpenMainForm starts a 50 ms timer whose Watch closes
 * every dialog that Answer does not claim and records its text in Dialogs. Click and the Pump
 * methods run the message loop, so those ticks and the program's events happen on the test thread.
 * Get and Click reach controls by their private field names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declaring this attribute by its full name lets the compiler run a method marked with it as a
    /// module initializer.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace dbAlign.Tests
{
    /// <summary>
    /// Runs the program's forms as a user would on this thread: the settings file lives under a
    /// temporary home, and every dialog the program opens is recorded and closed unless a test
    /// answers it itself. xdg-open is replaced by a script that records what it was asked to open.
    /// </summary>
    static class Harness
    {
        /// <summary>
        /// A new folder for each run, so settings and recorded arguments never mix between runs.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "dbAlign.Tests." + Guid.NewGuid().ToString("N"));
        public static readonly List<string> Dialogs = new List<string>();
        /// <summary>
        /// Returns true when a test has dealt with the form itself, so Watch leaves it open and
        /// unrecorded.
        /// </summary>
        public static Func<Form, bool> Answer = form => false;

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Initialize()
        {
            Directory.CreateDirectory(Path.Combine(Home, "bin"));
            // These must be set before AppSettings.Initialize, so the settings file is created
            // under Home and the xdg-open script in Home/bin is found first on PATH.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Home, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            RecordingScript("xdg-open");
            AppSettings.Initialize();
        }

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the output folder to the first folder holding stubs. The trailing
                // slash is trimmed because GetDirectoryName of a path ending in / only drops that
                // slash.
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) { dir = Path.GetDirectoryName(dir.TrimEnd('/')); }
                return dir;
            }
        }

        /// <summary>A program in Home/bin that writes its arguments, one a line, to NAME.args.</summary>
        public static string RecordingScript(string name)
        {
            string script = Path.Combine(Home, "bin", name);
            // printf writes each argument on its own line into NAME.args, replacing any earlier
            // record.
            File.WriteAllText(script, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"" + script + ".args\"\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            // A record left by a previous call is removed, so RecordedArguments waits for the next
            // one.
            File.Delete(script + ".args");
            return script;
        }

        public static string[] RecordedArguments(string script)
        {
            // Waits up to 50 times 100 ms, five seconds, for the script to run; if the file is
            // still missing, ReadAllLines throws.
            for (int i = 0; i < 50 && !File.Exists(script + ".args"); i++) { System.Threading.Thread.Sleep(100); }
            return File.ReadAllLines(script + ".args");
        }

        public static string WriteFile(string name, params string[] lines)
        {
            string path = Path.Combine(Home, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Shows the main form as Program.Main does; the open-file dialog it starts with is cancelled.</summary>
        public static frmMain OpenMainForm()
        {
            Dialogs.Clear();
            Answer = form => false;
            frmMain main = new frmMain();
            // A Windows Forms timer ticks on this thread whenever messages are pumped, including
            // inside a modal dialog's loop, which is how Watch can close one.
            Timer watcher = new Timer { Interval = 50 };
            watcher.Tick += (sender, e) => Watch(main);
            main.Disposed += (sender, e) => watcher.Dispose();
            watcher.Start();
            main.Show();
            Pump();
            return main;
        }

        static void Watch(frmMain main)
        {
            // The open forms are copied first because closing one changes the collection; only one
            // form is closed per tick.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form == main || !form.Visible || Answer(form)) { continue; }
                // Forms with a msgbox_text field are recorded by that text, and other forms by
                // their title.
                FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Dialogs.Add(message == null ? form.Text : (string)message.GetValue(form));
                form.Close();
                return;
            }
        }

        public static void Pump()
        {
            // About 200 ms of event processing.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        public static void PumpUntil(Func<bool> condition)
        {
            // Gives up after about three seconds without failing, leaving the caller's assertions
            // to report it.
            for (int i = 0; i < 300 && !condition(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>Loads a connection file into the main form through its reload button.</summary>
        public static void LoadConnections(frmMain main, params string[] lines)
        {
            Get<TextBox>(main, "txtFile").Text = WriteFile("connections.txt", lines);
            Click(main, "btnFileReload");
        }

        /// <summary>Selects every listed database, optionally starts the comparison and returns it.</summary>
        public static clsStructureComparison SelectAllAndStart(frmMain main, bool start = true)
        {
            foreach (ListViewItem item in Get<ListView>(main, "lvwStructureConfigAvailableDatabases").Items) { item.Selected = true; }
            Click(main, "btnStructureConfigSelectDb");
            if (!start) { return null; }
            Func<Form, bool> answer = Answer;
            // The progress dialog is left open while the comparison runs, and then the test's own
            // Answer is restored.
            Answer = form => answer(form) || form is frmCancelStructure;
            Click(main, "btnStart");
            Answer = answer;
            return Get<clsStructureComparison>(main, "_objStructureComparison");
        }

        /// <summary>The rows of a results grid, each cell as text.</summary>
        public static List<string[]> Rows(frmMain main, string grid)
        {
            List<string[]> rows = new List<string[]>();
            foreach (DataGridViewRow row in Get<DataGridView>(main, grid).Rows)
            {
                string[] cells = new string[row.Cells.Count];
                // Convert.ToString turns a null cell value into an empty string.
                for (int i = 0; i < cells.Length; i++) { cells[i] = Convert.ToString(row.Cells[i].Value); }
                rows.Add(cells);
            }
            return rows;
        }

        /// <summary>Types the file name into an open or save dialog and accepts it.</summary>
        public static void AnswerFileDialog(Form form, string fileName)
        {
            object dialog = form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Get<ComboBox>(dialog, "fileNameComboBox").Text = fileName;
            Get<Button>(dialog, "openSaveButton").PerformClick();
        }

        public static T Get<T>(object owner, string field)
        {
            Type type = owner.GetType();
            // Searches base types as well, for fields declared on a base class; a name found
            // nowhere ends in an exception.
            while (type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance) == null) { type = type.BaseType; }
            return (T)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(object owner, string field)
        {
            object control = Get<object>(owner, field);
            // Anything that is not a Button is cast to ToolStripItem. Afterwards the loop is
            // pumped so that handlers and dialogs started by the click get to run.
            if (control is Button button) { button.Focus(); button.PerformClick(); }
            else { ((ToolStripItem)control).PerformClick(); }
            Pump();
        }
    }
}
