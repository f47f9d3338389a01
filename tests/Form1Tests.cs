using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WinampQuickSkip;
using WinampQuickSkip.Properties;
using WinAmpControl;
using Xunit;

// Each test drives a real Form1, made as Program.Main makes it, with no settings saved, a
// playlists folder of its own and the stand-ins of stubs/ for the player, the hook and the mute.
public class Form1Tests : IDisposable
{
    string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    Form1 form;

    public Form1Tests()
    {
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "Rock.m3u"), "#EXTM3U\n#EXTINF:200,Alpha Song\n/music/a.mp3\n#EXTINF:125,Beta Song\n/music/b.mp3\n/music/Gamma.mp3\n");
        File.WriteAllText(Path.Combine(folder, "Jazz.m3u"), "/music/j1.mp3\n");
        // Each test starts as a first run, with no user settings saved; Mono keeps them in
        // <local application data>/<company>/<program>_<evidence>/user.config.
        Assembly runner = Assembly.GetEntryAssembly();
        DirectoryInfo company = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(runner, typeof(AssemblyCompanyAttribute))).Company));
        foreach (DirectoryInfo store in company.GetDirectories(Path.GetFileName(runner.Location) + "_*"))
            File.Delete(Path.Combine(store.FullName, "user.config"));
        Settings.Default.Reload();
        Settings.Default.PlaylistsFolder = folder;
        Settings.Default.CurrentPlaylist = "Rock";
    }

    public void Dispose()
    {
        form.Dispose();
        Directory.Delete(folder, true);
    }

    [Fact]
    public void StartBuildsThePlaylistsMenuChecksTheCurrentOneTogglesMuteAndLoadsIt()
    {
        bool muted = Muted();
        Start();

        Assert.Equal(new[] { "Jazz", "Rock" }, Playlists().Select(item => item.Text).OrderBy(text => text));
        Assert.Equal("Rock", Playlists().Single(item => item.Checked).Text);
        Assert.NotEqual(muted, Muted());
        Assert.Equal("Alpha Song", Player.SongTitle);
        Assert.False(form.Visible);
    }

    [Fact]
    public void StartFallsBackToTheFirstPlaylistToMyDocumentsAndToDefault()
    {
        Settings.Default.CurrentPlaylist = "Gone";
        Start();
        Assert.Equal(Playlists()[0].Text, Settings.Default.CurrentPlaylist);
        Assert.True(Playlists()[0].Checked);
        form.Dispose();

        // The run's home, My Documents here, holds no .m3u.
        Settings.Default.PlaylistsFolder = Path.Combine(folder, "missing");
        Start();
        Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Settings.Default.PlaylistsFolder);
        Assert.Equal("Default", Playlists().Single(item => item.Checked).Text);
        Assert.Equal("Default", Settings.Default.CurrentPlaylist);
        Assert.Equal("", Player.SongTitle);
    }

    [Fact]
    public void NextPlaysTheNextTrackAndShowsItsTitle()
    {
        Start();
        Press(Keys.F12);
        Assert.Equal("Beta Song", Player.SongTitle);
        Assert.Equal("Beta Song", Balloon);
    }

    [Fact]
    public void PreviousHeldWithControlGoesBackAndDoesNotAlsoSkip()
    {
        Start();
        Press(Keys.F12);
        Press(Keys.F12 | Keys.Control);
        Assert.Equal("Alpha Song", Player.SongTitle);
        Assert.Equal("Alpha Song", Balloon);
    }

    [Fact]
    public void ReplayPlaysTheCurrentTrackAgainFromItsStart()
    {
        Start();
        Press(Keys.F12);
        Thread.Sleep(1100);
        Assert.True(Player.TrackPosition >= 1);
        Press(Keys.F11);
        Assert.Equal("Beta Song", Player.SongTitle);
        Assert.True(Player.TrackPosition < 1);
    }

    [Fact]
    public void PauseTogglesBetweenPausedAndPlaying()
    {
        Start();
        Press(Keys.F12);
        Press(Keys.F4);
        Assert.Equal(WinAmp.PlayStatus.Paused, Player.Status);
        Assert.Equal("Paused", Balloon);
        Press(Keys.F4);
        Assert.Equal(WinAmp.PlayStatus.Playing, Player.Status);
        Assert.Equal("Playing", Balloon);
    }

    [Fact]
    public void RemoveDropsThePlayingTrackFromThePlaylistFileAndPlaysTheNext()
    {
        Start();
        Press(Keys.F12);
        Press(Keys.F6);
        Assert.Equal("Gamma", Player.SongTitle);
        Assert.Equal("Gamma (prev track removed)", Balloon);
        Assert.Equal(new[] { "/music/a.mp3", "/music/Gamma.mp3" }, Paths("Rock"));
    }

    [Fact]
    public void UndoRemovePutsTheRemovedFileBackAtTheEndOnce()
    {
        Start();
        Press(Keys.F6);
        Press(Keys.F6 | Keys.Control);
        Assert.Equal("Undo remove track!", Balloon);
        Press(Keys.F6 | Keys.Control);
        Assert.Equal(new[] { "/music/b.mp3", "/music/Gamma.mp3", "/music/a.mp3" }, Paths("Rock"));
    }

    [Fact]
    public void PollTimerShowsTheTitleWhenThePlayerMovesOn()
    {
        File.WriteAllText(Path.Combine(folder, "Rock.m3u"), "#EXTINF:1,Short\n/music/s.mp3\n#EXTINF:60,Long\n/music/l.mp3\n");
        Start();
        Press(Keys.F4);
        Pump(3000, () => Balloon == "Long");
        Assert.Equal("Long", Balloon);
    }

    [Fact]
    public void TrayTooltipShowsElapsedOfLength()
    {
        Start();
        Press(Keys.F12);
        Press(Keys.F4);
        Invoke("notifyIcon1_MouseMove", null, null);
        Assert.Equal("Elapsed: 0:00 of 2:05", Field<NotifyIcon>("notifyIcon1").Text);
    }

    [Fact]
    public void SettingsWindowRecordsAHotkeyBrowsesAndSavesOnOk()
    {
        Start();
        Click("settingsToolStripMenuItem");
        TextBox hotkey = Field<TextBox>("txtHotkeys");
        Assert.True(form.Visible);
        Assert.Equal(folder, Field<TextBox>("txtPLPath").Text);
        Assert.Equal("F12", hotkey.Text);

        Field<ComboBox>("cbHotekeys").SelectedItem = "Previous";
        Assert.Equal("F12, Control", hotkey.Text);
        Invoke("txtHotkeys_KeyDown", hotkey, new KeyEventArgs(Keys.F10 | Keys.Control));
        Assert.Equal("F10, Control", hotkey.Text);
        Field<ComboBox>("cbHotekeys").SelectedItem = "Next";
        Field<ComboBox>("cbHotekeys").SelectedItem = "Previous";
        Assert.Equal("F10, Control", hotkey.Text);

        Field<TextBox>("txtPLPath").Text = "";
        AnswerDialogs(() => Field<Button>("cmdPLBrowse").PerformClick());
        Assert.Equal(folder, Field<TextBox>("txtPLPath").Text);

        Assert.Equal(1, AnswerDialogs(() => Field<Button>("cmdOK").PerformClick()));
        Assert.False(form.Visible);
        Settings.Default.Reload();
        Assert.Equal(Keys.F10 | Keys.Control, Settings.Default.Previous);
        Assert.Equal(folder, Settings.Default.PlaylistsFolder);
    }

    [Fact]
    public void SettingsOkRefusesAMissingFolderCancelDropsEditsAndDefaultsComeBack()
    {
        Settings.Default.Next = Keys.F9;
        Settings.Default.Save();
        Start();
        Click("settingsToolStripMenuItem");
        Invoke("txtHotkeys_KeyDown", Field<TextBox>("txtHotkeys"), new KeyEventArgs(Keys.F8));
        Field<TextBox>("txtPLPath").Text = Path.Combine(folder, "missing");
        Assert.Equal(1, AnswerDialogs(() => Field<Button>("cmdOK").PerformClick()));
        Assert.True(form.Visible);
        Settings.Default.Reload();
        Assert.Equal(Keys.F9, Settings.Default.Next);

        Field<Button>("cmdCancel").PerformClick();
        Assert.False(form.Visible);
        Click("settingsToolStripMenuItem");
        Field<TextBox>("txtPLPath").Text = folder;
        AnswerDialogs(() => Field<Button>("cmdOK").PerformClick());
        Settings.Default.Reload();
        Assert.Equal(Keys.F9, Settings.Default.Next);

        Click("settingsToolStripMenuItem");
        Field<Button>("btnDefaults").PerformClick();
        Assert.Equal("F12", Field<TextBox>("txtHotkeys").Text);
        AnswerDialogs(() => Field<Button>("cmdOK").PerformClick());
        Settings.Default.Reload();
        Assert.Equal(Keys.F12, Settings.Default.Next);
    }

    [Fact]
    public void ChoosingAPlaylistSavesTheCurrentLoadsTheChosenChecksAndRemembersIt()
    {
        Settings.Default.CurrentPlaylist = "Jazz";
        Start();
        Assert.Equal("j1", Player.SongTitle);

        Playlists().Single(item => item.Text == "Rock").PerformClick();
        Assert.StartsWith("#EXTM3U", File.ReadAllText(Path.Combine(folder, "Jazz.m3u")));
        Assert.Equal("Alpha Song", Player.SongTitle);
        Assert.Equal("Rock", Playlists().Single(item => item.Checked).Text);
        Settings.Default.Reload();
        Assert.Equal("Rock", Settings.Default.CurrentPlaylist);

        // A folder changed in settings waits for a restart: the menu's playlists still load.
        Click("settingsToolStripMenuItem");
        Field<TextBox>("txtPLPath").Text = Path.GetTempPath();
        AnswerDialogs(() => Field<Button>("cmdOK").PerformClick());
        Playlists().Single(item => item.Text == "Jazz").PerformClick();
        Assert.Equal("j1", Player.SongTitle);
    }

    [Fact]
    public void HotkeysActiveStopsAndStartsTheKeysOfTheHook()
    {
        KeyInput keys = new KeyInput();
        Console.SetIn(keys);
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        Start();

        Click("hotkeysActiveToolStripMenuItem");
        keys.Type("F12");
        Pump(700, () => false);
        Assert.Equal("Alpha Song", Player.SongTitle);

        Click("hotkeysActiveToolStripMenuItem");
        keys.Type("F12");
        Pump(3000, () => Player.SongTitle != "Alpha Song");
        Assert.Equal("Beta Song", Player.SongTitle);
    }

    [Fact]
    public void ToggleMuteFlipsAndSavesTheSetting()
    {
        Start();
        Click("toggleMuteToolStripMenuItem");
        Assert.False(Field<ToolStripMenuItem>("toggleMuteToolStripMenuItem").Checked);
        Settings.Default.Reload();
        Assert.False(Settings.Default.ToggleMute);
    }

    [Fact]
    public void HelpAndGetLatestVersionOpenTheirPagesInTheBrowser()
    {
        string browser = Path.Combine(folder, "xdg-open"), opened = Path.Combine(folder, "opened");
        File.WriteAllText(browser, "#!/bin/sh\necho \"$1\" >> " + opened + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + browser).WaitForExit();
        Environment.SetEnvironmentVariable("PATH", folder + ":" + Environment.GetEnvironmentVariable("PATH"));
        Start();

        Click("helpToolStripMenuItem");
        Pump(3000, () => File.Exists(opened));
        Click("getLatestVersionToolStripMenuItem");
        Pump(3000, () => File.ReadAllLines(opened).Length == 2);
        Assert.Contains("docman", File.ReadAllLines(opened)[0]);
        Assert.Contains("showfiles", File.ReadAllLines(opened)[1]);
    }

    [Fact]
    public void AboutOpensTheAboutWindowWhichItsButtonCloses()
    {
        Start();
        Click("aboutToolStripMenuItem");
        AboutForm about = Application.OpenForms.OfType<AboutForm>().Single();
        Assert.True(about.Visible);
        about.AcceptButton.PerformClick();
        Assert.True(about.IsDisposed);
    }

    [Fact]
    public void CloseRestoresMuteSavesSettingsAndPlaylistAndShutsThePlayerDown()
    {
        bool muted = Muted();
        Settings.Default.CurrentPlaylist = "Jazz";
        // Close ends the message loop of its thread, so it gets a thread of its own.
        Thread ui = new Thread(() =>
        {
            Start();
            // The mute that start applied is restored even when the option is turned off since.
            Click("toggleMuteToolStripMenuItem");
            Click("closeToolStripMenuItem");
        });
        ui.Start();
        ui.Join();

        Assert.Equal(muted, Muted());
        Assert.True(form.IsDisposed);
        Assert.Equal("", Player.SongTitle);
        Assert.StartsWith("#EXTM3U", File.ReadAllText(Path.Combine(folder, "Jazz.m3u")));
        Settings.Default.Reload();
        Assert.Equal(folder, Settings.Default.PlaylistsFolder);
    }

    void Start()
    {
        form = new Form1();
    }

    T Field<T>(string name)
    {
        return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    void Invoke(string handler, object sender, EventArgs e)
    {
        typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { sender, e });
    }

    WinAmp Player { get { return Field<WinAmp>("wa"); } }

    string Balloon { get { return Field<NotifyIcon>("notifyIcon1").BalloonTipText; } }

    ToolStripMenuItem[] Playlists()
    {
        return Field<ToolStripMenuItem>("playlistsToolStripMenuItem").DropDownItems.Cast<ToolStripMenuItem>().ToArray();
    }

    void Click(string item)
    {
        Field<ToolStripItem>(item).PerformClick();
    }

    void Press(Keys keys)
    {
        form.MyKeyDown(null, new KeyEventArgs(keys));
    }

    string[] Paths(string playlist)
    {
        return File.ReadAllLines(Path.Combine(folder, playlist + ".m3u")).Where(line => !line.StartsWith("#")).ToArray();
    }

    static void Pump(int milliseconds, Func<bool> done)
    {
        for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end && !done(); Thread.Sleep(20))
            Application.DoEvents();
    }

    // Answers OK to each dialog or message box that the action shows, and counts them.
    static int AnswerDialogs(Action action)
    {
        int shown = 0;
        using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer())
        {
            answer.Interval = 50;
            answer.Tick += delegate
            {
                foreach (Form dialog in new ArrayList(Application.OpenForms))
                    if (dialog.Modal && dialog.DialogResult == DialogResult.None)
                    {
                        shown++;
                        dialog.DialogResult = DialogResult.OK;
                    }
            };
            answer.Start();
            action();
        }
        return shown;
    }

    // The mute stand-in answers each toggle with the new state: two toggles read it and leave it.
    static bool Muted()
    {
        IntPtr now = Form1.SendMessageW(IntPtr.Zero, 0x319, IntPtr.Zero, (IntPtr)0x80000);
        Form1.SendMessageW(IntPtr.Zero, 0x319, IntPtr.Zero, (IntPtr)0x80000);
        return now == IntPtr.Zero;
    }

    // The program's standard input, from which the hook's stand-in reads its keys.
    class KeyInput : TextReader
    {
        BlockingCollection<string> lines = new BlockingCollection<string>();

        public void Type(string line)
        {
            lines.Add(line);
        }

        public override string ReadLine()
        {
            return lines.Take();
        }
    }
}
