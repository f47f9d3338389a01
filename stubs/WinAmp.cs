// Stand-in for the WinAmpControl library and the player it drives. The real library sends window
// messages to a running player, which these machines don't have; this class is the player itself,
// in this process, holding a real playlist. Only the members that Form1 calls are here.
using System;
using System.Collections.Generic;
using System.IO;

namespace WinAmpControl
{
    public class WinAmp
    {
        public enum Commands { PlayPrev, PlayNextNoPlaylist, PlayPrevNoPlaylist }

        public enum PlayStatus { Stopped, Playing, Paused }

        class Entry
        {
            public string Path, Title;
            public int Length;

            public Entry(string path, string title, int length)
            {
                Path = path;
                Title = title ?? System.IO.Path.GetFileNameWithoutExtension(path);
                Length = length;
            }
        }

        List<Entry> playlist = new List<Entry>();
        int current;
        PlayStatus status;
        double played;      // seconds of the current entry played before the last Play
        DateTime resumed;

        // The player's program; the player writes Winamp.m3u beside it.
        public string WinAmpPath
        {
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Winamp"), "winamp.exe"); }
        }

        public void Start()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(WinAmpPath));
            ClearPlaylist();
        }

        public void ClearPlaylist()
        {
            playlist.Clear();
            current = 0;
            status = PlayStatus.Stopped;
        }

        // Appends the entries of an .m3u file; #EXTINF:seconds,title gives the title and length of
        // the path that follows it.
        public void LoadPlaylist(string path)
        {
            if (!File.Exists(path))
                return;

            string title = null;
            int length = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                int comma = line.IndexOf(',');
                if (line.StartsWith("#EXTINF:") && comma > 0)
                {
                    int.TryParse(line.Substring(8, comma - 8), out length);
                    title = line.Substring(comma + 1);
                }
                else if (line.Trim().Length > 0 && !line.StartsWith("#"))
                {
                    playlist.Add(new Entry(Path.Combine(Path.GetDirectoryName(path), line.Trim()), title, length));
                    title = null;
                    length = 0;
                }
            }
        }

        public void EnqueueFile(string path)
        {
            playlist.Add(new Entry(path, null, 0));
        }

        public void SendCommandMessage(Commands command)
        {
            Advance();
            if (playlist.Count == 0)
                return;

            if (command == Commands.PlayNextNoPlaylist)
                current = (current + 1) % playlist.Count;
            else if (command == Commands.PlayPrev)
                current = (current + playlist.Count - 1) % playlist.Count;

            status = PlayStatus.Stopped;
            Play();
        }

        public string SongTitle
        {
            get { return Current == null ? "" : Current.Title; }
        }

        public PlayStatus Status
        {
            get
            {
                Advance();
                return status;
            }
        }

        public void Play()
        {
            if (status == PlayStatus.Stopped)
                played = 0;
            if (status != PlayStatus.Playing)
                resumed = DateTime.Now;
            status = PlayStatus.Playing;
        }

        public void Pause()
        {
            played = TrackPosition;
            status = PlayStatus.Paused;
        }

        public string GetCurrentTrackFilePath()
        {
            return Current == null ? "" : Current.Path;
        }

        public double TrackPosition
        {
            get
            {
                Advance();
                return Played;
            }
        }

        public int TrackLength
        {
            get { return Current == null ? 0 : Current.Length; }
        }

        // The playlist editor's window: wParam 100 asks for the current index, 104 deletes entry
        // lParam. Deleting the current entry steps back, so that the next track is the one after it.
        public int SendCustomMessageToPE(int msg, int wParam, int lParam)
        {
            Advance();
            if (msg == 0x400 && wParam == 100)
                return current;
            if (msg == 0x400 && wParam == 104 && lParam >= 0 && lParam < playlist.Count)
            {
                playlist.RemoveAt(lParam);
                if (lParam <= current)
                    current--;
            }
            return 0;
        }

        // The main window: lParam 120 writes the playlist to Winamp.m3u, WM_SYSCOMMAND SC_CLOSE
        // shuts the player down.
        public int SendCustomMessage(int msg, int wParam, int lParam)
        {
            if (msg == 0x400 && lParam == 120)
            {
                List<string> lines = new List<string>();
                lines.Add("#EXTM3U");
                foreach (Entry entry in playlist)
                {
                    lines.Add("#EXTINF:" + entry.Length + "," + entry.Title);
                    lines.Add(entry.Path);
                }
                File.WriteAllLines(Path.Combine(Path.GetDirectoryName(WinAmpPath), "Winamp.m3u"), lines.ToArray());
            }
            else if (msg == 0x0112 && wParam == 0xF060)
            {
                ClearPlaylist();
            }
            return 0;
        }

        Entry Current
        {
            get
            {
                Advance();
                return current >= 0 && current < playlist.Count ? playlist[current] : null;
            }
        }

        // Seconds of the current entry played so far.
        double Played
        {
            get { return status == PlayStatus.Playing ? played + (DateTime.Now - resumed).TotalSeconds : played; }
        }

        // Goes on to the next entry when the current one has played to its end, and stops after
        // the last one.
        void Advance()
        {
            while (status == PlayStatus.Playing && current >= 0 && current < playlist.Count && playlist[current].Length > 0
                && Played >= playlist[current].Length)
            {
                resumed = resumed.AddSeconds(playlist[current].Length - played);
                played = 0;
                current++;
            }
            if (current == playlist.Count && current > 0)
            {
                current--;
                status = PlayStatus.Stopped;
            }
        }
    }
}
