/*
 * Hosts a popup page in a browser control docked to fill the 800×600 client area, and turns the
 * form's FormClosing into the MyFormClosing event so the opener learns that the popup is going
 * away.
 */
namespace RMSup
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A popup of the item-admin site (the directory-ID search), opened from axWebB2's NewWindow2.
    /// MyFormClosing tells the opener that the popup closed.
    /// </summary>
    public class F_NewWindow : Form
    {
        private IContainer components = null;
        public AxSHDocVw.AxWebBrowser axWeb1;

        public event EventHandler MyFormClosing;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.axWeb1 = new AxSHDocVw.AxWebBrowser();
            this.axWeb1.BeginInit();
            this.SuspendLayout();
            this.axWeb1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axWeb1.Enabled = true;
            this.axWeb1.Location = new System.Drawing.Point(0, 0);
            this.axWeb1.Name = "axWeb1";
            this.axWeb1.Size = new System.Drawing.Size(800, 600);
            this.axWeb1.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.axWeb1);
            this.Name = "F_NewWindow";
            this.Text = "全商品ディレクトリID検索";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.F_NewWindow_FormClosing);
            this.axWeb1.EndInit();
            this.ResumeLayout(false);
        }

        public F_NewWindow()
        {
            this.InitializeComponent();
        }

        private void F_NewWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Raised before the close is final, whatever e.Cancel holds, and the field is null
            // when no opener subscribed.
            if (this.MyFormClosing != null)
                this.MyFormClosing(this, EventArgs.Empty);
        }
    }
}
