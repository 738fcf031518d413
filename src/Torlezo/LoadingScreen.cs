using System.Windows.Forms;

namespace Torlezo
{
    /// <summary>
    /// The borderless splash that PleaseWait shows while the building parts are collected.
    /// </summary>
    public class LoadingScreen : Form
    {
        public LoadingScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = System.Drawing.Color.FromArgb(243, 243, 242);
            ClientSize = new System.Drawing.Size(200, 200);
            ShowInTaskbar = false;
            Controls.Add(new PictureBox
            {
                Image = Properties.Resources.Final_1,
                Dock = DockStyle.Fill,
                SizeMode = PictureBoxSizeMode.CenterImage
            });
        }
    }
}
