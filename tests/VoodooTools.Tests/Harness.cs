using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

// The tests share the pipes, the registry and the working directory.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VoodooTools.Tests
{
    /// <summary>
    /// Runs the adapter stand-in from stubs/ with the given adapter names; disposing it stops it
    /// and removes the keys it made.
    /// </summary>
    sealed class AdapterStub : IDisposable
    {
        private readonly Process process;

        private const string Root = "SOFTWARE\\AdapterServiceStub";

        public AdapterStub(params string[] adapters)
        {
            // Values left by an earlier run of the program would change what the tests read.
            Registry.LocalMachine.DeleteSubKeyTree(Root, false);
            ProcessStartInfo info = new ProcessStartInfo("mono", "AdapterService.exe " + string.Join(" ", adapters.Select(a => "\"" + a + "\"")));
            info.WorkingDirectory = Ui.Output;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            // The stand-in prints its line once the adapter keys are written.
            process.StandardOutput.ReadLine();
        }

        public static RegistryKey Open(int adapter, string subKey = null)
        {
            return Registry.LocalMachine.OpenSubKey(AdapterService.Program.KeyPath + adapter + (subKey == null ? "" : "\\" + subKey), true);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            Registry.LocalMachine.DeleteSubKeyTree(Root, false);
        }
    }

    static class Ui
    {
        /// <summary>
        /// The test's output folder, which holds the exe, its settings file and the stand-in.
        /// </summary>
        public static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs the body on its own STA thread, as the program runs its window, and rethrows what
        /// it threw. A body still running after a minute fails the test as hung.
        /// </summary>
        public static void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Xunit.Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "The window hung.");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Writes the shipped settings file, changed by the given edit, and its schema to a folder
        /// of their own (Mono keeps a loaded schema file open).
        /// </summary>
        public static string Settings(string name, Func<string, string> edit)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "VoodooTools" + name)).FullName;
            File.WriteAllText(Path.Combine(folder, "VoodooTools.xml"), edit(File.ReadAllText(Path.Combine(Output, "VoodooTools.xml"))));
            File.Copy(Path.Combine(Output, "VoodooToolsXML.xsd"), Path.Combine(folder, "VoodooToolsXML.xsd"), true);
            return folder;
        }

        /// <summary>
        /// Opens MasterForm as the program does, from the folder that holds the settings file (by
        /// default the one shipped beside the exe).
        /// </summary>
        public static MasterForm Open(string folder = null)
        {
            Environment.CurrentDirectory = folder ?? Output;
            MasterForm form = new MasterForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Hands each modal dialog that opens from now on (message box, SelectForm,
        /// EditEntryForm) to the next action, in order.
        /// </summary>
        public static void OnModals(params Action<Form>[] actions)
        {
            int next = 0;
            HashSet<Form> seen = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (modal == null)
                    return;
                seen.Add(modal);
                if (++next == actions.Length)
                    timer.Stop();
                actions[next - 1](modal);
            };
            timer.Start();
        }

        /// <summary>
        /// Closes a message box and records its text.
        /// </summary>
        public static Action<Form> CloseMessage(List<string> texts)
        {
            return box =>
            {
                texts.AddRange(box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)));
                box.Close();
            };
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        public static string[] Nodes(MasterForm form, string tree)
        {
            return Get<TreeView>(form, tree).Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }
    }
}
