/*
 * Runs as a tray utility that drives a media player through global hotkeys and keeps named .m3u
 * playlists in a chosen folder. The constructor resolves the playlists folder, builds the
 * Playlists submenu, may toggle system mute, starts the player and loads the selected playlist. A
 * keyboard hook feeds MyKeyDown, which maps key combinations stored in settings to player
 * commands; a 500 ms timer re-arms that hook and shows a balloon when the title changes. The
 * settings window collects hotkey edits in ht until OK writes them to settings. SavePlaylist
 * copies the player's saved list back over the current .m3u file.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;

namespace WinampQuickSkip
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Used only with WM_APPCOMMAND to toggle system mute, with the form's own handle as both
        /// target and source window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        public static extern IntPtr SendMessageW(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        UserActivityHook actHook;
        WinAmpControl.WinAmp wa;

        /// <summary>
        /// lastTitle is the last title announced, so each change is announced once; lastRemovedPath
        /// holds one removed track for undo, empty when there is none; sCurrentFolder is fixed at
        /// startup and used for every playlist path.
        /// </summary>
        string lastTitle, lastRemovedPath, sCurrentFolder;
        /// <summary>
        /// True only when startup sent the mute toggle, so close knows to send it again.
        /// </summary>
        bool bMuted;

        /// <summary>
        /// Pending hotkey edits, keyed by setting name ("Next", "Pause" and so on) with Keys
        /// values; empty until a key is captured or defaults are restored.
        /// </summary>
        Hashtable ht;

        const int APPCOMMAND_VOLUME_MUTE = 0x80000;
        const int WM_APPCOMMAND = 0x319;
        
        public Form1()
        {
            InitializeComponent();

            // Starting empty makes the first timer tick announce any title already playing.
            lastTitle = "";
            lastRemovedPath = "";
            // Set when a playlist file name matches the saved CurrentPlaylist; otherwise the first
            // entry is selected instead.
            bool bFoundCurrPL = false;

            ht = new Hashtable();

            //es prva pokretacka, uzmi my doc it of the box da imam default za playliste
            if (WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder.Length == 0)
            {
                WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            //provjeri da li folder postoji, ako ne- my doc
            if (!Directory.Exists(WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder))
            {
                // Also covers a folder deleted since the last run; both fallbacks change only the
                // in-memory setting until something calls Save.
                WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            sCurrentFolder = WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder;

            string[] files = Directory.GetFiles(sCurrentFolder, "*.m3u");

            foreach (string file in files)
            {
                // Menu text is the bare file name without extension, e.g. "C:\Music\Rock.m3u"
                // becomes "Rock"; the same text later rebuilds the file path.
                ToolStripMenuItem plMenu = new ToolStripMenuItem(Path.GetFileName(Path.ChangeExtension(file, null)));
                plMenu.Click += new EventHandler(playlistToolStripMenuItem_Click);

                //ako se poklapa onda checkni ga
                if (string.Compare(plMenu.Text, WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist) == 0)
                {
                    // The comparison is case-sensitive, so a saved "rock" does not match a file
                    // "Rock.m3u" and the first entry gets checked instead.
                    plMenu.Checked = true;
                    bFoundCurrPL = true;
                }

                playlistsToolStripMenuItem.DropDownItems.Add(plMenu);
            }

            //nema niti jednog playlist-a? stavi default i on je selektovan
            if (playlistsToolStripMenuItem.DropDownItems.Count == 0)
            {
                // With no .m3u files, a single "Default" entry is added; its file does not exist
                // yet, so the load below is skipped until SavePlaylist writes Default.m3u.
                ToolStripMenuItem plMenu = new ToolStripMenuItem("Default");
                plMenu.Click += new EventHandler(playlistToolStripMenuItem_Click);
                plMenu.Checked = true;

                WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist = "Default";

                playlistsToolStripMenuItem.DropDownItems.Add(plMenu);
            }
            else
            {
                //ako nije nadjen currentPL onda selektuj prvi  u listi
                if (!bFoundCurrPL)
                {
                    // Keeps the menu and the setting in step, with exactly one entry checked.
                    WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist = playlistsToolStripMenuItem.DropDownItems[0].Text;
                    ((ToolStripMenuItem)playlistsToolStripMenuItem.DropDownItems[0]).Checked = true;
                }
            }

            actHook = new UserActivityHook(false, true);
            this.actHook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MyKeyDown);

            toggleMuteToolStripMenuItem.Checked = WinampQuickSkip.Properties.Settings.Default.ToggleMute;
            if (WinampQuickSkip.Properties.Settings.Default.ToggleMute)
            {
                // Reading Handle creates the window handle even though the form is hidden. The app
                // command toggles mute rather than setting it, so an already muted system would be
                // unmuted; closing sends the same toggle to reverse it.
                SendMessageW(this.Handle, WM_APPCOMMAND, this.Handle, (IntPtr)APPCOMMAND_VOLUME_MUTE);
                bMuted = true;
            }

            wa = new WinAmpControl.WinAmp();
            wa.Start();

            // Clearing first makes the loaded file replace whatever the player had open.
            wa.ClearPlaylist();
            // Guarded because the chosen entry may have no file yet, as with "Default".
            if (File.Exists(sCurrentFolder + "\\" + WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist + ".m3u"))
            {
                wa.LoadPlaylist(sCurrentFolder + "\\" + WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist + ".m3u");
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            txtPLPath.Text = WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder;
            // Setting the index raises cbHotekeys_SelectedIndexChanged, which fills txtHotkeys for
            // "Next".
            cbHotekeys.SelectedIndex = 0;
        }

        /// <summary>
        /// Each setting is checked in a separate if, so if two settings share a combination, every
        /// matching action runs, in the order Replay, Next, Previous, Pause, Remove, UndoRemove.
        /// </summary>
        public void MyKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            bool handle_key = false;
            // Adds the modifiers currently held, e.g. Ctrl with F12 gives Keys.F12 | Keys.Control,
            // the default for Previous.
            Keys currentKeys = e.KeyData | Control.ModifierKeys;

            if (currentKeys == WinampQuickSkip.Properties.Settings.Default.Replay)
            {
                wa.SendCommandMessage(WinAmpControl.WinAmp.Commands.PlayPrevNoPlaylist);
                handle_key = true;
            }
            if (currentKeys == WinampQuickSkip.Properties.Settings.Default.Next)
            {
                wa.SendCommandMessage(WinAmpControl.WinAmp.Commands.PlayNextNoPlaylist);
                // Updating lastTitle here keeps the next timer tick from showing a second balloon
                // for the same title.
                lastTitle = wa.SongTitle;
                if (wa.SongTitle.Length > 0)
                {
                    notifyIcon1.BalloonTipText = wa.SongTitle;
                    notifyIcon1.ShowBalloonTip(5000);
                }
                handle_key = true;
            }
            if (currentKeys == WinampQuickSkip.Properties.Settings.Default.Previous)
            {
                wa.SendCommandMessage(WinAmpControl.WinAmp.Commands.PlayPrev);
                lastTitle = wa.SongTitle;
                if (wa.SongTitle.Length > 0)
                {
                    notifyIcon1.BalloonTipText = wa.SongTitle;
                    notifyIcon1.ShowBalloonTip(5000);
                }
                handle_key = true;
            }
            if (currentKeys == WinampQuickSkip.Properties.Settings.Default.Pause)
            {
                //ako treba da se pause koristi enum
                if (wa.Status == WinAmpControl.WinAmp.PlayStatus.Playing)
                {
                    // Any status other than Playing, such as paused or stopped, goes to the else
                    // branch and calls Play.
                    wa.Pause();

                    notifyIcon1.BalloonTipText = "Paused";
                    notifyIcon1.ShowBalloonTip(5000);
                }
                else
                {
                    notifyIcon1.BalloonTipText = "Playing";
                    notifyIcon1.ShowBalloonTip(5000);
                    wa.Play();
                }
                handle_key = true;
            }
            if (currentKeys == WinampQuickSkip.Properties.Settings.Default.Remove)
            {
                // Captured before removal so UndoRemove can enqueue the same file; only the latest
                // removal is remembered.
                lastRemovedPath = wa.GetCurrentTrackFilePath();
                int i;
                // The value returned by the first message is passed as the argument of the second.
                i = wa.SendCustomMessageToPE(0x400, 100, 0);
                wa.SendCustomMessageToPE(0x400, 104, i);  //remove item
                wa.SendCommandMessage(WinAmpControl.WinAmp.Commands.PlayNextNoPlaylist);
                lastTitle = wa.SongTitle;
                if (wa.SongTitle.Length > 0)
                {
                    notifyIcon1.BalloonTipText = wa.SongTitle + " (prev track removed)";
                    notifyIcon1.ShowBalloonTip(5000);
                }
                
                // Writes the shortened list to the current .m3u file at once, so the removal
                // persists across restarts.
                SavePlaylist();
                handle_key = true;
            }
            if (currentKeys == WinampQuickSkip.Properties.Settings.Default.UndoRemove)
            {
                // After one undo the path is cleared, so a second press only saves again.
                if (lastRemovedPath.Length > 0)
                {
                    wa.EnqueueFile(lastRemovedPath);
                    lastRemovedPath = "";
                    notifyIcon1.BalloonTipText = "Undo remove track!";
                    notifyIcon1.ShowBalloonTip(5000);
                }

                SavePlaylist();
                handle_key = true;
            }
            // Tells the hook whether the combination matched one of the hotkeys.
            e.Handled = handle_key;
        }

        /// <summary>
        /// Stopped while the settings window is shown and restarted by OK or Cancel.
        /// </summary>
        private void SongPollTimer_Tick(object sender, EventArgs e)
        {
            if (hotkeysActiveToolStripMenuItem.Checked)
            {
                /* Stop() needed because of bug in the lib (probably)
                 * winamp sets the *global* hook k2sdk.ipc.9076 WM_APP message,
                 * so while winamp is running all other hooks are gone
                 */
                actHook.Stop(); 
                actHook.Start(false,true);
            }
            
            //provjeri da li se loada novi song, ako je novi prikazi balon
            if (string.Compare(lastTitle, wa.SongTitle, true) != 0)
            {
                // The compare ignores case, so a title that changes only in case shows no balloon;
                // an empty title is recorded but not shown.
                lastTitle = wa.SongTitle;
                if (wa.SongTitle.Length > 0)
                {
                    notifyIcon1.BalloonTipText = wa.SongTitle;
                    notifyIcon1.ShowBalloonTip(5000);
                }
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Nothing is saved when the folder is missing, and the window stays open with pending
            // edits kept.
            if (!Directory.Exists(txtPLPath.Text))
            {
                MessageBox.Show("Directory does not exists", "WinampQuickSkip", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (string key in ht.Keys)
            {
                // Each key of ht is a setting name, so it indexes PropertyValues directly; only
                // edited hotkeys are overwritten.
                WinampQuickSkip.Properties.Settings.Default.PropertyValues[key].PropertyValue = (Keys)ht[key];
            }

            // sCurrentFolder is not updated, so playlists keep using the old folder until restart,
            // as the message below says.
            WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder = txtPLPath.Text;

            WinampQuickSkip.Properties.Settings.Default.Save();
            // The hook is not restarted here; the next tick restarts it when hotkeys are active.
            SongPollTimer.Start();

            MessageBox.Show("Please restart WinampQuickSkip for the changes to take effect", "WinampQuickSkip", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Hide();

        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Drops pending hotkey edits; saved settings are untouched.
            ht.Clear();
            SongPollTimer.Start();
            Hide();
        }

        private void cmdPLBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browse = new FolderBrowserDialog();

            browse.SelectedPath = WinampQuickSkip.Properties.Settings.Default.PlaylistsFolder;
            browse.ShowNewFolderButton = true;

            if (browse.ShowDialog() == DialogResult.OK)
            {
                txtPLPath.Text = browse.SelectedPath;
            }
        }

        private void txtHotkeys_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking KeyPress and KeyUp as handled keeps typed characters out of the box, so its
            // text is only what KeyDown writes.
            e.Handled = true;
        }

        private void txtHotkeys_KeyUp(object sender, KeyEventArgs e)
        {
            e.Handled = true;
        }

        private void txtHotkeys_KeyDown(object sender, KeyEventArgs e)
        {
            
			// A bare Shift, Ctrl or Alt press is ignored, so capture waits for the real key while
			// the modifier is held.
			if( e.KeyCode == Keys.ShiftKey ||
				e.KeyCode == Keys.ControlKey ||
				e.KeyCode == Keys.Menu )
				return;
			
			Keys currentKeys = e.KeyData | Control.ModifierKeys;

            // Flag formatting shows combinations such as "F6, Control".
            txtHotkeys.Text = currentKeys.ToString();

            // Replaces any earlier capture for the same setting, since Hashtable.Add throws on a
            // duplicate key.
            if (ht.ContainsKey(cbHotekeys.SelectedItem.ToString()))
            {
                ht.Remove(cbHotekeys.SelectedItem.ToString());
            }

            ht.Add(cbHotekeys.SelectedItem.ToString(), currentKeys);

            e.Handled = true;
        }

        private void cbHotekeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A pending capture takes precedence over the saved value, so switching items keeps
            // unsaved edits visible.
            if (ht.ContainsKey(cbHotekeys.SelectedItem.ToString()))
            {
                txtHotkeys.Text = ht[cbHotekeys.SelectedItem.ToString()].ToString();
            }
            else
            {
                txtHotkeys.Text = WinampQuickSkip.Properties.Settings.Default.PropertyValues[cbHotekeys.SelectedItem.ToString()].PropertyValue.ToString();
            }

            txtHotkeys.Focus();
        }

        private void Form1_VisibleChanged(object sender, EventArgs e)
        {
            
            //ovim forsiram refresh. .net je nekako potajno ponekad caca prikaz ovog texboxa.
            if (Visible)
            {
                // Shows the saved value for the selected item. Stopping the timer and the hook
                // means combinations pressed in the capture box do not also drive the player, and
                // no tick restarts the hook while the window is open.
                txtHotkeys.Text = WinampQuickSkip.Properties.Settings.Default.PropertyValues[cbHotekeys.SelectedItem.ToString()].PropertyValue.ToString();
                SongPollTimer.Stop();
                actHook.Stop();
            }
        }

        //restore default hotkeys
        private void btnDefaults_Click(object sender, EventArgs e)
        {
            // Fills only the pending table; the defaults reach settings when OK is pressed, and
            // Cancel drops them.
            ht.Clear();

            ht.Add("Next", Keys.F12);
            ht.Add("Previous", Keys.F12 | Keys.Control);
            ht.Add("Remove", Keys.F6);
            ht.Add("UndoRemove", Keys.F6 | Keys.Control);
            ht.Add("Replay", Keys.F11);
            ht.Add("Pause", Keys.F4);

            cbHotekeys.SelectedIndex = 0;
            // Set directly because index 0 may already be selected, and then no change event is
            // raised.
            txtHotkeys.Text = Keys.F12.ToString();
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any failure to open the page is ignored without a message.
            try
            {
                Process process = new Process();

                process.StartInfo.UseShellExecute = true;

                process.StartInfo.FileName = "http://sourceforge.net/docman/?group_id=205586";
                process.Start();

            }
            catch (Exception)
            {
             
            }
        }

        private void getLatestVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process process = new Process();

                process.StartInfo.UseShellExecute = true;

                process.StartInfo.FileName = "http://sourceforge.net/project/showfiles.php?group_id=205586";
                process.Start();

            }
            catch (Exception)
            {

            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new window is created on each click.
            AboutForm frmAbout = new AboutForm();
            frmAbout.Show();
        }

        private void playlistToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Called before CurrentPlaylist changes, so the player's current list is written to
            // the old playlist's file.
            SavePlaylist();

            WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist = ((ToolStripMenuItem)sender).Text;

            foreach (ToolStripMenuItem plMenu in playlistsToolStripMenuItem.DropDownItems)
                plMenu.Checked = false;

            ((ToolStripMenuItem)sender).Checked = true;

            wa.ClearPlaylist();
            // Built from sCurrentFolder, as in SavePlaylist, so a folder changed in settings only
            // takes effect after a restart.
            wa.LoadPlaylist(sCurrentFolder + "\\" + WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist + ".m3u");

            // Persists the new CurrentPlaylist so the next start loads it.
            WinampQuickSkip.Properties.Settings.Default.Save();
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reverses only a toggle made at startup; changing the Toggle Mute item later does not
            // affect this.
            if (bMuted)
            {
                //need to restore it (also if hotkey closed from fullscreen app)
                SendMessageW(this.Handle, WM_APPCOMMAND, this.Handle, (IntPtr)APPCOMMAND_VOLUME_MUTE);
            }

            WinampQuickSkip.Properties.Settings.Default.Save();
            // Runs before the player is shut down, because it asks the running player to write its
            // list.
            SavePlaylist();

            Close();
            wa.SendCustomMessage(0x0112, 0xF060, 0);  //shutdown winamp - send WM_SYSCOMMAND SC_CLOSE
            Application.Exit();
        }

        private void hotkeysActiveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).Checked = !((ToolStripMenuItem)sender).Checked;

            // Always stopped first, then started only when checked; while checked, the timer also
            // re-arms it on each tick.
            actHook.Stop();
            
            if (((ToolStripMenuItem)sender).Checked)
                actHook.Start(false, true);
        }

        private void toggleMuteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ((ToolStripMenuItem)sender).Checked = !((ToolStripMenuItem)sender).Checked;

            // Only stored here; mute is applied at the next start, and bMuted keeps its startup
            // value.
            WinampQuickSkip.Properties.Settings.Default.ToggleMute = ((ToolStripMenuItem)sender).Checked;
            WinampQuickSkip.Properties.Settings.Default.Save();
        }

        private void notifyIcon1_MouseMove(object sender, MouseEventArgs e)
        {
            //tooltip od tray icon
            int min, sec, min_tot, sec_tot;

            // Seconds split into minutes and zero-padded seconds, e.g. a position of 125 and a
            // length of 185 give "Elapsed: 2:05 of 3:05".
            min = (int)wa.TrackPosition / 60;
            sec = (int)wa.TrackPosition % 60;

            min_tot = wa.TrackLength / 60;
            sec_tot = wa.TrackLength % 60;

            notifyIcon1.Text = "Elapsed: " + min + ":" + sec.ToString().PadLeft(2, '0') + " of " + min_tot + ":" + sec_tot.ToString().PadLeft(2, '0'); 
        }

        /// <summary>
        /// Asks the player to save its list, then copies the first non-empty Winamp.m3u it finds,
        /// beside the player executable or else under the user's application data Winamp folder,
        /// over the current playlist file.
        /// </summary>
        private void SavePlaylist()
        {
            // Built from CurrentPlaylist at call time, so callers must save before changing it.
            string playlistfile = sCurrentFolder + "\\" + WinampQuickSkip.Properties.Settings.Default.CurrentPlaylist + ".m3u";
            
            wa.SendCustomMessage(0x0400, 0, 120); //save playlist
            // A zero-length file counts as not found, so it never overwrites the stored playlist.
            if (File.Exists(Path.GetDirectoryName(wa.WinAmpPath) + "\\Winamp.m3u") && new FileInfo(Path.GetDirectoryName(wa.WinAmpPath) + "\\Winamp.m3u").Length > 0)
            {
                File.Copy(Path.GetDirectoryName(wa.WinAmpPath) + "\\Winamp.m3u", playlistfile, true);
            }
            else if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Winamp\\Winamp.m3u") && new FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Winamp\\Winamp.m3u").Length > 0)
            {
                File.Copy(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Winamp\\Winamp.m3u", playlistfile, true);
            }
            else
            {
                // The current playlist file stays unchanged in this case.
                notifyIcon1.BalloonTipText = "Playlist file not found!";
                notifyIcon1.ShowBalloonTip(5000);
            }
        }
    }
}
