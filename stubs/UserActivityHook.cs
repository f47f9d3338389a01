// Stand-in for the global keyboard hook (UserActivityHook), which hooks Windows' keyboard. Here the
// keys come from the program's standard input: one Keys value a line, written the way
// Keys.ToString() writes it ("F12", "F12, Control"), raised as KeyDown on the UI thread while the
// keyboard hook is started and ignored while it is stopped.
using System;
using System.Threading;
using System.Windows.Forms;

namespace WinampQuickSkip
{
    public class UserActivityHook
    {
        public event KeyEventHandler KeyDown;

        bool keyboardHooked;
        SynchronizationContext uiContext;

        public UserActivityHook(bool installMouseHook, bool installKeyboardHook)
        {
            uiContext = SynchronizationContext.Current;
            Start(installMouseHook, installKeyboardHook);

            Thread reader = new Thread(ReadKeys);
            reader.IsBackground = true;
            reader.Start();
        }

        public void Start(bool installMouseHook, bool installKeyboardHook)
        {
            keyboardHooked = installKeyboardHook;
        }

        public void Stop()
        {
            keyboardHooked = false;
        }

        void ReadKeys()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                try
                {
                    uiContext.Post(RaiseKeyDown, Enum.Parse(typeof(Keys), line));
                }
                catch (ArgumentException)
                {
                    Console.Error.WriteLine("not a key: " + line);
                }
            }
        }

        void RaiseKeyDown(object keys)
        {
            if (keyboardHooked && KeyDown != null)
                KeyDown(this, new KeyEventArgs((Keys)keys));
        }
    }
}
