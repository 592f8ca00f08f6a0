/*
 * Collects a licence key, trims it, and writes it to the key file and ends the dialog with OK only
 * after the licence server accepts it in registration mode.
 */
namespace RMSup
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the licence key. A key the licence server accepts is stored and the dialog ends with
    /// OK; an empty or refused key is told and the dialog stays; キャンセル ends it.
    /// </summary>
    public class F_setkey : Form
    {
        private IContainer components = null;
        private C_keyctrl keyCtrl = new C_keyctrl();
        private Label label1;
        private TextBox tB_key;
        private Button btn_OK;
        private Button btn_Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tB_key = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(173, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ライセンスキーを入力してください。";
            this.tB_key.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tB_key.Location = new System.Drawing.Point(14, 36);
            this.tB_key.MaxLength = 64;
            this.tB_key.Name = "tB_key";
            this.tB_key.Size = new System.Drawing.Size(330, 19);
            this.tB_key.TabIndex = 1;
            this.btn_OK.Location = new System.Drawing.Point(188, 68);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 25);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(269, 68);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(358, 105);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.tB_key);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_setkey";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ライセンスキー登録";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public F_setkey()
        {
            this.InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            string key = this.tB_key.Text.Trim();
            if (key.Length == 0)
            {
                MessageBox.Show("ライセンスキーが入力されていません。", "ライセンスキー登録", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Mode 0 registers a key. A network error also counts as a refusal, so the user is
            // asked to enter the key again instead of being shown the error.
            if (!this.keyCtrl.Check(key, 0))
            {
                MessageBox.Show("ライセンスキーが認証されませんでした。\nキーを確認の上、再度入力してください。", "ライセンスキー登録", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            this.keyCtrl.WriteKeyFile(key);
            // Setting DialogResult closes the modal dialog; the key is written first, so the file
            // exists by the time the caller sees OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
