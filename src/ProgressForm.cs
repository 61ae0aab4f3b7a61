using System.Drawing;
using System.Windows.Forms;

namespace WebShopSync
{
    /// <summary>
    /// A small modeless window that tells what a long job is doing; the job updates it between
    /// its steps and closes it when done.
    /// </summary>
    public class ProgressForm : Form
    {
        private readonly Label lblMessage;

        public ProgressForm(string message)
        {
            lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = message };
            var bar = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 18 };
            Controls.Add(lblMessage);
            Controls.Add(bar);
            Text = "لطفا صبر کنید";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            Font = new Font("Tahoma", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 90);
        }

        public void UpdateMessage(string message)
        {
            lblMessage.Text = message;
            lblMessage.Refresh();
        }
    }
}
