/*
 * These tests drive MainForm through its named controls, filling text boxes and clicking buttons,
 * then check the log text, the crash dump path box and the LocalDumps keys in Mono's folder-backed
 * LocalMachine registry. The static constructor prepares that registry once. Each test instance
 * then gets its own temporary folder and a newly shown form. Shell scripts written into the folder
 * stand in for the launched program. Modal windows block the calling test, so AnswerWindow answers
 * them from a timer that ticks inside the window's own message loop.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CrashDumpTool.Tests
{
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Each test appends an executable's file name to this path, for example LocalDumps +
        /// "crasher.sh"; the trailing backslash makes that concatenation a valid subkey path.
        /// </summary>
        const string LocalDumps = @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\";

        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each instance has its own folder
        /// for scripts and dumps, which Dispose removes with everything in it.
        /// </summary>
        readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "CrashDumpTool.Tests", Guid.NewGuid().ToString("N"))).FullName;
        readonly MainForm _form = new MainForm();

        /// <summary>
        /// Points Mono's LocalMachine registry at a fresh folder before anything opens it.
        /// </summary>
        static MainFormTests()
        {
            string registry = Path.Combine(Path.GetTempPath(), "CrashDumpTool.Tests", "registry");
            // Clearing keys left by an earlier process keeps a test from finding a key it did not
            // create.
            if (Directory.Exists(registry))
            {
                Directory.Delete(registry, true);
            }
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
        }

        public MainFormTests()
        {
            // Button.PerformClick does nothing unless the button can be selected, which needs the
            // form to be visible.
            _form.Show();
        }

        public void Dispose()
        {
            //Closing deletes the keys that the test's runs recorded
            _form.Close();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Only the form's direct children are searched by Name; an unknown name yields null, which
        /// fails at first use.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)_form.Controls[name];

        string Log => Find<TextBox>("_logTextBox").Text;

        /// <summary>
        /// Walks depth first, yielding each control before its descendants, so controls nested
        /// inside a dialog's panels are found too.
        /// </summary>
        static IEnumerable<Control> AllControls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

        /// <summary>
        /// Writes a shell script with its run bit, standing in for the program that Run launches.
        /// </summary>
        string Script(string name, string body)
        {
            string path = Path.Combine(_folder, name);
            // The script uses LF line endings so that sh can read the shebang line.
            File.WriteAllText(path, $"#!/bin/sh\n{body}\n");
            // Waiting for chmod ensures the script is executable before Run launches it.
            Process.Start("chmod", $"+x \"{path}\"").WaitForExit();
            return path;
        }

        void Run(string executablePath, string arguments = "")
        {
            Find<TextBox>("_executablePathTextBox").Text = executablePath;
            Find<TextBox>("_executableArgumentsTextBox").Text = arguments;
            Find<Button>("_runButton").PerformClick();
        }

        /// <summary>
        /// Does what opens a modal window, and answers each window it opens from a timer as a user would.
        /// </summary>
        void AnswerWindow(Action open, Action<Form> answer)
        {
            // The test's own form is already visible, so it starts in the list and is never taken
            // for the new window; each later form is answered once.
            var answered = new List<Form> { _form };
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !answered.Contains(f));
                    if (window != null)
                    {
                        answered.Add(window);
                        answer(window);
                    }
                };
                timer.Start();
                // open blocks while the modal window runs, and the timer keeps ticking inside that
                // window's message loop until the window closes.
                open();
            }
        }

        string AnswerMessageBox(Action open)
        {
            // This stays null if no window appears while open runs.
            string message = null;
            AnswerWindow(open, box =>
            {
                //Mono's message box draws its text, so it is read from the form's field
                message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                // Closing the box lets the modal call inside open return.
                box.Close();
            });
            return message;
        }

        [Fact]
        public void Start_OpensCrashDumpToolWithFullDumpChosen()
        {
            string title = null, dumpType = null;
            // Invoking Main runs Application.Run on a second MainForm that is not in the answered
            // list, and closing it ends that run.
            AnswerWindow(() => typeof(MainForm).Assembly.EntryPoint.Invoke(null, null), window =>
            {
                title = window.Text;
                dumpType = window.Controls["_dumpTypeComboBox"].Text;
                window.Close();
            });
            Assert.Equal("Crash Dump Tool", title);
            Assert.Equal("Full dump", dumpType);
        }

        [Fact]
        public void Browse_PutsChosenFileInExecutablePath()
        {
            string chosen = Script("chosen.sh", "exit 0");
            AnswerWindow(() => Find<Button>("_browseExecutablePathButton").PerformClick(), dialog =>
            {
                // The first editable combo box is taken as the dialog's file name field, and the
                // button labeled Open accepts the name.
                AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = chosen;
                AllControls(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            Assert.Equal(chosen, Find<TextBox>("_executablePathTextBox").Text);
        }

        [Fact]
        public void Run_WithoutExecutable_OnlySaysNoneIsSelected()
        {
            // With an empty path only the message appears; neither the log nor the dump path box
            // changes.
            Assert.Equal("No executable has been selected!", AnswerMessageBox(() => Run("")));
            Assert.Equal("", Log);
            Assert.Equal("", Find<TextBox>("_crashDumpPathTextBox").Text);
        }

        [Fact]
        public void Run_CreatesKeyRunsWithArgumentsAndListsNewDump()
        {
            //The script does Windows Error Reporting's part: it leaves a dump in the folder it is given
            string crasher = Script("crasher.sh", "touch \"$1/crasher.sh.$$.dmp\"\nexit 1");
            // The same folder is passed as the script's $1. The shell's process id $$ makes each
            // dump name unique, and the dump lands where the new key points.
            string dumpFolder = Path.Combine(Path.GetTempPath(), nameof(CrashDumpTool));
            try
            {
                Run(crasher, dumpFolder);

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LocalDumps + "crasher.sh"))
                {
                    Assert.Equal(dumpFolder, key.GetValue("DumpFolder"));
                    // This is the value for the "Full dump" choice the form starts with.
                    Assert.Equal(2, key.GetValue("DumpType"));
                }
                // Single fails unless exactly one dump exists after the first run.
                string dump = Directory.GetFiles(dumpFolder, "crasher.sh.*.dmp").Single();
                Assert.StartsWith($"Created registry key {LocalDumps}crasher.sh\r\n", Log);
                Assert.Contains($"There are new dumps for crasher.sh in {dumpFolder}:\r\n{dump}\r\n", Log);
                Assert.Equal(dumpFolder, Find<TextBox>("_crashDumpPathTextBox").Text);

                //Running again writes the dump type chosen since into the key that the first run created
                Find<ComboBox>("_dumpTypeComboBox").SelectedIndex = 1;
                Run(crasher, dumpFolder);
                // Choosing index 1 before the second run leaves 1 in the key.
                Assert.Equal(1, Registry.LocalMachine.OpenSubKey(LocalDumps + "crasher.sh").GetValue("DumpType"));
            }
            finally
            {
                // The folder is shared across runs, so only this script's dumps are removed.
                foreach (string dump in Directory.GetFiles(dumpFolder, "crasher.sh.*.dmp"))
                {
                    File.Delete(dump);
                }
            }
        }

        /// <summary>
        /// Case one has exit 0 and a key with DumpType 1; case two has exit 3 and a key without a
        /// dump type.
        /// </summary>
        [Theory]
        [InlineData(0, 1, "App exited gracefully (exit code: 0 )")]
        [InlineData(3, null, "No new dump files found, something went wrong... App exited with: 3")]
        public void Run_ExistingKey_UsesItsFolderListsOldDumpsAndExplainsExitCode(int exitCode, int? dumpType, string explanation)
        {
            string dumpFolder = Path.Combine(_folder, "dumps");
            string oldDump = Path.Combine(dumpFolder, "quits.sh.1.dmp");
            Directory.CreateDirectory(dumpFolder);
            // The dump exists before the run and the script makes none, so it is listed as an
            // existing dump and no new ones are reported.
            File.WriteAllText(oldDump, "");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(LocalDumps + "quits.sh"))
            {
                key.SetValue("DumpFolder", dumpFolder);
                if (dumpType != null)
                {
                    key.SetValue("DumpType", dumpType, RegistryValueKind.DWord);
                }
            }

            //A key without a dump type is given the one chosen, with no error
            Assert.Null(AnswerMessageBox(() => Run(Script("quits.sh", $"exit {exitCode}"))));

            Assert.StartsWith($"Opened registry key {LocalDumps}quits.sh\r\n", Log);
            Assert.Contains($"There are existing dumps for quits.sh in {dumpFolder}:\r\n{oldDump}\r\n", Log);
            Assert.DoesNotContain("new dumps", Log);
            Assert.Contains(explanation, Log);
            Assert.Equal(dumpFolder, Find<TextBox>("_crashDumpPathTextBox").Text);

            //Closing keeps the key that was there before the run, with its folder and dump type
            _form.Close();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(LocalDumps + "quits.sh"))
            {
                Assert.Equal(dumpFolder, key.GetValue("DumpFolder"));
                // Case one keeps its 1; case two keeps 2, the value written from the default "Full
                // dump" choice.
                Assert.Equal(dumpType ?? 2, key.GetValue("DumpType"));
            }
            // The key survived Close, so it is removed here; otherwise later tests would find it
            // in the shared registry folder.
            Registry.LocalMachine.DeleteSubKey(LocalDumps + "quits.sh");
        }

        [Fact]
        public void Run_ExecutableThatCannotStart_ShowsUnexpectedException()
        {
            string message = AnswerMessageBox(() => Run(Path.Combine(_folder, "missing.exe")));
            // Only the opening of the message is checked.
            Assert.StartsWith("An unexpected excetion ocurred!", message);
        }

        [Fact]
        public void Show_OpensCrashDumpPathWithExplorer()
        {
            //An explorer.exe ahead on PATH records the folder it is asked to show
            string opened = Path.Combine(_folder, "opened");
            // Writing to a .part file and then moving it makes the file appear complete at once,
            // so the polling loop never reads half a line; echo adds the trailing newline that the
            // assertion expects.
            Script("explorer.exe", $"echo \"$@\" > \"{opened}.part\" && mv \"{opened}.part\" \"{opened}\"");
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", $"{_folder}:{path}");
            try
            {
                Find<TextBox>("_crashDumpPathTextBox").Text = _folder;
                Find<Button>("_showCrashDumpPathButton").PerformClick();
                // The test does not wait for the started process, so it polls for up to 50 × 100
                // ms, which is five seconds.
                for (int wait = 0; wait < 50 && !File.Exists(opened); wait++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(_folder + "\n", File.ReadAllText(opened));
            }
            finally
            {
                // Restoring PATH keeps the fake explorer.exe away from other tests.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void Close_DeletesRecordedKeys()
        {
            // With no key yet, the run creates one and records it, and Close then deletes it.
            Run(Script("quits.sh", "exit 0"));
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(LocalDumps + "quits.sh"));

            _form.Close();

            Assert.Null(Registry.LocalMachine.OpenSubKey(LocalDumps + "quits.sh"));
        }
    }
}
