using System;
using System.Windows.Forms;

namespace WinampQuickSkip
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            lblVersion.Text = "Version " + typeof(AboutForm).Assembly.GetName().Version;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
