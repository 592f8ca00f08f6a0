/*
 * Shows a template in an editable multi-line box. On 作成 it replaces the caller's box with the
 * edited text and closes with OK. The public constructor supplies the PC description template and
 * a 10240-character limit. Derived forms pass their own caption, template and limit through the
 * protected constructor, which must run InitializeComponent before it sets the label and the box.
 */
namespace RMSup
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// テンプレートから新規作成: offers a ready template text for one box of the editor. The user may
    /// edit it; 作成 writes it into the box and closes, キャンセル closes and leaves the box as it was.
    /// This form serves the PC product description; F_Template2 and F_Template3 give it their texts.
    /// </summary>
    public class F_Template : Form
    {
        /// <summary>
        /// An HTML table of five labelled rows with empty value cells for the user to fill; the
        /// CRLF breaks show each row on its own line in the multi-line box.
        /// </summary>
        private const string PcLegend =
            "<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"4\" bgcolor=\"#cccccc\">\r\n" +
            "<tr><td width=\"25%\" bgcolor=\"#eeeeee\">商品名</td><td bgcolor=\"#ffffff\"></td></tr>\r\n" +
            "<tr><td bgcolor=\"#eeeeee\">サイズ</td><td bgcolor=\"#ffffff\"></td></tr>\r\n" +
            "<tr><td bgcolor=\"#eeeeee\">素材</td><td bgcolor=\"#ffffff\"></td></tr>\r\n" +
            "<tr><td bgcolor=\"#eeeeee\">原産国</td><td bgcolor=\"#ffffff\"></td></tr>\r\n" +
            "<tr><td bgcolor=\"#eeeeee\">備考</td><td bgcolor=\"#ffffff\"></td></tr>\r\n" +
            "</table>";

        private IContainer components = null;
        private Label label1;
        private TextBox tB_Template;
        private Button btn_Create;
        private Button btn_Cancel;
        private TextBox tbox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tB_Template = new System.Windows.Forms.TextBox();
            this.btn_Create = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 12);
            this.label1.TabIndex = 0;
            this.tB_Template.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB_Template.Location = new System.Drawing.Point(14, 32);
            this.tB_Template.Multiline = true;
            this.tB_Template.Name = "tB_Template";
            this.tB_Template.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tB_Template.Size = new System.Drawing.Size(560, 300);
            this.tB_Template.TabIndex = 1;
            this.tB_Template.WordWrap = false;
            this.btn_Create.ForeColor = System.Drawing.Color.Brown;
            this.btn_Create.Location = new System.Drawing.Point(404, 342);
            this.btn_Create.Name = "btn_Create";
            this.btn_Create.Size = new System.Drawing.Size(83, 30);
            this.btn_Create.TabIndex = 2;
            this.btn_Create.Text = "作成";
            this.btn_Create.UseVisualStyleBackColor = true;
            this.btn_Create.Click += new System.EventHandler(this.btn_Create_Click);
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(491, 342);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(83, 30);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(588, 384);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Create);
            this.Controls.Add(this.tB_Template);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_Template";
            this.Text = "テンプレートから新規作成";
            this.Load += new System.EventHandler(this.F_Template_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public F_Template(TextBox tbox, Form owner)
            : this(tbox, owner, "■PC用商品説明文", PcLegend, 10240)
        {
        }

        /// <summary>
        /// caption names the box, text is the template and maxLength is the box's own limit.
        /// </summary>
        protected F_Template(TextBox tbox, Form owner, string caption, string text, int maxLength)
        {
            this.InitializeComponent();
            this.tbox = tbox;
            this.Owner = owner;
            this.label1.Text = caption + "のテンプレート（編集してから作成できます）";
            // MaxLength limits only what the user types, so the template assigned next is not cut
            // to this length.
            this.tB_Template.MaxLength = maxLength;
            this.tB_Template.Text = text;
        }

        private void F_Template_Load(object sender, EventArgs e)
        {
            this.SetDesktopLocation(this.Owner.DesktopLocation.X, this.Owner.DesktopLocation.Y);
        }

        private void btn_Create_Click(object sender, EventArgs e)
        {
            // Overwrites rather than appends, so any text already in the box is lost.
            this.tbox.Text = this.tB_Template.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
