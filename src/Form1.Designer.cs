using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinampQuickSkip
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private Timer SongPollTimer;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private Button cmdPLBrowse;
        private TextBox txtPLPath;
        private Label label1;
        private Button cmdCancel;
        private Button cmdOK;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem getLatestVersionToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem playlistsToolStripMenuItem;
        private ToolStripMenuItem hotkeysActiveToolStripMenuItem;
        private ComboBox cbHotekeys;
        private Label label2;
        private TextBox txtHotkeys;
        private Button btnDefaults;
        private ToolTip toolTip1;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // Mono's NotifyIcon doesn't join the container it is given, so it is disposed
                // here, while the display is still open, not by its finalizer at exit.
                notifyIcon1.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.getLatestVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hotkeysActiveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playlistsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SongPollTimer = new System.Windows.Forms.Timer(this.components);
            this.cmdPLBrowse = new System.Windows.Forms.Button();
            this.txtPLPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cbHotekeys = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtHotkeys = new System.Windows.Forms.TextBox();
            this.btnDefaults = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toggleMuteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "WinampQuickSkip";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseMove);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.getLatestVersionToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.hotkeysActiveToolStripMenuItem,
            this.toggleMuteToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.playlistsToolStripMenuItem,
            this.closeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 202);
            // 
            // getLatestVersionToolStripMenuItem
            // 
            this.getLatestVersionToolStripMenuItem.Image = global::WinampQuickSkip.Properties.Resources.web_32x32;
            this.getLatestVersionToolStripMenuItem.Name = "getLatestVersionToolStripMenuItem";
            this.getLatestVersionToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.getLatestVersionToolStripMenuItem.Text = "Get latest version";
            this.getLatestVersionToolStripMenuItem.Click += new System.EventHandler(this.getLatestVersionToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::WinampQuickSkip.Properties.Resources.help_32x32;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::WinampQuickSkip.Properties.Resources.settings_32x32;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.settingsToolStripMenuItem.Text = "Settings...";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // hotkeysActiveToolStripMenuItem
            // 
            this.hotkeysActiveToolStripMenuItem.Checked = true;
            this.hotkeysActiveToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hotkeysActiveToolStripMenuItem.Name = "hotkeysActiveToolStripMenuItem";
            this.hotkeysActiveToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.hotkeysActiveToolStripMenuItem.Text = "Hotkeys active";
            this.hotkeysActiveToolStripMenuItem.Click += new System.EventHandler(this.hotkeysActiveToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // playlistsToolStripMenuItem
            // 
            this.playlistsToolStripMenuItem.Name = "playlistsToolStripMenuItem";
            this.playlistsToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.playlistsToolStripMenuItem.Text = "Playlists";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Image = global::WinampQuickSkip.Properties.Resources.exit_32x32;
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // SongPollTimer
            // 
            this.SongPollTimer.Enabled = true;
            this.SongPollTimer.Interval = 500;
            this.SongPollTimer.Tick += new System.EventHandler(this.SongPollTimer_Tick);
            // 
            // cmdPLBrowse
            // 
            this.cmdPLBrowse.Location = new System.Drawing.Point(358, 17);
            this.cmdPLBrowse.Name = "cmdPLBrowse";
            this.cmdPLBrowse.Size = new System.Drawing.Size(25, 23);
            this.cmdPLBrowse.TabIndex = 1;
            this.cmdPLBrowse.Text = "...";
            this.toolTip1.SetToolTip(this.cmdPLBrowse, "Browse");
            this.cmdPLBrowse.UseVisualStyleBackColor = true;
            this.cmdPLBrowse.Click += new System.EventHandler(this.cmdPLBrowse_Click);
            // 
            // txtPLPath
            // 
            this.txtPLPath.Location = new System.Drawing.Point(82, 19);
            this.txtPLPath.Name = "txtPLPath";
            this.txtPLPath.Size = new System.Drawing.Size(270, 20);
            this.txtPLPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Playlists Folder";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(322, 81);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(60, 23);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(256, 81);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(60, 23);
            this.cmdOK.TabIndex = 5;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cbHotekeys
            // 
            this.cbHotekeys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbHotekeys.FormattingEnabled = true;
            this.cbHotekeys.Items.AddRange(new object[] {
            "Next",
            "Previous",
            "Remove",
            "UndoRemove",
            "Replay",
            "Pause"});
            this.cbHotekeys.Location = new System.Drawing.Point(82, 50);
            this.cbHotekeys.Name = "cbHotekeys";
            this.cbHotekeys.Size = new System.Drawing.Size(121, 21);
            this.cbHotekeys.TabIndex = 6;
            this.cbHotekeys.SelectedIndexChanged += new System.EventHandler(this.cbHotekeys_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Hotkeys";
            // 
            // txtHotkeys
            // 
            this.txtHotkeys.Location = new System.Drawing.Point(209, 50);
            this.txtHotkeys.Name = "txtHotkeys";
            this.txtHotkeys.Size = new System.Drawing.Size(143, 20);
            this.txtHotkeys.TabIndex = 2;
            this.txtHotkeys.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHotkeys_KeyDown);
            this.txtHotkeys.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHotkeys_KeyPress);
            this.txtHotkeys.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtHotkeys_KeyUp);
            // 
            // btnDefaults
            // 
            this.btnDefaults.Image = global::WinampQuickSkip.Properties.Resources.undo_16x16;
            this.btnDefaults.Location = new System.Drawing.Point(358, 50);
            this.btnDefaults.Name = "btnDefaults";
            this.btnDefaults.Size = new System.Drawing.Size(25, 23);
            this.btnDefaults.TabIndex = 8;
            this.toolTip1.SetToolTip(this.btnDefaults, "Restore Defaults");
            this.btnDefaults.UseVisualStyleBackColor = true;
            this.btnDefaults.Click += new System.EventHandler(this.btnDefaults_Click);
            // 
            // toggleMuteToolStripMenuItem
            // 
            this.toggleMuteToolStripMenuItem.Checked = true;
            this.toggleMuteToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toggleMuteToolStripMenuItem.Name = "toggleMuteToolStripMenuItem";
            this.toggleMuteToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.toggleMuteToolStripMenuItem.Text = "Toggle Mute";
            this.toggleMuteToolStripMenuItem.Click += new System.EventHandler(this.toggleMuteToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 116);
            this.ControlBox = false;
            this.Controls.Add(this.btnDefaults);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cbHotekeys);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.txtHotkeys);
            this.Controls.Add(this.txtPLPath);
            this.Controls.Add(this.cmdPLBrowse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WinampQuickSkip Settings";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.VisibleChanged += new System.EventHandler(this.Form1_VisibleChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ToolStripMenuItem toggleMuteToolStripMenuItem;
    }
}
