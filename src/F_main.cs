/*
 * Main window with a single button that opens the product editor as a modal dialog.
 */
namespace RMSup
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The main window: opens the product editor.
    /// </summary>
    public class F_main : Form
    {
        private IContainer components = null;
        private Button btn_FormEdit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_FormEdit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.btn_FormEdit.Location = new System.Drawing.Point(20, 20);
            this.btn_FormEdit.Name = "btn_FormEdit";
            this.btn_FormEdit.Size = new System.Drawing.Size(200, 40);
            this.btn_FormEdit.TabIndex = 0;
            this.btn_FormEdit.Text = "商品ページ　新規登録／編集";
            this.btn_FormEdit.UseVisualStyleBackColor = true;
            this.btn_FormEdit.Click += new System.EventHandler(this.btn_FormEdit_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(240, 80);
            this.Controls.Add(this.btn_FormEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "F_main";
            this.Text = "RMSup";
            this.ResumeLayout(false);
        }

        public F_main()
        {
            this.InitializeComponent();
        }

        private void btn_FormEdit_Click(object sender, EventArgs e)
        {
            // This window is passed to the editor; the using block disposes it after the dialog
            // closes, so each click builds a fresh editor.
            using (F_FormEdit fFormEdit = new F_FormEdit(this))
            {
                fFormEdit.ShowDialog();
            }
        }
    }
}
