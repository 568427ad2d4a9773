namespace CrashDumpTool
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this._executablePathLabel = new System.Windows.Forms.Label();
            this._executablePathTextBox = new System.Windows.Forms.TextBox();
            this._browseExecutablePathButton = new System.Windows.Forms.Button();
            this._runButton = new System.Windows.Forms.Button();
            this._logTextBox = new System.Windows.Forms.TextBox();
            this._crashDumpPathLabel = new System.Windows.Forms.Label();
            this._crashDumpPathTextBox = new System.Windows.Forms.TextBox();
            this._showCrashDumpPathButton = new System.Windows.Forms.Button();
            this._executableArgumentsTextBox = new System.Windows.Forms.TextBox();
            this._executableArgumentsLabel = new System.Windows.Forms.Label();
            this._dumpTypeComboBox = new System.Windows.Forms.ComboBox();
            this._crashDumpTypeLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _executablePathLabel
            // 
            this._executablePathLabel.AutoSize = true;
            this._executablePathLabel.Location = new System.Drawing.Point(13, 13);
            this._executablePathLabel.Name = "_executablePathLabel";
            this._executablePathLabel.Size = new System.Drawing.Size(88, 13);
            this._executablePathLabel.TabIndex = 0;
            this._executablePathLabel.Text = "Executable Path:";
            // 
            // _executablePathTextBox
            // 
            this._executablePathTextBox.Location = new System.Drawing.Point(12, 29);
            this._executablePathTextBox.Name = "_executablePathTextBox";
            this._executablePathTextBox.Size = new System.Drawing.Size(488, 20);
            this._executablePathTextBox.TabIndex = 1;
            // 
            // _browseExecutablePathButton
            // 
            this._browseExecutablePathButton.Location = new System.Drawing.Point(507, 27);
            this._browseExecutablePathButton.Name = "_browseExecutablePathButton";
            this._browseExecutablePathButton.Size = new System.Drawing.Size(75, 23);
            this._browseExecutablePathButton.TabIndex = 2;
            this._browseExecutablePathButton.Text = "Browse";
            this._browseExecutablePathButton.UseVisualStyleBackColor = true;
            this._browseExecutablePathButton.Click += new System.EventHandler(this.BrowseExecutablePathButtonClicked);
            // 
            // _runButton
            // 
            this._runButton.Location = new System.Drawing.Point(507, 132);
            this._runButton.Name = "_runButton";
            this._runButton.Size = new System.Drawing.Size(75, 23);
            this._runButton.TabIndex = 3;
            this._runButton.Text = "Run";
            this._runButton.UseVisualStyleBackColor = true;
            this._runButton.Click += new System.EventHandler(this.RunButtonClicked);
            // 
            // _logTextBox
            // 
            this._logTextBox.Location = new System.Drawing.Point(10, 161);
            this._logTextBox.Multiline = true;
            this._logTextBox.Name = "_logTextBox";
            this._logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._logTextBox.Size = new System.Drawing.Size(573, 132);
            this._logTextBox.TabIndex = 4;
            // 
            // _crashDumpPathLabel
            // 
            this._crashDumpPathLabel.AutoSize = true;
            this._crashDumpPathLabel.Location = new System.Drawing.Point(13, 89);
            this._crashDumpPathLabel.Name = "_crashDumpPathLabel";
            this._crashDumpPathLabel.Size = new System.Drawing.Size(93, 13);
            this._crashDumpPathLabel.TabIndex = 5;
            this._crashDumpPathLabel.Text = "Crash Dump Path:";
            // 
            // _crashDumpPathTextBox
            // 
            this._crashDumpPathTextBox.Location = new System.Drawing.Point(12, 105);
            this._crashDumpPathTextBox.Name = "_crashDumpPathTextBox";
            this._crashDumpPathTextBox.ReadOnly = true;
            this._crashDumpPathTextBox.Size = new System.Drawing.Size(488, 20);
            this._crashDumpPathTextBox.TabIndex = 6;
            // 
            // _showCrashDumpPathButton
            // 
            this._showCrashDumpPathButton.Location = new System.Drawing.Point(507, 102);
            this._showCrashDumpPathButton.Name = "_showCrashDumpPathButton";
            this._showCrashDumpPathButton.Size = new System.Drawing.Size(75, 23);
            this._showCrashDumpPathButton.TabIndex = 7;
            this._showCrashDumpPathButton.Text = "Show";
            this._showCrashDumpPathButton.UseVisualStyleBackColor = true;
            this._showCrashDumpPathButton.Click += new System.EventHandler(this.ShowCrashDumpPathButtonClicked);
            // 
            // _executableArgumentsTextBox
            // 
            this._executableArgumentsTextBox.Location = new System.Drawing.Point(12, 67);
            this._executableArgumentsTextBox.Name = "_executableArgumentsTextBox";
            this._executableArgumentsTextBox.Size = new System.Drawing.Size(488, 20);
            this._executableArgumentsTextBox.TabIndex = 9;
            // 
            // _executableArgumentsLabel
            // 
            this._executableArgumentsLabel.AutoSize = true;
            this._executableArgumentsLabel.Location = new System.Drawing.Point(13, 50);
            this._executableArgumentsLabel.Name = "_executableArgumentsLabel";
            this._executableArgumentsLabel.Size = new System.Drawing.Size(116, 13);
            this._executableArgumentsLabel.TabIndex = 8;
            this._executableArgumentsLabel.Text = "Executable Arguments:";
            // 
            // _dumpTypeComboBox
            // 
            this._dumpTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._dumpTypeComboBox.FormattingEnabled = true;
            this._dumpTypeComboBox.Items.AddRange(new object[] {
            "Custom dump",
            "Mini dump",
            "Full dump"});
            this._dumpTypeComboBox.Location = new System.Drawing.Point(114, 134);
            this._dumpTypeComboBox.Name = "_dumpTypeComboBox";
            this._dumpTypeComboBox.Size = new System.Drawing.Size(121, 21);
            this._dumpTypeComboBox.TabIndex = 10;
            // 
            // _crashDumpTypeLabel
            // 
            this._crashDumpTypeLabel.AutoSize = true;
            this._crashDumpTypeLabel.Location = new System.Drawing.Point(13, 137);
            this._crashDumpTypeLabel.Name = "_crashDumpTypeLabel";
            this._crashDumpTypeLabel.Size = new System.Drawing.Size(95, 13);
            this._crashDumpTypeLabel.TabIndex = 11;
            this._crashDumpTypeLabel.Text = "Crash Dump Type:";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 303);
            this.Controls.Add(this._crashDumpTypeLabel);
            this.Controls.Add(this._dumpTypeComboBox);
            this.Controls.Add(this._executableArgumentsTextBox);
            this.Controls.Add(this._executableArgumentsLabel);
            this.Controls.Add(this._showCrashDumpPathButton);
            this.Controls.Add(this._crashDumpPathTextBox);
            this.Controls.Add(this._crashDumpPathLabel);
            this.Controls.Add(this._logTextBox);
            this.Controls.Add(this._runButton);
            this.Controls.Add(this._browseExecutablePathButton);
            this.Controls.Add(this._executablePathTextBox);
            this.Controls.Add(this._executablePathLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MainForm";
            this.Text = "Crash Dump Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        System.Windows.Forms.Label _executablePathLabel;
        System.Windows.Forms.TextBox _executablePathTextBox;
        System.Windows.Forms.Button _browseExecutablePathButton;
        System.Windows.Forms.Button _runButton;
        System.Windows.Forms.TextBox _logTextBox;
        System.Windows.Forms.Label _crashDumpPathLabel;
        System.Windows.Forms.TextBox _crashDumpPathTextBox;
        System.Windows.Forms.Button _showCrashDumpPathButton;
        System.Windows.Forms.TextBox _executableArgumentsTextBox;
        System.Windows.Forms.Label _executableArgumentsLabel;
        System.Windows.Forms.ComboBox _dumpTypeComboBox;
        System.Windows.Forms.Label _crashDumpTypeLabel;
    }
}
