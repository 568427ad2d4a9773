using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CrashDumpTool
{
    public partial class MainForm : Form
    {
        //Collect the registry paths we create so that we can clean up on window close
        List<string> registryPaths = new List<string>();

        /// <summary>
        /// Sets up the form's controls before choosing the default dump type.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Index 2 selects "Full dump" as the default.
            _dumpTypeComboBox.SelectedIndex = 2;
        }

        void BrowseExecutablePathButtonClicked(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                _executablePathTextBox.Text = openFileDialog.FileName;
            }
            openFileDialog.Dispose();
        }

        void RunButtonClicked(object sender, EventArgs e)
        {
            string crashDumpPath = null;
            string registryPath = null;
            RegistryKey crashDumpsKey = null;
            bool createdKey = false;

            try
            {
                //Check we have at least have an executable selected
                if (_executablePathTextBox.Text.Length == 0)
                {
                    MessageBox.Show("No executable has been selected!");
                    return;
                }

                //Pull out the executable name to create dumps for
                string executablePath = _executablePathTextBox.Text;
                // Only the file name keys the registry entry, so two executables with the same
                // name in different folders share one setting.
                string executableName = Path.GetFileName(executablePath);

                //Try and open the crash dump registry key
                registryPath = $@"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\{executableName}";
                crashDumpsKey = Registry.LocalMachine.OpenSubKey(registryPath, true);

                //Check the registry key to see if we need to clean up
                if (crashDumpsKey == null)
                {
                    // Writing under HKEY_LOCAL_MACHINE needs elevated rights; without them this
                    // call throws and the run stops in the catch below.
                    crashDumpsKey = Registry.LocalMachine.CreateSubKey(registryPath);
                    createdKey = true;
                    _logTextBox.Text += $"Created registry key {registryPath}\r\n";
                }
                else
                {
                    _logTextBox.Text += $"Opened registry key {registryPath}\r\n";
                }

                //See if the key has the dump path value, otherwise use a temp path by default
                object existingCrashDumpPath = crashDumpsKey.GetValue("DumpFolder");
                if (existingCrashDumpPath == null)
                {
                    crashDumpPath = Path.Combine(Path.GetTempPath(), nameof(CrashDumpTool));
                    crashDumpsKey.SetValue("DumpFolder", crashDumpPath);
                }
                else
                {
                    // The existing value is cast straight to string, so a DumpFolder of any other
                    // registry type throws here.
                    crashDumpPath = (string)existingCrashDumpPath;
                }

                //Create the dump folder if it doesn't exist
                if (!Directory.Exists(crashDumpPath))
                {
                    Directory.CreateDirectory(crashDumpPath);
                }

                //Create a default crash dump type value if there isn't one, and follow the type chosen in a key this tool created
                if (crashDumpsKey.GetValue("DumpType") == null || registryPaths.Contains(registryPath))
                {
                    // The combo index is stored directly as the DumpType value, so the item order
                    // (custom, mini, full) must stay in step with 0, 1, 2.
                    crashDumpsKey.SetValue("DumpType", _dumpTypeComboBox.SelectedIndex, RegistryValueKind.DWord);
                }

                _logTextBox.Text += $"Dump path is {crashDumpPath}\r\n";

                ///Check for existing dumps in the folder
                string[] existingDumpFiles = Directory.GetFiles(crashDumpPath, $"{executableName}.*.dmp");
                if (existingDumpFiles.Length > 0)
                {
                    _logTextBox.Text += $"\r\nThere are existing dumps for {executableName} in {crashDumpPath}:\r\n";
                    foreach (string dump in existingDumpFiles)
                    {
                        _logTextBox.Text += $"{dump}\r\n";
                    }
                    _logTextBox.Text += "\r\n";
                }

                //Start the application and wait for it to exit
                Process runningApp = Process.Start(executablePath, _executableArgumentsTextBox.Text);
                // WaitForExit blocks the UI thread until the launched program ends, so the form
                // cannot repaint or respond during the run.
                runningApp.WaitForExit();
                // The id is logged only after the exit, since the process object is read after
                // WaitForExit.
                _logTextBox.Text += $"Started {executableName} with process id {runningApp.Id}\r\n\r\n";

                //Log and new crash dump files
                string[] newDumpFiles = Directory.GetFiles(crashDumpPath, $"{executableName}.*.dmp");
                // Dumps are matched by full path, so only files absent before the launch count as
                // new; a file overwritten in place would not show up.
                newDumpFiles = newDumpFiles.Where(f => !existingDumpFiles.Contains(f)).ToArray();
                if (newDumpFiles.Length > 0)
                {
                    _logTextBox.Text += $"\r\nThere are new dumps for {executableName} in {crashDumpPath}:\r\n";
                    foreach (string dump in newDumpFiles)
                    {
                        _logTextBox.Text += $"{dump}\r\n";
                    }
                    _logTextBox.Text += "\r\n";
                }
                //Check the exit code
                else
                {
                    int exitCode = runningApp.ExitCode;
                    //Exit code 0 normally means graceful exit
                    if (exitCode == 0)
                    {
                        _logTextBox.Text += $"App exited gracefully (exit code: {exitCode} ) if the app exited abnormally then please look at the logs instead...\r\n";
                    }
                    //no new dump files is a bit odd
                    else
                    {
                        _logTextBox.Text += $"No new dump files found, something went wrong... App exited with: {exitCode}\r\n";
                    }
                }
                runningApp.Close();

                //Set the working dump path
                _crashDumpPathTextBox.Text = crashDumpPath;
            }
            //Catch all exceptions and tell the user something went wrong
            catch (Exception exception)
            {
                MessageBox.Show($"An unexpected excetion ocurred!\n Exception message: {exception.Message}");
            }
            finally
            {
                crashDumpsKey?.Close();
                //Store the registry path for clean up
                if (createdKey && !registryPaths.Contains(registryPath))
                {
                    // The path is recorded even when the run fails, but only for a key this tool
                    // created, so closing leaves a key that existed before alone.
                    registryPaths.Add(registryPath);
                }
            }
        }

        void ShowCrashDumpPathButtonClicked(object sender, EventArgs e)
        {
            if (_crashDumpPathTextBox.Text.Length > 0)
            {
                // The path is passed unquoted, so a folder containing spaces may not open as
                // intended.
                Process.Start("explorer.exe", _crashDumpPathTextBox.Text);
            }
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Clean up the crash dump registry keys
            foreach (string registryPath in registryPaths)
            {
                // Passing false means a key that is already gone is skipped without an exception.
                Registry.LocalMachine.DeleteSubKey(registryPath, false);
            }
        }
    }
}
