/*
 * Shows in a list every non-empty image URL stored in the local RegInfo table, and on a choice
 * copies that URL into a text box the caller supplied. The Load handler fills the list once from
 * the database. Select, by button or double-click, needs a selected row, writes the URL when mode
 * is 0 and closes with OK, while Cancel or Escape closes with Cancel.
 */
namespace RMSup
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// PC内データ画像検索: lists the image URLs that the products saved in RegInfo already use.
    /// Choosing one writes its URL into the box given and closes; closing without a choice leaves
    /// the box.
    /// </summary>
    public class F_SelectImage : Form
    {
        private IContainer components = null;
        private Label label1;
        private ListView lV_Image;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button btn_Select;
        private Button btn_Cancel;
        /// <summary>
        /// Each query opens and closes its own connection, so this form holds no connection to
        /// release.
        /// </summary>
        private SQLiteDBCommon sqlcommon = new SQLiteDBCommon();
        private TextBox tbox;
        // 0: the chosen URL is written into tbox (the only use the editor makes of this dialog).
        private int mode;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lV_Image = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btn_Select = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "PC内データに登録済みの画像から選択してください。";
            this.lV_Image.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3
            });
            this.lV_Image.FullRowSelect = true;
            this.lV_Image.HideSelection = false;
            this.lV_Image.Location = new System.Drawing.Point(14, 32);
            this.lV_Image.MultiSelect = false;
            this.lV_Image.Name = "lV_Image";
            this.lV_Image.Size = new System.Drawing.Size(620, 300);
            this.lV_Image.TabIndex = 1;
            this.lV_Image.UseCompatibleStateImageBehavior = false;
            this.lV_Image.View = System.Windows.Forms.View.Details;
            this.lV_Image.DoubleClick += new System.EventHandler(this.btn_Select_Click);
            this.columnHeader1.Text = "画像URL";
            this.columnHeader1.Width = 360;
            this.columnHeader2.Text = "名称(ALT)";
            this.columnHeader2.Width = 140;
            this.columnHeader3.Text = "商品管理番号";
            this.columnHeader3.Width = 110;
            this.btn_Select.ForeColor = System.Drawing.Color.Brown;
            this.btn_Select.Location = new System.Drawing.Point(464, 342);
            this.btn_Select.Name = "btn_Select";
            this.btn_Select.Size = new System.Drawing.Size(83, 30);
            this.btn_Select.TabIndex = 2;
            this.btn_Select.Text = "選択";
            this.btn_Select.UseVisualStyleBackColor = true;
            this.btn_Select.Click += new System.EventHandler(this.btn_Select_Click);
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(551, 342);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(83, 30);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(648, 384);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Select);
            this.Controls.Add(this.lV_Image);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F_SelectImage";
            this.Text = "PC内データ画像検索";
            this.Load += new System.EventHandler(this.F_SelectImage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public F_SelectImage(TextBox tbox, int mode, Form owner)
        {
            this.InitializeComponent();
            this.tbox = tbox;
            this.mode = mode;
            this.Owner = owner;
        }

        /// <summary>
        /// Lists Image1–Image3 of every saved product that has one, with its ALT and GoodsNo.
        /// </summary>
        private void F_SelectImage_Load(object sender, EventArgs e)
        {
            // Opens over the owner's top-left corner, so the owner passed to the constructor must
            // not be null.
            this.SetDesktopLocation(this.Owner.DesktopLocation.X, this.Owner.DesktopLocation.Y);
            // Each product gives up to three rows, one per filled image slot: a product with
            // Image1 and Image3 set gives two rows with the same GoodsNo. UNION ALL keeps
            // duplicates, so a URL used twice is listed twice. NULL slots drop out too, since NULL
            // <> '' is not true.
            DataTable dataTable = this.sqlcommon.ExecuteDataTable(
                "SELECT Image1 AS Image, ALT1 AS ALT, GoodsNo FROM RegInfo WHERE Image1 <> @Empty" +
                " UNION ALL SELECT Image2, ALT2, GoodsNo FROM RegInfo WHERE Image2 <> @Empty" +
                " UNION ALL SELECT Image3, ALT3, GoodsNo FROM RegInfo WHERE Image3 <> @Empty",
                new SQLiteParameter[] { new SQLiteParameter("@Empty", "") });
            foreach (DataRow row in dataTable.Rows)
            {
                this.lV_Image.Items.Add(new ListViewItem(new string[]
                {
                    row["Image"].ToString(), row["ALT"].ToString(), row["GoodsNo"].ToString()
                }));
            }
            // With no rows the select button is disabled and only Cancel is left.
            if (this.lV_Image.Items.Count == 0)
            {
                this.label1.Text = "PC内データに登録済みの画像がありません。";
                this.btn_Select.Enabled = false;
            }
        }

        private void btn_Select_Click(object sender, EventArgs e)
        {
            if (this.lV_Image.SelectedItems.Count == 0)
            {
                return;
            }
            if (this.mode == 0)
            {
                this.tbox.Text = this.lV_Image.SelectedItems[0].Text;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
