// Stand-in for the shell's opening of a web page. Form1 opens its pages with Process.Start and
// UseShellExecute; Mono on Linux is meant to hand such an address to xdg-open, but the Mono of
// these machines never runs it and fails with "Cannot find the specified file". This Process, in
// Form1's own namespace, takes the place of System.Diagnostics.Process there and runs xdg-open
// itself (stubs/xdg-open, the browser's stand-in, when stubs/ is first on PATH).
namespace WinampQuickSkip
{
    class Process : System.Diagnostics.Process
    {
        public new bool Start()
        {
            if (StartInfo.UseShellExecute)
            {
                StartInfo.Arguments = "\"" + StartInfo.FileName + "\"";
                StartInfo.FileName = "xdg-open";
                StartInfo.UseShellExecute = false;
            }
            return base.Start();
        }
    }
}
