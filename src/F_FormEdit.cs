/*
 * Edits one product page: reads it from the item site or from the local RegInfo table, lets the
 * user change it on three tabs, and writes it back to both. Site work runs in the hidden webB1
 * browser as a state machine. Each button handler navigates and sets wbDocCompCondition, and
 * webB1_DocumentCompleted performs one step per loaded page, then moves to the next state. A
 * second browser, axWebB2, has its own state in axDocCompCondition and runs the directory-ID
 * lookup, whose popup is hosted by F_NewWindow. The validation helpers gather messages in arrErr;
 * ErrMessage shows them all at once and empties the dictionary, and most flows disable the buttons
 * until they finish.
 */
namespace RMSup
{
    using AxSHDocVw;
    using mshtml;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// The form closes with DialogResult.OK when a webB1 or axWebB2 page finishes loading while
    /// that browser's state is 80.
    /// </summary>
    public class F_FormEdit : Form
    {
        /// <summary>
        /// Used as the message box caption by ErrMessage; the constants below are the texts placed
        /// after a field label in arrErr, and each ends in a blank line so entries stay apart when
        /// joined.
        /// </summary>
        private const string Err00Top = "【入力内容に誤りがあります】";
        private const string Err01AgainIN = "　　  →再度入力してください。\n\n";
        private const string Er02EnNG = "　　  →半角で入力してください。\n\n";
        private const string Er03EnNumNG = "　　  →半角数字で入力してください。\n\n";
        private const string Er04CharNG = "　　  →文字数制限を超えています。\n\n";
        private const string Er05TimeNG = "　　  →販売開始日->日付は、今日以降の日付にしてください。\n\n";
        private const string Er06TimeNG = "　　  →販売終了日->日付は、開始日以降の日付にしてください。\n\n";
        /// <summary>
        /// Shown by err_read when the site's item page reports that the requested management number
        /// does not exist.
        /// </summary>
        private const string Er99NoNG = "入力した商品管理番号は検索できませんでした。\n再度入力してください。";
        /// <summary>
        /// Indent that ErrMsgGet puts before each site error text so it lines up with the local
        /// messages.
        /// </summary>
        private const string Er98space = "　　  →";
        /// <summary>
        /// Step of the axWebB2 flow: 1 waits for the menu page, 2 looks for the ID search link, 3
        /// ignores further loads, and 80 closes the form on the next load.
        /// </summary>
        private int axDocCompCondition = 0;
        /// <summary>
        /// Step of the webB1 flow: 1–2 read an item, 10–12 register a new one, 20–22 search and
        /// overwrite, 80 closes the form on the next load, and 90 (which has no case) makes later
        /// loads do nothing.
        /// </summary>
        private int wbDocCompCondition = 0;
        private IContainer components = null;
        /// <summary>
        /// Counts successful ID-search clicks since btn_dID was pressed; axWebB2 case 2 shows its
        /// failure message only when this is above zero.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Maps a field label to its error texts. Add throws on a duplicate key, so each check must
        /// be the only one to add its key in a round; ErrMsgGet appends through the indexer
        /// instead.
        /// </summary>
        private Dictionary<string, string> arrErr = new Dictionary<string, string>();
        private AxSHDocVw.AxWebBrowser axWebB2;
        private Button btn_Clear;
        private Button btn_New;
        private Button btn_read;
        private Button btn_Template1;
        private Button btn_Preview;
        private Button btn_Template2;
        private ComboBox cBox2重;
        private GroupBox gB08;
        private GroupBox gB09;
        private GroupBox gB10;
        private GroupBox gB11;
        private GroupBox gB12;
        private GroupBox gB13;
        private GroupBox groupBox2;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label26;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label label27;
        private Label label24;
        private Label label23;
        private Label label40;
        private Label label39;
        private Label label38;
        private Label label37;
        private Label label36;
        private Label label35;
        private Label label34;
        private Label label44;
        private Label label41;
        private Label label42;
        private Label label25;
        private Panel panel1;
        private Panel panel2;
        private RadioButton rB_オープン価格;
        private RadioButton rB_希望価格;
        private RadioButton rBtn_DB;
        private RadioButton rBtn_w;
        private RadioButton gB08_rB2;
        private RadioButton gB08_rB1;
        private RadioButton gB09_rB2;
        private RadioButton gB09_rB1;
        private RadioButton gB10_rB2;
        private RadioButton gB10_rB1;
        private RadioButton gB11_rB2;
        private RadioButton gB11_rB1;
        private RadioButton gB13_rB1;
        private RadioButton gB13_rB3;
        /// <summary>
        /// Supplies ExecuteDataTable and db_path for the RegInfo reads and writes in DB_Read and
        /// DB_Save.
        /// </summary>
        private SQLiteDBCommon sqlcommon = new SQLiteDBCommon();
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TextBox tB05;
        private TextBox tB04;
        private TextBox tB17;
        private TextBox tB16;
        private TextBox tB18;
        private TextBox tB15;
        private TextBox tB24;
        private TextBox tB23;
        private TextBox tB22;
        private TextBox tB21;
        private TextBox tB20;
        private TextBox tB19;
        private TextBox tB03;
        private TextBox tB02;
        private TextBox tB01;
        private TextBox tB_No;
        private TextBox tB07;
        private TextBox tB06;
        private TextBox tB25;
        private TextBox tB13;
        private ToolTip toolTip1;
        private WebBrowser webB1;
        private DateTimePicker dTP11;
        private DateTimePicker dTP12;
        private DateTimePicker dTP13;
        private DateTimePicker dTP14;
        private WebBrowser webB2;
        private Button btn_Template4;
        private Button btn_Template3;
        private Button btnImage3;
        private Button btnImage2;
        private Button btnImage1;
        private Button btn_dID;
        private Button btn_over;
        private int new_flg = 0;
        /// <summary>
        /// Shop key taken from a menu link during a site read. Once it is known, the new and
        /// overwrite flows skip the menu page and open their target page directly.
        /// </summary>
        private string shop_id = "";
        /// <summary>
        /// Caption of the submit button that webB1 case 11 clicks; step1_in switches it to the
        /// change button when the loaded form is an edit page.
        /// </summary>
        private string button_name = "";

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all three tabs. The MaxLength values follow the limits printed in the blue hint
        /// labels. The date pickers start disabled until "set" is chosen in gB11. webB1 is hidden
        /// and starts on about:blank. The ActiveX axWebB2 is set up between BeginInit and EndInit
        /// with its state loaded from resources. The radio buttons checked here are the defaults
        /// that TextClear and ComBoxClear restore.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (RMSup.F_FormEdit));
            this.btn_Clear = new System.Windows.Forms.Button();
            this.btn_New = new System.Windows.Forms.Button();
            this.btn_read = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gB13 = new System.Windows.Forms.GroupBox();
            this.gB13_rB3 = new System.Windows.Forms.RadioButton();
            this.label42 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.tB13 = new System.Windows.Forms.TextBox();
            this.gB13_rB1 = new System.Windows.Forms.RadioButton();
            this.gB12 = new System.Windows.Forms.GroupBox();
            this.btn_dID = new System.Windows.Forms.Button();
            this.label41 = new System.Windows.Forms.Label();
            this.tB25 = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.rB_オープン価格 = new System.Windows.Forms.RadioButton();
            this.rB_希望価格 = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.cBox2重 = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.gB10 = new System.Windows.Forms.GroupBox();
            this.gB10_rB2 = new System.Windows.Forms.RadioButton();
            this.gB10_rB1 = new System.Windows.Forms.RadioButton();
            this.gB11 = new System.Windows.Forms.GroupBox();
            this.gB11_rB2 = new System.Windows.Forms.RadioButton();
            this.gB11_rB1 = new System.Windows.Forms.RadioButton();
            this.dTP14 = new System.Windows.Forms.DateTimePicker();
            this.dTP13 = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dTP12 = new System.Windows.Forms.DateTimePicker();
            this.dTP11 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.gB09 = new System.Windows.Forms.GroupBox();
            this.gB09_rB2 = new System.Windows.Forms.RadioButton();
            this.gB09_rB1 = new System.Windows.Forms.RadioButton();
            this.gB08 = new System.Windows.Forms.GroupBox();
            this.gB08_rB2 = new System.Windows.Forms.RadioButton();
            this.gB08_rB1 = new System.Windows.Forms.RadioButton();
            this.tB07 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tB06 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tB05 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tB04 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tB03 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tB02 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tB01 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btn_Template4 = new System.Windows.Forms.Button();
            this.btn_Template3 = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.btnImage3 = new System.Windows.Forms.Button();
            this.btnImage2 = new System.Windows.Forms.Button();
            this.btnImage1 = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.btn_Template2 = new System.Windows.Forms.Button();
            this.btn_Template1 = new System.Windows.Forms.Button();
            this.tB24 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tB23 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.tB22 = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.tB21 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.tB20 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tB19 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tB17 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tB16 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tB18 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tB15 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.webB2 = new System.Windows.Forms.WebBrowser();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rBtn_DB = new System.Windows.Forms.RadioButton();
            this.rBtn_w = new System.Windows.Forms.RadioButton();
            this.label26 = new System.Windows.Forms.Label();
            this.tB_No = new System.Windows.Forms.TextBox();
            this.btn_Preview = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn_over = new System.Windows.Forms.Button();
            this.webB1 = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.axWebB2 = new AxSHDocVw.AxWebBrowser();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.gB13.SuspendLayout();
            this.gB12.SuspendLayout();
            this.gB10.SuspendLayout();
            this.gB11.SuspendLayout();
            this.gB09.SuspendLayout();
            this.gB08.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.axWebB2.BeginInit();
            this.SuspendLayout();
            this.btn_Clear.Location = new System.Drawing.Point(501, 11);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(83, 30);
            this.btn_Clear.TabIndex = 2;
            this.btn_Clear.Text = "表示クリア";
            this.toolTip1.SetToolTip(this.btn_Clear, "基本情報/商品ページ情報タブ内のテキストを削除する");
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            this.btn_New.ForeColor = System.Drawing.Color.Brown;
            this.btn_New.Location = new System.Drawing.Point(705, 11);
            this.btn_New.Name = "btn_New";
            this.btn_New.Size = new System.Drawing.Size(86, 30);
            this.btn_New.TabIndex = 4;
            this.btn_New.Text = "新規登録";
            this.toolTip1.SetToolTip(this.btn_New, "内容をRMSとPC内データに新規登録します。");
            this.btn_New.UseVisualStyleBackColor = true;
            this.btn_New.Click += new System.EventHandler(this.btn_New_Click);
            this.btn_read.Location = new System.Drawing.Point(5, 11);
            this.btn_read.Name = "btn_read";
            this.btn_read.Size = new System.Drawing.Size(83, 30);
            this.btn_read.TabIndex = 5;
            this.btn_read.Text = "データコピー";
            this.toolTip1.SetToolTip(this.btn_read, "商品管理番号を指定して、RMS/PC内データから\r\n情報を取り出し、下のフォーマットへ表示させます。");
            this.btn_read.UseVisualStyleBackColor = true;
            this.btn_read.Click += new System.EventHandler(this.btn_read_Click);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(903, 515);
            this.tabControl1.TabIndex = 2;
            this.tabPage1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tabPage1.Controls.Add(this.gB13);
            this.tabPage1.Controls.Add(this.gB12);
            this.tabPage1.Controls.Add(this.rB_オープン価格);
            this.tabPage1.Controls.Add(this.rB_希望価格);
            this.tabPage1.Controls.Add(this.label24);
            this.tabPage1.Controls.Add(this.cBox2重);
            this.tabPage1.Controls.Add(this.label33);
            this.tabPage1.Controls.Add(this.label32);
            this.tabPage1.Controls.Add(this.label31);
            this.tabPage1.Controls.Add(this.label30);
            this.tabPage1.Controls.Add(this.label29);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.gB10);
            this.tabPage1.Controls.Add(this.gB11);
            this.tabPage1.Controls.Add(this.gB09);
            this.tabPage1.Controls.Add(this.gB08);
            this.tabPage1.Controls.Add(this.tB07);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.tB06);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.tB05);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.tB04);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.tB03);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.tB02);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.tB01);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(895, 489);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "　基本情報　";
            this.gB13.Controls.Add(this.gB13_rB3);
            this.gB13.Controls.Add(this.label42);
            this.gB13.Controls.Add(this.label25);
            this.gB13.Controls.Add(this.tB13);
            this.gB13.Controls.Add(this.gB13_rB1);
            this.gB13.Location = new System.Drawing.Point(395, 305);
            this.gB13.Name = "gB13";
            this.gB13.Size = new System.Drawing.Size(460, 62);
            this.gB13.TabIndex = 21;
            this.gB13.TabStop = false;
            this.gB13.Text = "■在庫タイプ";
            this.gB13_rB3.AutoSize = true;
            this.gB13_rB3.Location = new System.Drawing.Point(29, 38);
            this.gB13_rB3.Name = "gB13_rB3";
            this.gB13_rB3.Size = new System.Drawing.Size(215, 16);
            this.gB13_rB3.TabIndex = 30;
            this.gB13_rB3.Text = "その他設定のため、在庫設定は行わない";
            this.gB13_rB3.UseVisualStyleBackColor = true;
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(191, 20);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(136, 12);
            this.label42.TabIndex = 29;
            this.label42.Text = "←残りの在庫数表示しない";
            this.label25.AutoSize = true;
            this.label25.ForeColor = System.Drawing.Color.Blue;
            this.label25.Location = new System.Drawing.Point(294, 42);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(160, 12);
            this.label25.TabIndex = 29;
            this.label25.Text = "ここでは通常タイプのみ設定可能";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tB13.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tB13.Location = new System.Drawing.Point(130, 15);
            this.tB13.MaxLength = 9;
            this.tB13.Name = "tB13";
            this.tB13.Size = new System.Drawing.Size(55, 19);
            this.tB13.TabIndex = 29;
            this.gB13_rB1.AutoSize = true;
            this.gB13_rB1.Checked = true;
            this.gB13_rB1.Location = new System.Drawing.Point(29, 16);
            this.gB13_rB1.Name = "gB13_rB1";
            this.gB13_rB1.Size = new System.Drawing.Size(95, 16);
            this.gB13_rB1.TabIndex = 1;
            this.gB13_rB1.Text = "通常在庫設定";
            this.gB13_rB1.UseVisualStyleBackColor = true;
            this.gB13_rB1.CheckedChanged += new System.EventHandler(this.gB13_rB1_CheckedChanged);
            this.gB12.Controls.Add(this.btn_dID);
            this.gB12.Controls.Add(this.label41);
            this.gB12.Controls.Add(this.tB25);
            this.gB12.Controls.Add(this.label23);
            this.gB12.Location = new System.Drawing.Point(14, 373);
            this.gB12.Name = "gB12";
            this.gB12.Size = new System.Drawing.Size(361, 91);
            this.gB12.TabIndex = 22;
            this.gB12.TabStop = false;
            this.gB12.Text = "■全商品登録情報";
            this.btn_dID.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btn_dID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btn_dID.Location = new System.Drawing.Point(154, 16);
            this.btn_dID.Name = "btn_dID";
            this.btn_dID.Size = new System.Drawing.Size(121, 23);
            this.btn_dID.TabIndex = 1;
            this.btn_dID.Text = "ディレクトリID選択";
            this.btn_dID.UseVisualStyleBackColor = false;
            this.btn_dID.Click += new System.EventHandler(this.btn_dID_Click);
            this.label41.AutoSize = true;
            this.label41.ForeColor = System.Drawing.Color.Blue;
            this.label41.Location = new System.Drawing.Point(216, 41);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(119, 12);
            this.label41.TabIndex = 30;
            this.label41.Text = "<半角数字6文字以内>";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tB25.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tB25.Location = new System.Drawing.Point(28, 56);
            this.tB25.MaxLength = 6;
            this.tB25.Name = "tB25";
            this.tB25.Size = new System.Drawing.Size(316, 19);
            this.tB25.TabIndex = 2;
            this.label23.AutoSize = true;
            this.label23.ForeColor = System.Drawing.Color.Red;
            this.label23.Location = new System.Drawing.Point(11, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(137, 12);
            this.label23.TabIndex = 29;
            this.label23.Text = "★全商品ディレトリID(必須)";
            this.rB_オープン価格.AutoSize = true;
            this.rB_オープン価格.Location = new System.Drawing.Point(32, 209);
            this.rB_オープン価格.Name = "rB_オープン価格";
            this.rB_オープン価格.Size = new System.Drawing.Size(201, 16);
            this.rB_オープン価格.TabIndex = 28;
            this.rB_オープン価格.Text = " \tメーカー希望小売価格 オープン価格";
            this.rB_オープン価格.UseVisualStyleBackColor = true;
            this.rB_オープン価格.CheckedChanged += new System.EventHandler(this.rB_オープン価格_CheckedChanged);
            this.rB_希望価格.AutoSize = true;
            this.rB_希望価格.Checked = true;
            this.rB_希望価格.Location = new System.Drawing.Point(32, 190);
            this.rB_希望価格.Name = "rB_希望価格";
            this.rB_希望価格.Size = new System.Drawing.Size(14, 13);
            this.rB_希望価格.TabIndex = 3;
            this.rB_希望価格.TabStop = true;
            this.rB_希望価格.UseVisualStyleBackColor = true;
            this.rB_希望価格.CheckedChanged += new System.EventHandler(this.rB_希望価格_CheckedChanged);
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(27, 170);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(83, 12);
            this.label24.TabIndex = 27;
            this.label24.Text = "二重価格文言：";
            this.cBox2重.FormattingEnabled = true;
            this.cBox2重.Items.AddRange(new object[] {
                "選択してください",
                "当店通常価格",
                "メーカー希望小売価格",
                "自動選択"
            });
            this.cBox2重.Location = new System.Drawing.Point(110, 164);
            this.cBox2重.Name = "cBox2重";
            this.cBox2重.Size = new System.Drawing.Size(146, 20);
            this.cBox2重.TabIndex = 26;
            this.cBox2重.Text = "選択してください";
            this.label33.AutoSize = true;
            this.label33.ForeColor = System.Drawing.Color.Blue;
            this.label33.Location = new System.Drawing.Point(704, 215);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(145, 12);
            this.label33.TabIndex = 25;
            this.label33.Text = "<30文字(半角60文字)以内>";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.Color.Blue;
            this.label32.Location = new System.Drawing.Point(188, 190);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(119, 12);
            this.label32.TabIndex = 24;
            this.label32.Text = "<半角数字9文字以内>";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Blue;
            this.label31.Location = new System.Drawing.Point(239, 108);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(119, 12);
            this.label31.TabIndex = 23;
            this.label31.Text = "<半角数字9文字以内>";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Blue;
            this.label30.Location = new System.Drawing.Point(704, 99);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(151, 12);
            this.label30.TabIndex = 22;
            this.label30.Text = "<87文字(半角174文字)以内>";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Blue;
            this.label29.Location = new System.Drawing.Point(698, 13);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(157, 12);
            this.label29.TabIndex = 21;
            this.label29.Text = "<127文字(半角255文字)以内>";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.Color.Blue;
            this.label28.Location = new System.Drawing.Point(213, 60);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(145, 12);
            this.label28.TabIndex = 20;
            this.label28.Text = "<16文字(半角32文字)以内>";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Blue;
            this.label27.Location = new System.Drawing.Point(257, 13);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(101, 12);
            this.label27.TabIndex = 19;
            this.label27.Text = "<半角32文字以内>";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.gB10.Controls.Add(this.gB10_rB2);
            this.gB10.Controls.Add(this.gB10_rB1);
            this.gB10.Location = new System.Drawing.Point(14, 331);
            this.gB10.Name = "gB10";
            this.gB10.Size = new System.Drawing.Size(275, 36);
            this.gB10.TabIndex = 20;
            this.gB10.TabStop = false;
            this.gB10.Text = "■のし";
            this.gB10_rB2.AutoSize = true;
            this.gB10_rB2.Checked = true;
            this.gB10_rB2.Location = new System.Drawing.Point(150, 16);
            this.gB10_rB2.Name = "gB10_rB2";
            this.gB10_rB2.Size = new System.Drawing.Size(76, 16);
            this.gB10_rB2.TabIndex = 2;
            this.gB10_rB2.TabStop = true;
            this.gB10_rB2.Text = "対応しない";
            this.gB10_rB2.UseVisualStyleBackColor = true;
            this.gB10_rB1.AutoSize = true;
            this.gB10_rB1.Location = new System.Drawing.Point(29, 16);
            this.gB10_rB1.Name = "gB10_rB1";
            this.gB10_rB1.Size = new System.Drawing.Size(66, 16);
            this.gB10_rB1.TabIndex = 1;
            this.gB10_rB1.Text = "対応する";
            this.gB10_rB1.UseVisualStyleBackColor = true;
            this.gB11.BackColor = System.Drawing.SystemColors.ControlLight;
            this.gB11.Controls.Add(this.gB11_rB2);
            this.gB11.Controls.Add(this.gB11_rB1);
            this.gB11.Controls.Add(this.dTP14);
            this.gB11.Controls.Add(this.dTP13);
            this.gB11.Controls.Add(this.label9);
            this.gB11.Controls.Add(this.dTP12);
            this.gB11.Controls.Add(this.dTP11);
            this.gB11.Controls.Add(this.label8);
            this.gB11.Location = new System.Drawing.Point(395, 373);
            this.gB11.Name = "gB11";
            this.gB11.Size = new System.Drawing.Size(460, 108);
            this.gB11.TabIndex = 21;
            this.gB11.TabStop = false;
            this.gB11.Text = "■販売期間指定";
            this.gB11_rB2.AutoSize = true;
            this.gB11_rB2.Location = new System.Drawing.Point(52, 19);
            this.gB11_rB2.Name = "gB11_rB2";
            this.gB11_rB2.Size = new System.Drawing.Size(66, 16);
            this.gB11_rB2.TabIndex = 2;
            this.gB11_rB2.Text = "設定する";
            this.gB11_rB2.UseVisualStyleBackColor = true;
            this.gB11_rB2.CheckedChanged += new System.EventHandler(this.gB11_rB2_CheckedChanged);
            this.gB11_rB1.AutoSize = true;
            this.gB11_rB1.Checked = true;
            this.gB11_rB1.Location = new System.Drawing.Point(149, 19);
            this.gB11_rB1.Name = "gB11_rB1";
            this.gB11_rB1.Size = new System.Drawing.Size(137, 16);
            this.gB11_rB1.TabIndex = 1;
            this.gB11_rB1.TabStop = true;
            this.gB11_rB1.Text = "設定しない(変更しない)";
            this.gB11_rB1.UseVisualStyleBackColor = true;
            this.gB11_rB1.CheckedChanged += new System.EventHandler(this.gB11_rB1_CheckedChanged);
            this.dTP14.Enabled = false;
            this.dTP14.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dTP14.Location = new System.Drawing.Point(281, 72);
            this.dTP14.Name = "dTP14";
            this.dTP14.Size = new System.Drawing.Size(109, 19);
            this.dTP14.TabIndex = 6;
            this.dTP13.Enabled = false;
            this.dTP13.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTP13.Location = new System.Drawing.Point(149, 72);
            this.dTP13.Name = "dTP13";
            this.dTP13.Size = new System.Drawing.Size(109, 19);
            this.dTP13.TabIndex = 5;
            this.label9.AutoSize = true;
            this.label9.Enabled = false;
            this.label9.Location = new System.Drawing.Point(50, 77);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 12);
            this.label9.TabIndex = 22;
            this.label9.Text = "販売終了日時：";
            this.dTP12.Enabled = false;
            this.dTP12.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dTP12.Location = new System.Drawing.Point(281, 49);
            this.dTP12.Name = "dTP12";
            this.dTP12.Size = new System.Drawing.Size(109, 19);
            this.dTP12.TabIndex = 4;
            this.dTP11.Enabled = false;
            this.dTP11.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dTP11.Location = new System.Drawing.Point(149, 49);
            this.dTP11.Name = "dTP11";
            this.dTP11.Size = new System.Drawing.Size(109, 19);
            this.dTP11.TabIndex = 3;
            this.label8.AutoSize = true;
            this.label8.Enabled = false;
            this.label8.Location = new System.Drawing.Point(50, 54);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(83, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "販売開始日時：";
            this.gB09.Controls.Add(this.gB09_rB2);
            this.gB09.Controls.Add(this.gB09_rB1);
            this.gB09.Location = new System.Drawing.Point(14, 287);
            this.gB09.Name = "gB09";
            this.gB09.Size = new System.Drawing.Size(275, 38);
            this.gB09.TabIndex = 19;
            this.gB09.TabStop = false;
            this.gB09.Text = "■送料";
            this.gB09_rB2.AutoSize = true;
            this.gB09_rB2.Location = new System.Drawing.Point(150, 16);
            this.gB09_rB2.Name = "gB09_rB2";
            this.gB09_rB2.Size = new System.Drawing.Size(59, 16);
            this.gB09_rB2.TabIndex = 21;
            this.gB09_rB2.Text = "送料込";
            this.gB09_rB2.UseVisualStyleBackColor = true;
            this.gB09_rB1.AutoSize = true;
            this.gB09_rB1.Checked = true;
            this.gB09_rB1.Location = new System.Drawing.Point(29, 16);
            this.gB09_rB1.Name = "gB09_rB1";
            this.gB09_rB1.Size = new System.Drawing.Size(59, 16);
            this.gB09_rB1.TabIndex = 1;
            this.gB09_rB1.TabStop = true;
            this.gB09_rB1.Text = "送料別";
            this.gB09_rB1.UseVisualStyleBackColor = true;
            this.gB08.Controls.Add(this.gB08_rB2);
            this.gB08.Controls.Add(this.gB08_rB1);
            this.gB08.Location = new System.Drawing.Point(14, 244);
            this.gB08.Name = "gB08";
            this.gB08.Size = new System.Drawing.Size(275, 37);
            this.gB08.TabIndex = 18;
            this.gB08.TabStop = false;
            this.gB08.Text = "■消費税";
            this.gB08_rB2.AutoSize = true;
            this.gB08_rB2.Checked = true;
            this.gB08_rB2.Location = new System.Drawing.Point(150, 16);
            this.gB08_rB2.Name = "gB08_rB2";
            this.gB08_rB2.Size = new System.Drawing.Size(71, 16);
            this.gB08_rB2.TabIndex = 2;
            this.gB08_rB2.TabStop = true;
            this.gB08_rB2.Text = "消費税込";
            this.gB08_rB2.UseVisualStyleBackColor = true;
            this.gB08_rB1.AutoSize = true;
            this.gB08_rB1.Location = new System.Drawing.Point(29, 16);
            this.gB08_rB1.Name = "gB08_rB1";
            this.gB08_rB1.Size = new System.Drawing.Size(71, 16);
            this.gB08_rB1.TabIndex = 1;
            this.gB08_rB1.Text = "消費税別";
            this.gB08_rB1.UseVisualStyleBackColor = true;
            this.tB07.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tB07.Location = new System.Drawing.Point(52, 187);
            this.tB07.MaxLength = 9;
            this.tB07.Name = "tB07";
            this.tB07.Size = new System.Drawing.Size(130, 19);
            this.tB07.TabIndex = 14;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "■表示価格";
            this.tB06.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tB06.Location = new System.Drawing.Point(29, 123);
            this.tB06.MaxLength = 9;
            this.tB06.Name = "tB06";
            this.tB06.Size = new System.Drawing.Size(329, 19);
            this.tB06.TabIndex = 13;
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Location = new System.Drawing.Point(12, 108);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "★販売価格(必須)";
            this.tB05.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB05.Location = new System.Drawing.Point(395, 230);
            this.tB05.MaxLength = 60;
            this.tB05.Multiline = true;
            this.tB05.Name = "tB05";
            this.tB05.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB05.Size = new System.Drawing.Size(460, 69);
            this.tB05.TabIndex = 17;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(378, 215);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "■モバイル用キャッチコピー";
            this.tB04.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB04.Location = new System.Drawing.Point(395, 114);
            this.tB04.MaxLength = 174;
            this.tB04.Multiline = true;
            this.tB04.Name = "tB04";
            this.tB04.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB04.Size = new System.Drawing.Size(460, 89);
            this.tB04.TabIndex = 16;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(378, 99);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "■PCキャッチコピー";
            this.tB03.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB03.Location = new System.Drawing.Point(395, 28);
            this.tB03.MaxLength = 255;
            this.tB03.Multiline = true;
            this.tB03.Name = "tB03";
            this.tB03.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB03.Size = new System.Drawing.Size(460, 59);
            this.tB03.TabIndex = 15;
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(378, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "★商品名(必須)";
            this.tB02.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB02.Location = new System.Drawing.Point(29, 75);
            this.tB02.MaxLength = 32;
            this.tB02.Name = "tB02";
            this.tB02.Size = new System.Drawing.Size(329, 19);
            this.tB02.TabIndex = 12;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "■商品番号";
            this.tB01.BackColor = System.Drawing.Color.White;
            this.tB01.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.tB01.Location = new System.Drawing.Point(29, 28);
            this.tB01.MaxLength = 32;
            this.tB01.Name = "tB01";
            this.tB01.Size = new System.Drawing.Size(329, 19);
            this.tB01.TabIndex = 11;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "■商品管理番号(商品URL)";
            this.tabPage2.Controls.Add(this.btn_Template4);
            this.tabPage2.Controls.Add(this.btn_Template3);
            this.tabPage2.Controls.Add(this.label44);
            this.tabPage2.Controls.Add(this.btnImage3);
            this.tabPage2.Controls.Add(this.btnImage2);
            this.tabPage2.Controls.Add(this.btnImage1);
            this.tabPage2.Controls.Add(this.label40);
            this.tabPage2.Controls.Add(this.label39);
            this.tabPage2.Controls.Add(this.label38);
            this.tabPage2.Controls.Add(this.label37);
            this.tabPage2.Controls.Add(this.label36);
            this.tabPage2.Controls.Add(this.label35);
            this.tabPage2.Controls.Add(this.label34);
            this.tabPage2.Controls.Add(this.btn_Template2);
            this.tabPage2.Controls.Add(this.btn_Template1);
            this.tabPage2.Controls.Add(this.tB24);
            this.tabPage2.Controls.Add(this.label20);
            this.tabPage2.Controls.Add(this.label21);
            this.tabPage2.Controls.Add(this.tB23);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.tB22);
            this.tabPage2.Controls.Add(this.label17);
            this.tabPage2.Controls.Add(this.label18);
            this.tabPage2.Controls.Add(this.tB21);
            this.tabPage2.Controls.Add(this.label19);
            this.tabPage2.Controls.Add(this.tB20);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.label15);
            this.tabPage2.Controls.Add(this.tB19);
            this.tabPage2.Controls.Add(this.label14);
            this.tabPage2.Controls.Add(this.tB17);
            this.tabPage2.Controls.Add(this.label13);
            this.tabPage2.Controls.Add(this.tB16);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.tB18);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.tB15);
            this.tabPage2.Controls.Add(this.label10);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(895, 489);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "　商品ページ情報　";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.btn_Template4.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btn_Template4.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btn_Template4.Location = new System.Drawing.Point(658, 333);
            this.btn_Template4.Name = "btn_Template4";
            this.btn_Template4.Size = new System.Drawing.Size(149, 24);
            this.btn_Template4.TabIndex = 17;
            this.btn_Template4.Text = "テンプレートから新規作成";
            this.btn_Template4.UseVisualStyleBackColor = false;
            this.btn_Template4.Click += new System.EventHandler(this.btn_Template4_Click);
            this.btn_Template3.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btn_Template3.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btn_Template3.Location = new System.Drawing.Point(658, 6);
            this.btn_Template3.Name = "btn_Template3";
            this.btn_Template3.Size = new System.Drawing.Size(149, 24);
            this.btn_Template3.TabIndex = 15;
            this.btn_Template3.Text = "テンプレートから新規作成";
            this.btn_Template3.UseVisualStyleBackColor = false;
            this.btn_Template3.Click += new System.EventHandler(this.btn_Template3_Click);
            this.label44.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.label44.Location = new System.Drawing.Point(725, 162);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(107, 86);
            this.label44.TabIndex = 46;
            this.label44.Text = "※あらかじめ、\r\n　　画像の登録を\r\n　　行ってください。\r\n　　　　↓\r\n  ①メイン画面\r\n  ②画像UPボタン";
            this.btnImage3.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnImage3.Location = new System.Drawing.Point(534, 277);
            this.btnImage3.Name = "btnImage3";
            this.btnImage3.Size = new System.Drawing.Size(152, 24);
            this.btnImage3.TabIndex = 25;
            this.btnImage3.Text = "PC内データ画像検索";
            this.btnImage3.UseVisualStyleBackColor = true;
            this.btnImage3.Click += new System.EventHandler(this.btnImage3_Click);
            this.btnImage2.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnImage2.Location = new System.Drawing.Point(534, 218);
            this.btnImage2.Name = "btnImage2";
            this.btnImage2.Size = new System.Drawing.Size(152, 24);
            this.btnImage2.TabIndex = 22;
            this.btnImage2.Text = "PC内データ画像検索";
            this.btnImage2.UseVisualStyleBackColor = true;
            this.btnImage2.Click += new System.EventHandler(this.btnImage2_Click);
            this.btnImage1.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.btnImage1.Location = new System.Drawing.Point(534, 156);
            this.btnImage1.Name = "btnImage1";
            this.btnImage1.Size = new System.Drawing.Size(152, 24);
            this.btnImage1.TabIndex = 19;
            this.btnImage1.Text = "PC内データ画像検索";
            this.btnImage1.UseVisualStyleBackColor = true;
            this.btnImage1.Click += new System.EventHandler(this.btnImage1_Click);
            this.label40.AutoSize = true;
            this.label40.ForeColor = System.Drawing.Color.Blue;
            this.label40.Location = new System.Drawing.Point(534, 306);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(185, 12);
            this.label40.TabIndex = 42;
            this.label40.Text = "空白の場合：商品名が登録されます。";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label39.AutoSize = true;
            this.label39.ForeColor = System.Drawing.Color.Blue;
            this.label39.Location = new System.Drawing.Point(534, 245);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(185, 12);
            this.label39.TabIndex = 41;
            this.label39.Text = "空白の場合：商品名が登録されます。";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label38.AutoSize = true;
            this.label38.ForeColor = System.Drawing.Color.Blue;
            this.label38.Location = new System.Drawing.Point(534, 185);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(185, 12);
            this.label38.TabIndex = 40;
            this.label38.Text = "空白の場合：商品名が登録されます。";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label37.AutoSize = true;
            this.label37.ForeColor = System.Drawing.Color.Blue;
            this.label37.Location = new System.Drawing.Point(699, 362);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(169, 12);
            this.label37.TabIndex = 39;
            this.label37.Text = "<2560文字(半角5120文字)以内>";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.Blue;
            this.label36.Location = new System.Drawing.Point(699, 34);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(163, 12);
            this.label36.TabIndex = 38;
            this.label36.Text = "<512文字(半角1024文字)以内>";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label35.AutoSize = true;
            this.label35.ForeColor = System.Drawing.Color.Blue;
            this.label35.Location = new System.Drawing.Point(314, 14);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(175, 12);
            this.label35.TabIndex = 37;
            this.label35.Text = "<5120文字(半角10240文字)以内>";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.Blue;
            this.label34.Location = new System.Drawing.Point(314, 352);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(175, 12);
            this.label34.TabIndex = 36;
            this.label34.Text = "<5120文字(半角10240文字)以内>";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_Template2.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btn_Template2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btn_Template2.Location = new System.Drawing.Point(122, 8);
            this.btn_Template2.Name = "btn_Template2";
            this.btn_Template2.Size = new System.Drawing.Size(152, 24);
            this.btn_Template2.TabIndex = 13;
            this.btn_Template2.Text = "テンプレートから新規作成";
            this.btn_Template2.UseVisualStyleBackColor = false;
            this.btn_Template2.Click += new System.EventHandler(this.btn_Template2_Click);
            this.btn_Template1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btn_Template1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.btn_Template1.Location = new System.Drawing.Point(122, 345);
            this.btn_Template1.Name = "btn_Template1";
            this.btn_Template1.Size = new System.Drawing.Size(152, 24);
            this.btn_Template1.TabIndex = 11;
            this.btn_Template1.Text = "テンプレートから新規作成";
            this.btn_Template1.UseVisualStyleBackColor = false;
            this.btn_Template1.Click += new System.EventHandler(this.btn_Template1_Click);
            this.tB24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB24.Location = new System.Drawing.Point(139, 303);
            this.tB24.MaxLength = 32;
            this.tB24.Name = "tB24";
            this.tB24.Size = new System.Drawing.Size(389, 19);
            this.tB24.TabIndex = 27;
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(75, 306);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(58, 12);
            this.label20.TabIndex = 29;
            this.label20.Text = "名称(ALT)";
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(103, 283);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(27, 12);
            this.label21.TabIndex = 28;
            this.label21.Text = "URL";
            this.tB23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB23.Location = new System.Drawing.Point(139, 280);
            this.tB23.MaxLength = 255;
            this.tB23.Name = "tB23";
            this.tB23.Size = new System.Drawing.Size(389, 19);
            this.tB23.TabIndex = 26;
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 283);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(79, 12);
            this.label22.TabIndex = 27;
            this.label22.Text = "■商品画像(3)";
            this.tB22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB22.Location = new System.Drawing.Point(139, 242);
            this.tB22.MaxLength = 32;
            this.tB22.Name = "tB22";
            this.tB22.Size = new System.Drawing.Size(389, 19);
            this.tB22.TabIndex = 24;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(75, 245);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(58, 12);
            this.label17.TabIndex = 24;
            this.label17.Text = "名称(ALT)";
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(103, 222);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(27, 12);
            this.label18.TabIndex = 23;
            this.label18.Text = "URL";
            this.tB21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB21.Location = new System.Drawing.Point(139, 219);
            this.tB21.MaxLength = 255;
            this.tB21.Name = "tB21";
            this.tB21.Size = new System.Drawing.Size(389, 19);
            this.tB21.TabIndex = 23;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 224);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(79, 12);
            this.label19.TabIndex = 22;
            this.label19.Text = "■商品画像(2)";
            this.tB20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB20.Location = new System.Drawing.Point(139, 182);
            this.tB20.MaxLength = 32;
            this.tB20.Name = "tB20";
            this.tB20.Size = new System.Drawing.Size(389, 19);
            this.tB20.TabIndex = 21;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(75, 185);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(58, 12);
            this.label16.TabIndex = 19;
            this.label16.Text = "名称(ALT)";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(103, 162);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(27, 12);
            this.label15.TabIndex = 18;
            this.label15.Text = "URL";
            this.tB19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB19.Location = new System.Drawing.Point(139, 159);
            this.tB19.MaxLength = 255;
            this.tB19.Name = "tB19";
            this.tB19.Size = new System.Drawing.Size(389, 19);
            this.tB19.TabIndex = 20;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(11, 161);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 12);
            this.label14.TabIndex = 17;
            this.label14.Text = "■商品画像(1)";
            this.tB17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB17.Location = new System.Drawing.Point(519, 377);
            this.tB17.MaxLength = 5120;
            this.tB17.Multiline = true;
            this.tB17.Name = "tB17";
            this.tB17.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB17.Size = new System.Drawing.Size(349, 96);
            this.tB17.TabIndex = 18;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(502, 339);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(150, 12);
            this.label13.TabIndex = 15;
            this.label13.Text = "■スマートフォン用商品説明文";
            this.tB16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB16.Location = new System.Drawing.Point(519, 52);
            this.tB16.MaxLength = 1024;
            this.tB16.Multiline = true;
            this.tB16.Name = "tB16";
            this.tB16.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB16.Size = new System.Drawing.Size(349, 87);
            this.tB16.TabIndex = 16;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(502, 13);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(127, 12);
            this.label12.TabIndex = 13;
            this.label12.Text = "■モバイル用商品説明文";
            this.tB18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB18.Location = new System.Drawing.Point(29, 34);
            this.tB18.MaxLength = 10240;
            this.tB18.Multiline = true;
            this.tB18.Name = "tB18";
            this.tB18.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB18.Size = new System.Drawing.Size(460, 114);
            this.tB18.TabIndex = 14;
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(104, 12);
            this.label11.TabIndex = 11;
            this.label11.Text = "■PC用販売説明文";
            this.tB15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tB15.Location = new System.Drawing.Point(29, 373);
            this.tB15.MaxLength = 10240;
            this.tB15.Multiline = true;
            this.tB15.Name = "tB15";
            this.tB15.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tB15.Size = new System.Drawing.Size(460, 108);
            this.tB15.TabIndex = 12;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 352);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "■PC用商品説明文";
            this.tabPage3.Controls.Add(this.webB2);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(895, 489);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "　プレビュー画面　";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.webB2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webB2.Location = new System.Drawing.Point(0, 0);
            this.webB2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webB2.Name = "webB2";
            this.webB2.Size = new System.Drawing.Size(895, 489);
            this.webB2.TabIndex = 60;
            this.toolTip1.SetToolTip(this.webB2, "プレビューボタンにて表示されるウインドウです。\r\n「基本情報」タブ＋「商品ページ情報」タブの\r\n情報をもとに生成されます。\r\nイメージの目安なので、かご表示などはダミーです。");
            this.webB2.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webB2_DocumentCompleted);
            this.groupBox2.Controls.Add(this.rBtn_DB);
            this.groupBox2.Controls.Add(this.rBtn_w);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.tB_No);
            this.groupBox2.Controls.Add(this.btn_read);
            this.groupBox2.Location = new System.Drawing.Point(12, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(472, 48);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.rBtn_DB.AutoSize = true;
            this.rBtn_DB.Location = new System.Drawing.Point(94, 28);
            this.rBtn_DB.Name = "rBtn_DB";
            this.rBtn_DB.Size = new System.Drawing.Size(96, 16);
            this.rBtn_DB.TabIndex = 4;
            this.rBtn_DB.Text = "PC内データから";
            this.rBtn_DB.UseVisualStyleBackColor = true;
            this.rBtn_w.AutoSize = true;
            this.rBtn_w.Checked = true;
            this.rBtn_w.Location = new System.Drawing.Point(94, 8);
            this.rBtn_w.Name = "rBtn_w";
            this.rBtn_w.Size = new System.Drawing.Size(65, 16);
            this.rBtn_w.TabIndex = 3;
            this.rBtn_w.TabStop = true;
            this.rBtn_w.Text = "RMSから";
            this.rBtn_w.UseVisualStyleBackColor = true;
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(198, 9);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(183, 12);
            this.label26.TabIndex = 19;
            this.label26.Text = "【読込用】 商品管理番号(商品URL)";
            this.tB_No.Location = new System.Drawing.Point(200, 24);
            this.tB_No.MaxLength = 32;
            this.tB_No.Name = "tB_No";
            this.tB_No.Size = new System.Drawing.Size(260, 19);
            this.tB_No.TabIndex = 2;
            this.btn_Preview.Location = new System.Drawing.Point(590, 11);
            this.btn_Preview.Name = "btn_Preview";
            this.btn_Preview.Size = new System.Drawing.Size(83, 30);
            this.btn_Preview.TabIndex = 3;
            this.btn_Preview.Text = "プレビュー";
            this.toolTip1.SetToolTip(this.btn_Preview, "商品ページのイメージ(目安)をプレビュー画面タブに表示します。\r\n情報に不備がある場合は、ただしく表示さませんのでご注意を！");
            this.btn_Preview.UseVisualStyleBackColor = true;
            this.btn_Preview.Click += new System.EventHandler(this.btn_Preview_Click);
            this.btn_over.ForeColor = System.Drawing.Color.Brown;
            this.btn_over.Location = new System.Drawing.Point(797, 11);
            this.btn_over.Name = "btn_over";
            this.btn_over.Size = new System.Drawing.Size(86, 30);
            this.btn_over.TabIndex = 66;
            this.btn_over.Text = "上書き";
            this.toolTip1.SetToolTip(this.btn_over, "内容をRMSとPC内データに上書き登録します。");
            this.btn_over.UseVisualStyleBackColor = true;
            this.btn_over.Click += new System.EventHandler(this.btn_over_Click);
            this.webB1.Location = new System.Drawing.Point(548, 47);
            this.webB1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webB1.Name = "webB1";
            this.webB1.Size = new System.Drawing.Size(186, 73);
            this.webB1.TabIndex = 65;
            this.toolTip1.SetToolTip(this.webB1, "登録ボタンにて使用するウインドウです。\r\n編集も可能ですが、極力触れないように\r\nしてください。");
            this.webB1.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.webB1.Visible = false;
            this.webB1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webB1_DocumentCompleted);
            this.panel1.Controls.Add(this.btn_over);
            this.panel1.Controls.Add(this.webB1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.btn_Preview);
            this.panel1.Controls.Add(this.btn_Clear);
            this.panel1.Controls.Add(this.btn_New);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(903, 68);
            this.panel1.TabIndex = 4;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Controls.Add(this.axWebB2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 68);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(903, 515);
            this.panel2.TabIndex = 5;
            this.axWebB2.Enabled = true;
            this.axWebB2.Location = new System.Drawing.Point(737, 52);
            this.axWebB2.OcxState = (AxHost.State) resources.GetObject("axWebB2.OcxState");
            this.axWebB2.Size = new System.Drawing.Size(300, 150);
            this.axWebB2.TabIndex = 3;
            this.axWebB2.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.axWebB2_DocumentComplete);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(903, 583);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
            this.Name = "F_FormEdit";
            this.Text = "商品ページ　新規登録";
            this.Load += new System.EventHandler(this.F_FormEdit_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.gB13.ResumeLayout(false);
            this.gB13.PerformLayout();
            this.gB12.ResumeLayout(false);
            this.gB12.PerformLayout();
            this.gB10.ResumeLayout(false);
            this.gB10.PerformLayout();
            this.gB11.ResumeLayout(false);
            this.gB11.PerformLayout();
            this.gB09.ResumeLayout(false);
            this.gB09.PerformLayout();
            this.gB08.ResumeLayout(false);
            this.gB08.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.axWebB2.EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// owner must not be null, because the Load handler reads its desktop location.
        /// </summary>
        public F_FormEdit(Form owner)
        {
            // The controls must exist before the NewWindow2 handler can be attached to axWebB2.
            this.InitializeComponent();
            this.arrErr.Clear();
            // This routes pages that axWebB2 would open in a new window into an F_NewWindow
            // instance instead.
            this.axWebB2.NewWindow2 += new AxSHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(this.axWebB2_NewWindow2);
            this.Owner = owner;
        }

        private void F_FormEdit_Load(object sender, EventArgs e)
        {
            // Focuses the lookup box, since reading an item is the usual first step.
            this.ActiveControl = this.tB_No;
            this.SetDesktopLocation(this.Owner.DesktopLocation.X, this.Owner.DesktopLocation.Y);
        }

        /// <summary>
        /// Reads an item into the form. The number must be half-width and at most 32 characters,
        /// then non-empty. The checks run one after the other, so at most one of them adds the
        /// shared key to arrErr.
        /// </summary>
        private void btn_read_Click(object sender, EventArgs e)
        {
            // Disabled during the whole read; the site path turns them back on inside
            // webB1_DocumentCompleted, not here.
            this.ButtonEnabled(false);
            // En_Check accepts an empty string, because zero bytes equal zero characters, so
            // Null_Check is what rejects an empty box.
            if (this.En_Check(this.tB_No, 32, "▼【読込用】商品管理番号") == 0)
            {
                if (this.Null_Check(this.tB_No, "▼【読込用】商品管理番号") == 0)
                {
                    this.tB_No.BackColor = Color.White;
                    if (this.rBtn_w.Checked)
                    {
                        // The menu page is loaded first because case 1 takes the shop key from one
                        // of its links before the item page can be requested.
                        this.webB1.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI00_001_101");
                        this.wbDocCompCondition = 1;
                    }
                    else
                    {
                        this.DB_Read();
                        // A site read re-enables them when its flow ends in webB1_DocumentCompleted.
                        this.ButtonEnabled(true);
                    }
                    // Returning here skips the error message, which only the failed-validation
                    // paths reach.
                    return;
                }
            }
            else if (this.tB_No.CanUndo)
            {
                // Undo restores the text from before the last edit, and ClearUndo stops a second
                // Undo from putting the rejected text back.
                this.tB_No.Undo();
                this.tB_No.ClearUndo();
            }
            // Shows the message from whichever check failed and returns to the first tab.
            this.ErrMessage();
            this.ButtonEnabled(true);
        }

        /// <summary>
        /// Empties every field and restores the default choices.
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            this.ButtonEnabled(false);
            this.TextClear();
            this.ComBoxClear();
            this.ButtonEnabled(true);
        }

        /// <summary>
        /// This form is hidden while the modal template editor writes its result into tB15, and
        /// shown again once the editor closes.
        /// </summary>
        private void btn_Template1_Click(object sender, EventArgs e)
        {
            this.ButtonEnabled(false);
            F_Template ftemplate = new F_Template(this.tB15, this);
            this.Hide();
            ftemplate.ShowDialog(this.tB15);
            this.ButtonEnabled(true);
            this.Show();
        }

        private void btn_Template2_Click(object sender, EventArgs e)
        {
            this.ButtonEnabled(false);
            F_Template2 ftemplate2 = new F_Template2(this.tB18, this);
            this.Hide();
            ftemplate2.ShowDialog(this.tB18);
            this.ButtonEnabled(true);
            this.Show();
        }

        private void btn_Template3_Click(object sender, EventArgs e)
        {
            this.ButtonEnabled(false);
            // F_Template3 writes into tB16 and receives the current product name. Template4 passes
            // tB17 with 2 instead of 1 to the same editor.
            F_Template3 ftemplate3 = new F_Template3(this.tB16, this.tB03.Text, 1, this);
            this.Hide();
            ftemplate3.ShowDialog(this.tB18);
            this.ButtonEnabled(true);
            this.Show();
        }

        private void btn_Template4_Click(object sender, EventArgs e)
        {
            this.ButtonEnabled(false);
            F_Template3 ftemplate3 = new F_Template3(this.tB17, this.tB03.Text, 2, this);
            this.Hide();
            ftemplate3.ShowDialog(this.tB18);
            this.ButtonEnabled(true);
            this.Show();
        }

        /// <summary>
        /// Builds the preview HTML and switches to the third tab, where webB2 shows it.
        /// </summary>
        private void btn_Preview_Click(object sender, EventArgs e)
        {
            this.ButtonEnabled(false);
            this.Preview();
            this.tabControl1.SelectedIndex = 2;
            this.ButtonEnabled(true);
        }

        /// <summary>
        /// Starts a registration. With a shop key already known it opens the new-item form straight
        /// away (state 11); otherwise it goes through the menu (state 10).
        /// </summary>
        private void btn_New_Click(object sender, EventArgs e)
        {
            this.new_flg = 0;
            this.ButtonEnabled(false);
            // If the stock check fails, nothing is sent; state 90 makes any stray webB1 load do
            // nothing.
            if (Zaiko_check())
            {
                if (this.shop_id.Length > 0)
                {
                    this.webB1.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI00_001_004&shop_bid=" + this.shop_id + "&detail_sell_type=0");
                    this.wbDocCompCondition = 11;
                }
                else
                {
                    this.webB1.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI00_001_101");
                    this.wbDocCompCondition = 10;
                }
            }
            else
            {
                ButtonEnabled(true);
                wbDocCompCondition = 90;
            }
        }

        /// <summary>
        /// Starts an overwrite. With a shop key it opens the search page directly (state 21);
        /// otherwise it reaches that page through the menu (state 20).
        /// </summary>
        private void btn_over_Click(object sender, EventArgs e)
        {
            this.new_flg = 1;
            this.ButtonEnabled(false);
            if (Zaiko_check())
            {
                if (this.shop_id.Length > 0)
                {
                    this.webB1.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI00_001_003&shop_bid=" + this.shop_id);
                    this.wbDocCompCondition = 21;
                }
                else
                {
                    this.webB1.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI00_001_101");
                    this.wbDocCompCondition = 20;
                }
            }
            else
            {
                ButtonEnabled(true);
                wbDocCompCondition = 90;
            }
        }

        /// <summary>
        /// Only normal stock needs a count, and only emptiness is checked here; the site reports a
        /// bad number as a red error after submit.
        /// </summary>
        private bool Zaiko_check()
        {
            bool flag = true;
            if (gB13_rB1.Checked)
            {
                if (tB13.Text == "")
                {
                    MessageBox.Show("通常在庫数を入れて下さい。");
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Walks only the direct children of each tab page, so tB25 and tB13, which sit inside
        /// group boxes, are cleared explicitly. The radios are then reset to their designer
        /// defaults.
        /// </summary>
        private void TextClear()
        {
            foreach (Control tabPage in this.tabControl1.Controls)
            {
                foreach (Control control in tabPage.Controls)
                {
                    if (control is TextBox)
                    {
                        control.Text = "";
                        control.BackColor = Color.White;
                    }
                }
            }
            // The group-box text boxes missed by the loop above.
            this.tB25.Text = "";
            this.tB25.BackColor = Color.White;
            this.tB13.Text = "";
            this.tB13.BackColor = Color.White;
            this.gB08_rB2.Checked = true;
            this.gB11_rB1.Checked = true;
            this.gB09_rB1.Checked = true;
            this.gB10_rB2.Checked = true;
            this.gB13_rB1.Checked = true;
        }

        private void ComBoxClear()
        {
            // Index 0 is the prompt item. Checking rB_希望価格 also re-enables the combo box and tB07
            // through its CheckedChanged handler.
            this.cBox2重.SelectedIndex = 0;
            this.rB_希望価格.Checked = true;
        }

        /// <summary>
        /// Called when the site's item page reports an error for the requested number; the lookup
        /// box is marked pink and focused for another try.
        /// </summary>
        private void err_read()
        {
            MessageBox.Show(Er99NoNG, "商品管理番号エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            this.tB_No.BackColor = Color.Pink;
            this.tB_No.Focus();
        }

        /// <summary>
        /// Builds a rough page image. The sales text from tB18 goes at the top, then a 480px block
        /// with up to three 150px images on the left and a sample cart picture on the right, then
        /// the product text from tB15. The text boxes are inserted unescaped, so any HTML they hold
        /// is rendered as HTML.
        /// </summary>
        private void Preview()
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The sample cart picture is read from sk.JPG in the folder of the running executable.
            string cartImage = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\sk.JPG";
            stringBuilder.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
            stringBuilder.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            stringBuilder.Append("<head>");
            stringBuilder.Append("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />");
            stringBuilder.Append("<title>現在編集中の商品ページのプレビュー</title>");
            stringBuilder.Append("</head>");
            stringBuilder.Append("<body>");
            stringBuilder.Append(this.tB18.Text);
            stringBuilder.Append("<div style=\"width:480px; height:510px;\">");
            stringBuilder.Append("<div style=\"width:150px; height:510px; float:left;\">");
            // Each image block is written only when its URL box is non-empty, so unused image
            // slots take no space.
            if (this.tB19.Text.Length > 0)
            {
                stringBuilder.Append("<div style=\"width:150px; height:150px; margin-top:20px;\">");
                stringBuilder.Append("<img width=\"150\" height=\"150\" src=\"" + this.tB19.Text + "\" />");
                stringBuilder.Append("</div>");
            }
            if (this.tB21.Text.Length > 0)
            {
                stringBuilder.Append("<div style=\"width:150px; height:150px; margin-top:20px;\">");
                stringBuilder.Append("<img width=\"150\" height=\"150\" src=\"" + this.tB21.Text + "\" />");
                stringBuilder.Append("</div>");
            }
            if (this.tB23.Text.Length > 0)
            {
                stringBuilder.Append("<div style=\"width:150px; height:150px; margin-top:20px;\">");
                stringBuilder.Append("<img width=\"150\" height=\"150\" src=\"" + this.tB23.Text + "\" />");
                stringBuilder.Append("</div>");
            }
            stringBuilder.Append("</div>");
            stringBuilder.Append("<div style=\"width:302px; float:right; margin-top:20px;\">");
            stringBuilder.Append("<span style=\"font-size:11px;  color:#ff0000;\">");
            stringBuilder.Append("※以下のカート画像はダミーのため、商品名/商品番号/価格が反映されません。");
            stringBuilder.Append("<img src=\"" + cartImage + "\" />");
            stringBuilder.Append("</div></div>");
            stringBuilder.Append(this.tB15.Text);
            stringBuilder.Append("</body></html>");
            // Assigning DocumentText replaces the whole previous preview.
            this.webB2.DocumentText = stringBuilder.ToString();
        }

        /// <summary>
        /// Runs one step of the current site flow each time webB1 finishes a page. Each step acts
        /// on the page just loaded, and most steps click or navigate, which produces the load the
        /// next state expects. Any exception is shown with the state number and switches to state
        /// 80.
        /// </summary>
        private void webB1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                switch (this.wbDocCompCondition)
                {
                    // Menu page of the read flow. The shop key comes from the registration link,
                    // and then the item page for the lookup number is requested.
                    case 1:
                        // If no key is found, the buttons come back on and the state stays at 1.
                        this.shop_id = this.ShopID_get("商品個別登録");
                        if (this.shop_id.Length > 0)
                        {
                            this.webB1.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI03_001_002&shop_bid=" +
                                this.shop_id + "&mng_number=" + this.tB_No.Text);
                            this.wbDocCompCondition = 2;
                        }
                        else
                        {
                            this.ButtonEnabled(true);
                        }
                        break;
                    // Item page: the phrase エラーが (an error) in the body means the number was not
                    // found; otherwise Page_get(0) copies the page into the form.
                    case 2:
                        {
                            this.ButtonEnabled(true);
                            if (!this.webB1.Document.Body.InnerText.Contains("エラーが"))
                            {
                                this.Page_get(0);
                            }
                            else
                            {
                                this.err_read();
                                this.wbDocCompCondition = 90;
                            }
                            break;
                        }
                    // Menu page of the new flow: clicking the registration link loads the blank
                    // item form, which case 11 handles.
                    case 10:
                        this.Web_aTag("商品個別登録");
                        this.wbDocCompCondition = 11;
                        break;
                    // Item form, shared by the new and overwrite flows. button_name must be set
                    // before Page_get, because step1_in may replace it when the form turns out to
                    // be an edit page.
                    case 11:
                        this.button_name = "　商品を登録する　";
                        this.Page_get(1);
                        // The submit loads a result page, which case 12 checks.
                        this.Web_submit(this.button_name);
                        this.wbDocCompCondition = 12;
                        break;
                    // Result page. Old pink marks are cleared first. Without the error phrase the
                    // item is also saved locally; with it, ErrMsgGet marks and lists the fields
                    // the site rejected.
                    case 12:
                        {
                            this.ButtonEnabled(true);
                            this.BackColorClear();
                            if (!this.webB1.Document.Body.InnerText.Contains("エラーが"))
                            {
                                // A failed local save has shown its error; the form stays open.
                                if (this.DB_Save())
                                {
                                    MessageBox.Show("WebとPC内データへの登録完了", "登録完了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    this.wbDocCompCondition = 80;
                                }
                                else
                                {
                                    this.wbDocCompCondition = 90;
                                }
                            }
                            else
                            {
                                this.ErrMsgGet();
                                this.wbDocCompCondition = 90;
                            }
                            break;
                        }
                    // Menu page of the overwrite flow: the exact-match edit link opens the search
                    // page for case 21.
                    case 20:
                        this.Web_aTag("商品個別編集(完全一致)");
                        this.wbDocCompCondition = 21;
                        break;
                    // Search page: the management number from tB01 goes into the mng_number box
                    // before the search button is clicked.
                    case 21:
                        if (this.Web_TagName("input", "mng_number", this.tB01.Text))
                        {
                            this.Web_submit("　検索する　");
                            this.wbDocCompCondition = 22;
                        }
                        else
                        {
                            this.ButtonEnabled(true);
                            MessageBox.Show("正しく番号を入れられませんでした。");
                            this.wbDocCompCondition = 90;
                        }
                        break;
                    // Search result: the change link opens the filled edit form, which goes
                    // through the same case 11 and case 12 as a new item.
                    case 22:
                        {
                            if (this.Web_aTag("商品情報の変更をする"))
                            {
                                this.wbDocCompCondition = 11;
                            }
                            else
                            {
                                this.ButtonEnabled(true);
                                MessageBox.Show("該当番号が見つかりません。");
                                this.wbDocCompCondition = 90;
                            }
                            break;
                        }
                    // Reached only by a load that arrives after a flow has ended in state 80.
                    case 80:
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The state number in the message shows which step failed; state 80 then closes
                // the form on the next load.
                MessageBox.Show(this.wbDocCompCondition + "：Webページ読み込み中にエラーが発生いたしました。\n\n----<詳細>----\n" + ex.Message, "Webページ読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.wbDocCompCondition = 80;
            }
        }

        /// <summary>
        /// Finds the first anchor whose text equals s exactly and returns the shop_bid value from
        /// its href, or "" when no anchor matches. Example: "...?a=1&amp;shop_bid=123&amp;x=2"
        /// splits on "shop_bid=" into "...?a=1&amp;" and "123&amp;x=2"; the second part split on
        /// '&amp;' gives "123".
        /// </summary>
        private string ShopID_get(string s)
        {
            string shopBid = "";
            HtmlElementCollection elementsByTagName = this.webB1.Document.GetElementsByTagName("a");
            foreach (HtmlElement htmlElement in elementsByTagName)
            {
                if (htmlElement.InnerText != null)
                {
                    if (htmlElement.InnerText == s)
                    {
                        string href = htmlElement.GetAttribute("href");
                        shopBid = href.Split(new[] { "shop_bid=" }, StringSplitOptions.RemoveEmptyEntries)[1].Split('&')[0];
                        break;
                    }
                }
            }
            return shopBid;
        }

        private void Page_get(int call)
        {
            // Sections are counted in document order, so the first three header cells must belong
            // to the basic, page and directory sections, in that order.
            int section = 0;
            HtmlElementCollection elementsByTagName = this.webB1.Document.GetElementsByTagName("td");
            foreach (HtmlElement htmlElement in elementsByTagName)
            {
                // A cell with this background marks a section header. Its parent is the header
                // row, and that row's parent is the table body whose rows hold the section's
                // fields.
                if (htmlElement.GetAttribute("bgcolor") == "#ff6600")
                {
                    ++section;

                    // Only three sections are mapped, so any later header cells are never visited.
                    if (section > 3)
                    {
                        break;
                    }

                    HtmlElement tag_tbody = htmlElement.Parent.Parent;
                    switch (section)
                    {
                        case 1:
                            // call 0 copies the page into the form; any other value writes the
                            // form into the page.
                            if (call == 0)
                            {
                                this.step1_text(tag_tbody);
                                break;
                            }
                            this.step1_in(tag_tbody);
                            break;
                        case 2:
                            if (call == 0)
                            {
                                this.step2_text(tag_tbody);
                                break;
                            }
                            this.step2_in(tag_tbody);
                            break;
                        case 3:
                            if (call == 0)
                            {
                                this.step3_text(tag_tbody);
                                break;
                            }
                            this.step3_in(tag_tbody);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the basic section by fixed row positions: each Children[n] is a row, and
        /// Children[1] is its value cell. Rows 1–9 and 14 hold the management number, item number,
        /// the three texts, the prices, tax, postage and noshi, so a change in the site's row order
        /// moves every field.
        /// </summary>
        private void step1_text(HtmlElement Tag_tbody)
        {
            // The management number is shown as plain text rather than in an input, so its cell
            // text is read and trimmed.
            tB01.Text = Tag_tbody.Children[1].Children[1].InnerText.Trim();
            tB02.Text = Tag_tbody.Children[2].Children[1].GetElementsByTagName("input")[0]
                .GetAttribute("value");
            tB03.Text = Tag_tbody.Children[3].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            tB04.Text = Tag_tbody.Children[4].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            tB05.Text = Tag_tbody.Children[5].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            tB06.Text = Tag_tbody.Children[6].Children[1].GetElementsByTagName("input")[0]
                .GetAttribute("value");
            HtmlElementCollection inputs =
                Tag_tbody.Children[7].Children[1].GetElementsByTagName("input");
            foreach (HtmlElement input in inputs)
            {
                // A checked input is recognised by the attribute text "True". The loop stops at
                // the first checked radio of the display-price row.
                if (input.GetAttribute("checked") == "True")
                {
                    // The radio with id r01 is the suggested-price choice. Its select supplies the
                    // wording shown in cBox2重, and the second input of the row supplies the
                    // displayed price. Any other checked radio means open price.
                    if (input.GetAttribute("id") == "r01")
                    {
                        HtmlElementCollection selectTags =
                            Tag_tbody.Children[7].Children[1].GetElementsByTagName("select");
                        // Options with empty text are skipped, so a blank default option never
                        // overwrites the combo box text.
                        foreach (HtmlElement option in selectTags[0].GetElementsByTagName("option"))
                        {
                            if (option.GetAttribute("selected").ToUpper() == "TRUE" &&
                                option.InnerText != "")
                            {
                                cBox2重.Text = option.InnerText;
                            }
                        }

                        tB07.Text = inputs[1].GetAttribute("value");
                        rB_希望価格.Checked = true;
                    }
                    else
                    {
                        rB_オープン価格.Checked = true;
                    }

                    break;
                }
            }

            inputs = Tag_tbody.Children[8].Children[1].GetElementsByTagName("input");
            foreach (HtmlElement input in inputs)
            {
                if (input.GetAttribute("checked") == "True")
                {
                    // Tax row: value "0" maps to gB08_rB1 and any other value to gB08_rB2; the
                    // same 0/1 pairing is used for postage below.
                    if (input.GetAttribute("value") == "0")
                    {
                        gB08_rB1.Checked = true;
                    }
                    else
                    {
                        gB08_rB2.Checked = true;
                    }

                    break;
                }
            }

            inputs = Tag_tbody.Children[9].Children[1].GetElementsByTagName("input");
            foreach (HtmlElement input in inputs)
            {
                if (input.GetAttribute("checked") == "True")
                {
                    if (input.GetAttribute("value") == "0")
                    {
                        gB09_rB1.Checked = true;
                    }
                    else
                    {
                        gB09_rB2.Checked = true;
                    }

                    break;
                }
            }

            inputs = Tag_tbody.Children[14].Children[1].GetElementsByTagName("input");
            foreach (HtmlElement input in inputs)
            {
                if (input.GetAttribute("checked") == "True")
                {
                    // The noshi row is the other way round: value "1" selects gB10_rB1.
                    if (input.GetAttribute("value") == "1")
                    {
                        gB10_rB1.Checked = true;
                    }
                    else
                    {
                        gB10_rB2.Checked = true;
                    }

                    break;
                }
            }

            // Normal stock requires at least two inventory_type radios, with the first one having
            // value 1 and being checked; every other layout is shown as the "no stock setting"
            // choice with an empty count.
            inputs =
                Tag_tbody.All.GetElementsByName("inventory_type");
            if (inputs.Count > 1)
            {
                if (inputs[0].GetAttribute("value") == "1" &&
                    inputs[0].GetAttribute("checked") == "True")
                {
                    // The count is read from the text of the first child of the inventory input's
                    // parent, and the label before it is then stripped. Example: "在庫数：15" becomes
                    // "15".
                    tB13.Text = Tag_tbody.All.GetElementsByName("inventory")[0].Parent.Children[0].InnerText;
                    tB13.Text = tB13.Text.Replace("在庫数：", "");
                    gB13_rB1.Checked = true;
                }
                else
                {
                    tB13.Text = "";
                    gB13_rB3.Checked = true;
                }
            }
            else
            {
                tB13.Text = "";
                gB13_rB3.Checked = true;
            }

            // The period is read only when the page has the year select; otherwise the gB11 choice
            // is left as it was.
            if (Tag_tbody.All.GetElementsByName("sale_stime_year").Count > 0)
            {
                string text = select_get(Tag_tbody.All.GetElementsByName("sale_stime_year")[0]);
                // select_get falls back to the first option's text when nothing is selected. A
                // result shorter than two characters is treated as "period not set".
                if (text.Length > 1)
                {
                    gB11_rB2.Checked = true;
                    text = text + "/" + this.select_get(Tag_tbody.All.GetElementsByName("sale_stime_month")[0]);
                    text = text + "/" + this.select_get(Tag_tbody.All.GetElementsByName("sale_stime_day")[0]);
                    // Parts are joined as year/month/day and hour:minute before parsing. Example:
                    // hour "09" and minute "30" give "09:30", so the time picker holds today's
                    // date at that time.
                    this.dTP11.Value = DateTime.Parse(text);
                    text = this.select_get(Tag_tbody.All.GetElementsByName("sale_stime_hour")[0]);
                    text = text + ":" + this.select_get(Tag_tbody.All.GetElementsByName("sale_stime_min")[0]);
                    this.dTP12.Value = DateTime.Parse(text);
                    text = this.select_get(Tag_tbody.All.GetElementsByName("sale_etime_year")[0]);
                    text = text + "/" + this.select_get(Tag_tbody.All.GetElementsByName("sale_etime_month")[0]);
                    text = text + "/" + this.select_get(Tag_tbody.All.GetElementsByName("sale_etime_day")[0]);
                    this.dTP13.Value = DateTime.Parse(text);
                    text = this.select_get(Tag_tbody.All.GetElementsByName("sale_etime_hour")[0]);
                    text = text + ":" + this.select_get(Tag_tbody.All.GetElementsByName("sale_etime_min")[0]);
                    this.dTP14.Value = DateTime.Parse(text);
                }
                else
                {
                    this.gB11_rB1.Checked = true;
                }
            }
        }

        private void step2_text(HtmlElement Tag_tbody)
        {
            // Page section, rows 1–4: the PC product text, the mobile and smartphone texts, and
            // the PC sales text, in that order.
            this.tB15.Text = Tag_tbody.Children[1].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            this.tB16.Text = Tag_tbody.Children[2].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            this.tB17.Text = Tag_tbody.Children[3].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            this.tB18.Text = Tag_tbody.Children[4].Children[1].GetElementsByTagName("textarea")[0].InnerText;
            // Each image row has at least three inputs. The second holds the URL and the third the
            // ALT text, and the first is not read.
            this.tB19.Text = Tag_tbody.Children[5].Children[1].GetElementsByTagName("input")[1]
                .GetAttribute("value");
            this.tB20.Text = Tag_tbody.Children[5].Children[1].GetElementsByTagName("input")[2]
                .GetAttribute("value");
            this.tB21.Text = Tag_tbody.Children[6].Children[1].GetElementsByTagName("input")[1]
                .GetAttribute("value");
            this.tB22.Text = Tag_tbody.Children[6].Children[1].GetElementsByTagName("input")[2]
                .GetAttribute("value");
            this.tB23.Text = Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[1]
                .GetAttribute("value");
            this.tB24.Text = Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[2]
                .GetAttribute("value");
        }

        private void step3_text(HtmlElement Tag_tbody)
        {
            // Directory section: the ID is the first input in the second row.
            this.tB25.Text = Tag_tbody.Children[1].Children[1].GetElementsByTagName("input")[0]
                .GetAttribute("value");
        }

        private string select_get(HtmlElement selectTag)
        {
            // Returns the value attribute of the first selected option. If none is selected it
            // returns the first option's text, so the caller always gets a string as long as the
            // select has at least one option.
            for (int index = 0; index < selectTag.Children.Count; ++index)
            {
                if (selectTag.Children[index].GetAttribute("selected") == "True")
                    return selectTag.Children[index].GetAttribute("value");
            }

            return selectTag.Children[0].InnerText;
        }

        private void step1_in(HtmlElement Tag_tbody)
        {
            // Searches the whole document backwards for the last submit button to decide whether
            // this is an edit page or a new-item form. The loop stops before index 1, so the first
            // two inputs are never examined.
            HtmlElementCollection inputs = this.webB1.Document.GetElementsByTagName("input");
            for (int index = inputs.Count - 1; index > 1; index--)
            {
                if (inputs[index].GetAttribute("type") == "submit")
                {
                    // On an edit page the management number is not written, and the change button
                    // becomes the one case 11 clicks. On a new-item form tB01 is written into the
                    // number input.
                    if (inputs[index].GetAttribute("value").Contains("情報を変更"))
                    {
                        this.button_name = "　商品情報を変更する　";
                    }
                    else
                    {
                        Tag_tbody.Children[1].Children[1].GetElementsByTagName("input")[0]
                            .SetAttribute("value", this.tB01.Text);
                    }

                    break;
                }
            }

            Tag_tbody.Children[2].Children[1].GetElementsByTagName("input")[0]
                .SetAttribute("value", this.tB02.Text);
            Tag_tbody.Children[3].Children[1].GetElementsByTagName("textarea")[0].InnerText = this.tB03.Text;
            Tag_tbody.Children[4].Children[1].GetElementsByTagName("textarea")[0].InnerText = this.tB04.Text;
            Tag_tbody.Children[5].Children[1].GetElementsByTagName("textarea")[0].InnerText = this.tB05.Text;
            Tag_tbody.Children[6].Children[1].GetElementsByTagName("input")[0]
                .SetAttribute("value", this.tB06.Text);
            // Open price checks the third radio. Suggested price checks the first, writes tB07
            // into the price input and selects the option whose text equals the combo box text.
            // Options are matched by text, so a wording missing from the page leaves the select
            // unchanged.
            if (this.rB_オープン価格.Checked)
            {
                Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[2]
                    .SetAttribute("checked", "checked");
            }
            else
            {
                Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[0]
                    .SetAttribute("checked", "checked");
                Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[1]
                    .SetAttribute("value", this.tB07.Text);

                foreach (HtmlElement htmlElement in Tag_tbody.Children[7].Children[1]
                             .GetElementsByTagName("select")[0]
                             .GetElementsByTagName("option"))
                {
                    if (htmlElement.InnerText == this.cBox2重.Text)
                    {
                        htmlElement.SetAttribute("selected", "selected");
                        break;
                    }
                }
            }

            // The tax radios are reached by a fixed path into a nested table: cell 0 holds the
            // "excluded" radio and cell 3 the "included" one. The noshi row below uses the same
            // layout.
            if (this.gB08_rB1.Checked)
            {
                Tag_tbody.Children[8].Children[1].Children[0].Children[0].Children[0].Children[0]
                    .GetElementsByTagName("input")[0].SetAttribute("checked", "checked");
            }
            else
            {
                Tag_tbody.Children[8].Children[1].Children[0].Children[0].Children[0].Children[3]
                    .GetElementsByTagName("input")[0].SetAttribute("checked", "checked");
            }

            // postage_flag index 1 is postage included and index 0 is postage separate; nothing is
            // set unless the page has at least two of them.
            if (this.gB09_rB2.Checked)
            {
                if (Tag_tbody.All.GetElementsByName("postage_flag").Count > 1)
                    Tag_tbody.All.GetElementsByName("postage_flag")[1].SetAttribute("checked", "checked");
            }
            else
            {
                if (Tag_tbody.All.GetElementsByName("postage_flag").Count > 1)
                    Tag_tbody.All.GetElementsByName("postage_flag")[0].SetAttribute("checked", "checked");
            }

            if (this.gB10_rB1.Checked)
                Tag_tbody.Children[14].Children[1].Children[0].Children[0].Children[0].Children[0]
                    .GetElementsByTagName("input")[0].SetAttribute("checked", "checked");
            else
                Tag_tbody.Children[14].Children[1].Children[0].Children[0].Children[0].Children[3]
                    .GetElementsByTagName("input")[0].SetAttribute("checked", "checked");
            // Only normal stock is written back. With the other choice the page's stock settings
            // are left as loaded.
            if (this.gB13_rB1.Checked)
            {
                HtmlElementCollection elementsByName =
                    Tag_tbody.All.GetElementsByName("inventory_type");
                if (elementsByName.Count > 1)
                {
                    // When the third stock type is checked, its item-name fields are emptied and
                    // its display choice reset before switching to normal stock.
                    if (elementsByName[2].GetAttribute("checked") == "True")
                    {
                        this.webB1.Document.Body.All.GetElementsByName("ha_name")[0]
                            .SetAttribute("value", "");
                        this.webB1.Document.Body.All.GetElementsByName("va_name")[0].SetAttribute("value", "");
                        this.webB1.Document.Body.All.GetElementsByName("inventory_disp_type")[2]
                            .SetAttribute("checked", "checked");
                    }

                    elementsByName[0].SetAttribute("checked", "checked");
                    // Raising onclick and onchange lets the page's own scripts react as if the
                    // user had clicked, since setting the checked attribute alone fires no event.
                    elementsByName[0].RaiseEvent("onclick");
                    this.webB1.Document.Body.All.GetElementsByName("nokori")[1]
                        .SetAttribute("checked", "checked");
                    this.webB1.Document.Body.All.GetElementsByName("nokori")[0].RaiseEvent("onchange");
                    // The count is written as both inner text and value attribute.
                    Tag_tbody.All.GetElementsByName("inventory")[0].InnerText = this.tB13.Text;
                    Tag_tbody.All.GetElementsByName("inventory")[0].SetAttribute("value", this.tB13.Text);
                }
            }

            // Each part is formatted to match the option values of the selects: the year as is,
            // the other parts with two digits. Example: month 3 becomes "03" and minute 5 becomes
            // "05".
            if (this.gB11_rB2.Checked)
            {
                HtmlElementCollection elementsByName =
                    Tag_tbody.All.GetElementsByName("sale_stime_year");
                this.selectbox_set(elementsByName, DateTime.Parse(this.dTP11.Text).Year.ToString());
                elementsByName = Tag_tbody.All.GetElementsByName("sale_stime_month");
                this.selectbox_set(elementsByName,
                    DateTime.Parse(this.dTP11.Text).Month.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_stime_day");
                this.selectbox_set(elementsByName, DateTime.Parse(this.dTP11.Text).Day.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_stime_hour");
                this.selectbox_set(elementsByName,
                    DateTime.Parse(this.dTP12.Text).Hour.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_stime_min");
                this.selectbox_set(elementsByName,
                    DateTime.Parse(this.dTP12.Text).Minute.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_etime_year");
                this.selectbox_set(elementsByName, DateTime.Parse(this.dTP13.Text).Year.ToString());
                elementsByName = Tag_tbody.All.GetElementsByName("sale_etime_month");
                this.selectbox_set(elementsByName,
                    DateTime.Parse(this.dTP13.Text).Month.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_etime_day");
                this.selectbox_set(elementsByName, DateTime.Parse(this.dTP13.Text).Day.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_etime_hour");
                this.selectbox_set(elementsByName,
                    DateTime.Parse(this.dTP14.Text).Hour.ToString(format: "00"));
                elementsByName = Tag_tbody.All.GetElementsByName("sale_etime_min");
                this.selectbox_set(elementsByName,
                    DateTime.Parse(this.dTP14.Text).Minute.ToString(format: "00"));
            }
        }

        /// <summary>
        /// For every element in tag, selects the first option whose value equals ss exactly. When
        /// no option matches, that select keeps its current choice.
        /// </summary>
        private void selectbox_set(HtmlElementCollection tag, string ss)
        {
            foreach (HtmlElement htmlElement in tag)
            {
                HtmlElementCollection elementsByTagName = htmlElement.GetElementsByTagName("option");
                foreach (HtmlElement element in elementsByTagName)
                {
                    if (element.GetAttribute("value") == ss)
                    {
                        element.SetAttribute("selected", "selected");
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of step2_text: the same rows and input positions, written instead of read.
        /// </summary>
        private void step2_in(HtmlElement Tag_tbody)
        {
            Tag_tbody.Children[1].Children[1].GetElementsByTagName("textarea")[0].InnerText =
                this.tB15.Text;
            Tag_tbody.Children[2].Children[1].GetElementsByTagName("textarea")[0].InnerText =
                this.tB16.Text;
            Tag_tbody.Children[3].Children[1].GetElementsByTagName("textarea")[0].InnerText =
                this.tB17.Text;
            Tag_tbody.Children[4].Children[1].GetElementsByTagName("textarea")[0].InnerText =
                this.tB18.Text;
            Tag_tbody.Children[5].Children[1].GetElementsByTagName("input")[1].SetAttribute("value",
                this.tB19.Text);
            Tag_tbody.Children[5].Children[1].GetElementsByTagName("input")[2].SetAttribute("value",
                this.tB20.Text);
            Tag_tbody.Children[6].Children[1].GetElementsByTagName("input")[1].SetAttribute("value",
                this.tB21.Text);
            Tag_tbody.Children[6].Children[1].GetElementsByTagName("input")[2].SetAttribute("value",
                this.tB22.Text);
            Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[1].SetAttribute("value",
                this.tB23.Text);
            Tag_tbody.Children[7].Children[1].GetElementsByTagName("input")[2].SetAttribute("value",
                this.tB24.Text);
        }

        /// <summary>
        /// Mirror of step3_text for the directory ID.
        /// </summary>
        private void step3_in(HtmlElement Tag_tbody)
        {
            Tag_tbody.Children[1].Children[1].GetElementsByTagName("input")[0].SetAttribute("value",
                this.tB25.Text);
        }

        /// <summary>
        /// Turns the red error cells of a rejected result page into arrErr entries and pink fields.
        /// Period checks run afterwards, and everything is shown together.
        /// </summary>
        private void ErrMsgGet()
        {
            this.arrErr.Clear();
            HtmlElementCollection elementsByTagName = this.webB1.Document.GetElementsByTagName("td");
            int labelCount = 0;
            foreach (HtmlElement htmlElement in elementsByTagName)
            {
                // Cells with a red background are field labels. The first one found is passed
                // over, and only later ones are paired with messages.
                if (htmlElement.GetAttribute("bgcolor") == "#ff0000")
                {
                    string label = htmlElement.InnerText;
                    if (labelCount > 0)
                    {
                        // The messages are in the next cell. With more than one child the
                        // second-last is searched, and with one child the only one. Example: 3
                        // children gives index 1.
                        int childIndex = htmlElement.NextSibling.Children.Count;
                        if (childIndex > 1)
                        {
                            childIndex -= 2;
                        }
                        else if (childIndex == 1)
                        {
                            childIndex = 0;
                        }

                        HtmlElementCollection fonts =
                            htmlElement.NextSibling.Children[childIndex].GetElementsByTagName("font");
                        foreach (HtmlElement font in fonts)
                        {
                            // Only fonts coloured red count as messages; other text in the cell is
                            // ignored.
                            if (font.GetAttribute("color") == "#ff0000")
                            {
                                string message = font.InnerText;
                                // Two red messages under one label are listed one after the other
                                // under that label.
                                this.arrErr.TryGetValue("▼" + label + "\n", out string before);
                                this.arrErr["▼" + label + "\n"] = before + Er98space + message + "\n\n";
                                // The page's label text picks the form control to mark; see
                                // BackColorChange.
                                this.BackColorChange(label, Color.Pink);
                            }
                        }
                    }

                    ++labelCount;
                }
            }

            // The site reports no start-time errors to this parser, so the local start-date check
            // is added when a period is set.
            if (this.gB11_rB2.Checked)
                this.Time_Check();
            this.ErrMessage();
        }

        /// <summary>
        /// Checking "do not set" disables the period pickers.
        /// </summary>
        private void gB11_rB1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.gB11_rB1.Checked)
                this.term_grayout(false);
        }

        /// <summary>
        /// Checking "set" enables the period pickers.
        /// </summary>
        private void gB11_rB2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.gB11_rB2.Checked)
                this.term_grayout(true);
        }

        /// <summary>
        /// true enables and false disables the period labels and all four pickers.
        /// </summary>
        private void term_grayout(bool b)
        {
            this.label8.Enabled = b;
            this.dTP11.Enabled = b;
            this.dTP12.Enabled = b;
            this.label9.Enabled = b;
            this.dTP13.Enabled = b;
            this.dTP14.Enabled = b;
        }

        /// <summary>
        /// True when every character takes one Shift_JIS byte, i.e. the byte count equals the
        /// character count. Example: "AB1" is 3 bytes for 3 characters and passes; one full-width
        /// character adds a byte and fails. An empty string passes.
        /// </summary>
        private bool isHankaku(string _No)
        {
            int byteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(_No);
            return byteCount == _No.Length;
        }

        /// <summary>
        /// Builds a class of digits plus the characters in word, repeated exactly as many times as
        /// the input is long. A match therefore spans the whole string. Example: "123" with an
        /// empty word gives "[0-9]{3}". word is inserted raw, so characters with meaning inside a
        /// regex character class change the pattern.
        /// </summary>
        private bool isHankaku_num(string _No, string word)
        {
            return Regex.IsMatch(_No, "[0-9" + word + "]{" + _No.Length + "}");
        }

        /// <summary>
        /// Returns 0 and whitens the box when the text is half-width and at most num characters.
        /// Otherwise it adds one message and returns 1. Example with num 32: 32 characters pass and
        /// 33 fail. The limit is tested only after the half-width test.
        /// </summary>
        private int En_Check(Control tbox, int num, string ErrWord)
        {
            if (isHankaku(tbox.Text))
            {
                if (tbox.Text.Length < num + 1)
                {
                    tbox.BackColor = Color.White;
                    return 0;
                }
                arrErr.Add(ErrWord + "\n", Er04CharNG);
            }
            else
            {
                arrErr.Add(ErrWord + "\n", Er02EnNG);
            }

            tbox.BackColor = Color.Pink;
            return 1;
        }

        /// <summary>
        /// Same contract as En_Check, with the half-width test replaced by the digits-plus-addword
        /// pattern.
        /// </summary>
        private int EnNum_Check(Control tbox, int num, string ErrWord, string addword)
        {
            if (isHankaku_num(tbox.Text, addword))
            {
                if (tbox.Text.Length < num + 1)
                {
                    tbox.BackColor = Color.White;
                    return 0;
                }
                arrErr.Add(ErrWord + "\n", Er04CharNG);
            }
            else
            {
                arrErr.Add(ErrWord + "\n", Er03EnNumNG);
            }

            tbox.BackColor = Color.Pink;
            return 1;
        }

        /// <summary>
        /// Limits by Shift_JIS bytes, so a full-width character counts twice. Example: num 60
        /// allows 60 half-width or 30 full-width characters, matching hints such as "30文字(半角60文字)".
        /// </summary>
        private int Mix_Check(Control tbox, int num, string ErrWord)
        {
            int byteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(tbox.Text);
            int result;
            if (byteCount < num + 1)
            {
                tbox.BackColor = Color.White;
                result = 0;
            }
            else
            {
                arrErr.Add(ErrWord + "\n", Er04CharNG);
                tbox.BackColor = Color.Pink;
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Only zero length fails; a box holding only spaces passes.
        /// </summary>
        private int Null_Check(Control tbox, string ErrWord)
        {
            int result;
            if (tbox.Text.Length != 0)
            {
                tbox.BackColor = Color.White;
                result = 0;
            }
            else
            {
                arrErr.Add(ErrWord + "\n", Err01AgainIN);
                tbox.BackColor = Color.Pink;
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Returns bit flags, with bit 0 set when the start is before the current day. Both
        /// pickers' text is joined and parsed, and the start is compared with midnight today, so
        /// any time today passes.
        /// </summary>
        private int Time_Check()
        {
            int result = 0;
            DateTime today = DateTime.Now.Date;
            // The date picker gives the date and the time picker the time of day, joined with a
            // space before parsing.
            DateTime start = DateTime.Parse(this.dTP11.Text + " " + this.dTP12.Text);
            if (start < today)
            {
                this.arrErr.Add("▼販売期間指定1\n", Er05TimeNG);
                result |= 1;

                this.dTP11.BackColor = Color.Pink;
                this.dTP12.BackColor = Color.Pink;
            }
            else
            {
                this.dTP11.BackColor = Color.White;
                this.dTP12.BackColor = Color.White;
            }

            return result;
        }

        /// <summary>
        /// Maps a label text from the site's error page, trimmed, to the controls it covers. The
        /// strings must match the page exactly, including full-width brackets and inner spaces.
        /// Unknown labels change nothing.
        /// </summary>
        private void BackColorChange(string Item, Color setColor)
        {
            // The period label marks the end pickers, and each image label marks both its URL box
            // and its ALT box.
            switch (Item.Trim())
            {
                case "商品管理番号（商品URL）":
                    this.tB01.BackColor = setColor;
                    break;
                case "商品番号":
                    this.tB02.BackColor = setColor;
                    break;
                case "商品名【必須】":
                    this.tB03.BackColor = setColor;
                    break;
                case "PC用キャッチコピー":
                    this.tB04.BackColor = setColor;
                    break;
                case "モバイル用キャッチコピー":
                    this.tB05.BackColor = setColor;
                    break;
                case "販売価格【必須】":
                    this.tB06.BackColor = setColor;
                    break;
                case "表示価格":
                    this.tB07.BackColor = setColor;
                    break;
                case "販売期間指定":
                    this.dTP13.BackColor = setColor;
                    this.dTP14.BackColor = setColor;
                    break;
                case "PC用商品説明文":
                    this.tB15.BackColor = setColor;
                    break;
                case "モバイル用商品説明文":
                    this.tB16.BackColor = setColor;
                    break;
                case "スマートフォン用商品説明文":
                    this.tB17.BackColor = setColor;
                    break;
                case "PC用販売説明文":
                    this.tB18.BackColor = setColor;
                    break;
                case "商品画像(1)":
                    this.tB19.BackColor = setColor;
                    this.tB20.BackColor = setColor;
                    break;
                case "商品画像(2)":
                    this.tB21.BackColor = setColor;
                    this.tB22.BackColor = setColor;
                    break;
                case "商品画像(3)":
                    this.tB23.BackColor = setColor;
                    this.tB24.BackColor = setColor;
                    break;
                case "在庫数  （通常在庫）":
                    this.tB13.BackColor = setColor;
                    break;
                case "全商品ディレクトリID 【必須】":
                    this.tB25.BackColor = setColor;
                    break;
            }
        }

        private void BackColorClear()
        {
            // Only pink direct children of the tab pages are whitened, so the two boxes inside
            // group boxes are reset explicitly below.
            foreach (Control tabPage in this.tabControl1.Controls)
            {
                foreach (Control control in tabPage.Controls)
                {
                    if (control.BackColor == Color.Pink)
                        control.BackColor = Color.White;
                }
            }

            this.tB25.BackColor = Color.White;
            this.tB13.BackColor = Color.White;
        }

        /// <summary>
        /// Joins every key with its messages, in key order, into one dialog.
        /// </summary>
        private void ErrMessage()
        {
            string message = "";

            // Keys with the "▼" prefix sort together, so the fields appear grouped rather than in
            // the order they were checked.
            foreach (KeyValuePair<string, string> item in this.arrErr.OrderBy(pair => pair.Key))
            {
                message = message + item.Key + item.Value;
            }

            MessageBox.Show(message, Err00Top, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // Clearing here lets the next round of checks use Add again without duplicate-key
            // failures.
            this.arrErr.Clear();
            // Returns to the first tab, where most of the checked fields are.
            this.tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Disabled while a browser flow runs so a second click cannot start another navigation and
        /// overwrite the state.
        /// </summary>
        private void ButtonEnabled(bool b)
        {
            // The lookup box and the form fields stay editable; only the action buttons are
            // switched.
            this.btn_read.Enabled = b;
            this.btn_over.Enabled = b;
            this.btn_Clear.Enabled = b;
            this.btn_Preview.Enabled = b;
            this.btn_New.Enabled = b;
            this.btn_Template1.Enabled = b;
            this.btn_Template2.Enabled = b;
            this.btn_Template3.Enabled = b;
            this.btn_Template4.Enabled = b;
            this.btn_dID.Enabled = b;
            this.btnImage1.Enabled = b;
            this.btnImage2.Enabled = b;
            this.btnImage3.Enabled = b;
        }

        /// <summary>
        /// Hides this form while the modal image picker writes the chosen image into the first URL
        /// box. The other two buttons target the second and third URL boxes in the same way.
        /// </summary>
        private void btnImage1_Click(object sender, EventArgs e)
        {
            F_SelectImage fselectImage = new F_SelectImage(this.tB19, 0, this);
            this.Hide();
            fselectImage.ShowDialog();
            this.Show();
        }

        private void btnImage2_Click(object sender, EventArgs e)
        {
            F_SelectImage fselectImage = new F_SelectImage(this.tB21, 0, this);
            this.Hide();
            fselectImage.ShowDialog();
            this.Show();
        }

        private void btnImage3_Click(object sender, EventArgs e)
        {
            F_SelectImage fselectImage = new F_SelectImage(this.tB23, 0, this);
            this.Hide();
            fselectImage.ShowDialog();
            this.Show();
        }

        /// <summary>
        /// Starts the directory-ID lookup in axWebB2 from the menu page. The counter is reset so a
        /// miss on the first form page stays silent.
        /// </summary>
        private void btn_dID_Click(object sender, EventArgs e)
        {
            this.count = 0;
            this.axWebB2.Navigate("https://item.rms.rakuten.co.jp/rms/mall/rsf/item/vc?__event=RI00_001_101");
            this.axDocCompCondition = 1;
        }

        /// <summary>
        /// Minimises this form while the search popup is open. F_NewWindow's browser is registered
        /// as a browser and its Application object is handed back through ppDisp, so the popup page
        /// loads in that window. Its closing event brings the chosen ID back.
        /// </summary>
        private void axWebB2_NewWindow2(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow2Event e)
        {
            this.WindowState = FormWindowState.Minimized;
            F_NewWindow fnewWindow = new F_NewWindow();
            fnewWindow.axWeb1.RegisterAsBrowser = true;
            e.ppDisp = fnewWindow.axWeb1.Application;
            fnewWindow.Visible = true;
            fnewWindow.MyFormClosing += new EventHandler(this.frm_MyFormClosing);
        }

        /// <summary>
        /// Reads the first element named genre_id from axWebB2's page, which the popup's choice has
        /// filled, copies its value into tB25 and restores the form window.
        /// </summary>
        private void frm_MyFormClosing(object sender, EventArgs e)
        {
            HTMLDocument hdoc = (HTMLDocument)this.axWebB2.Document;
            // item returns an untyped COM object, so dynamic is used to reach its value property.
            dynamic genreId = hdoc.getElementsByName("genre_id").item(0, Missing.Value);
            this.tB25.Text = genreId.value;
            this.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Runs one step of the directory-ID lookup each time axWebB2 finishes a page. Errors are
        /// shown with the state number and switch to state 80.
        /// </summary>
        private void axWebB2_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e)
        {
            try
            {
                switch (this.axDocCompCondition)
                {
                    case 80:
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        break;
                    // Menu page: clicking the registration link loads the item form, which state 2
                    // searches.
                    case 1:
                        if (this.axWeb_aTag("商品個別登録"))
                        {
                            this.axDocCompCondition = 2;
                        }
                        else
                        {
                            MessageBox.Show("指定ページが見つかりません。");
                            this.axDocCompCondition = 80;
                        }

                        break;
                    // Item form: the ID search link opens the popup, and state 3 then ignores
                    // loads. A miss while count is zero shows nothing and keeps state 2 for the
                    // next load.
                    case 2:
                        if (this.IDSearch_click())
                        {
                            this.axDocCompCondition = 3;
                            ++this.count;
                        }
                        else if (this.count > 0)
                        {
                            MessageBox.Show("全商品ディレクトリID検索ができませんでした。");
                            this.axDocCompCondition = 80;
                        }

                        break;
                    // Waiting state: loads are ignored, and the result arrives through
                    // frm_MyFormClosing instead.
                    case 3:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this.axDocCompCondition + "：ページ読み込み中にエラーが発生いたしました。\n\n----<詳細>----\n" + ex.Message,
                    "ページ読み込みエラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.axDocCompCondition = 80;
            }
        }

        /// <summary>
        /// Clicks the first anchor whose text contains s and returns whether one was found. A
        /// containment match means the first link that includes the wording wins.
        /// </summary>
        private bool axWeb_aTag(string s)
        {
            bool flag = false;
            IHTMLElementCollection elementsByTagName =
                ((IHTMLDocument3)this.axWebB2.Document).getElementsByTagName("a");
            foreach (IHTMLElement ihtmlElement in elementsByTagName)
            {
                if (ihtmlElement.innerText != null)
                {
                    if (ihtmlElement.innerText.Contains(s))
                    {
                        ihtmlElement.click();
                        flag = true;
                        break;
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Several links on the form share the text "ID検索". The right one is the link whose
        /// great-grandparent's HTML contains the directory-ID label, so it is the only one clicked.
        /// </summary>
        private bool IDSearch_click()
        {
            bool result = false;
            IHTMLElementCollection elementsByTagName =
                ((IHTMLDocument3)this.axWebB2.Document).getElementsByTagName("a");
            foreach (IHTMLElement ihtmlElement in elementsByTagName)
            {
                if (ihtmlElement.innerText != null)
                {
                    if (ihtmlElement.innerText == "ID検索")
                    {
                        if (ihtmlElement.parentElement.parentElement.parentElement.outerHTML.Contains("全商品ディレクトリID"))
                        {
                            ihtmlElement.click();
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the form from the first RegInfo row whose GoodsNo equals the trimmed lookup
        /// number. When no row matches it shows an error and marks the box, and the form stays as
        /// it was.
        /// </summary>
        private void DB_Read()
        {
            DataTable dataTable1 = this.sqlcommon.ExecuteDataTable(
                "SELECT * FROM RegInfo WHERE GoodsNo = @GoodsNo",
                new SQLiteParameter[] { new SQLiteParameter("@GoodsNo", this.tB_No.Text.Trim()) });
            if (dataTable1.Rows.Count > 0)
            {
                this.tB01.Text = dataTable1.Rows[0]["GoodsNo"].ToString();
                this.tB02.Text = dataTable1.Rows[0]["No"].ToString();
                this.tB03.Text = dataTable1.Rows[0]["GoodsName"].ToString();
                this.tB04.Text = dataTable1.Rows[0]["PcCatch"].ToString();
                this.tB05.Text = dataTable1.Rows[0]["MobileCatch"].ToString();
                this.tB06.Text = dataTable1.Rows[0]["Price"].ToString();
                // Disp_Price is "1," for open price or "0,price,wording" for suggested price, as
                // DB_Save writes it. Example: "0,1980,当店通常価格" gives tB07 "1980" and the wording in
                // the combo box.
                string dispPrice = dataTable1.Rows[0]["Disp_Price"].ToString();
                if (dispPrice.Substring(0, 1) == "1")
                {
                    this.rB_オープン価格.Checked = true;
                }
                else
                {
                    this.rB_希望価格.Checked = true;
                    string[] dispPriceItems = dispPrice.Split(',');
                    this.tB07.Text = dispPriceItems[1];
                    this.cBox2重.Text = dispPriceItems[2];
                }

                // The flags use "0" for the first radio of each pair, the same mapping DB_Save
                // writes.
                if (dataTable1.Rows[0]["Outgo"].ToString() == "0")
                    this.gB08_rB1.Checked = true;
                else
                    this.gB08_rB2.Checked = true;
                if (dataTable1.Rows[0]["Postage"].ToString() == "0")
                    this.gB09_rB1.Checked = true;
                else
                    this.gB09_rB2.Checked = true;
                if (dataTable1.Rows[0]["nosi"].ToString() == "0")
                    this.gB10_rB1.Checked = true;
                else
                    this.gB10_rB2.Checked = true;
                // "0" in S_tame_day marks "no period". Any other value is the short date and time
                // text written by DB_Save and is assigned back through the pickers' Text.
                if (dataTable1.Rows[0]["S_tame_day"].ToString() == "0")
                {
                    this.gB11_rB1.Checked = true;
                }
                else
                {
                    this.gB11_rB2.Checked = true;
                    this.dTP11.Text = dataTable1.Rows[0]["S_tame_day"].ToString();
                    this.dTP12.Text = dataTable1.Rows[0]["S_tame_H"].ToString();
                    this.dTP13.Text = dataTable1.Rows[0]["E_tame_day"].ToString();
                    this.dTP14.Text = dataTable1.Rows[0]["E_tame_H"].ToString();
                }

                // Zaiko "0" is normal stock with its count in Zaiko_num, as DB_Save writes them.
                if (dataTable1.Rows[0]["Zaiko"].ToString() == "0")
                    this.gB13_rB1.Checked = true;
                else
                    this.gB13_rB3.Checked = true;
                // The count is loaded even when the stock type is not normal; the box is then
                // disabled by its radio handler.
                this.tB13.Text = dataTable1.Rows[0]["Zaiko_num"].ToString();
                this.tB25.Text = dataTable1.Rows[0]["DirectoryID"].ToString();
                this.tB15.Text = dataTable1.Rows[0]["PcLegend"].ToString();
                this.tB16.Text = dataTable1.Rows[0]["MobileLegend"].ToString();
                this.tB17.Text = dataTable1.Rows[0]["Smartp_Legend"].ToString();
                this.tB18.Text = dataTable1.Rows[0]["SaleLegend"].ToString();
                this.tB19.Text = dataTable1.Rows[0]["Image1"].ToString();
                this.tB20.Text = dataTable1.Rows[0]["ALT1"].ToString();
                this.tB21.Text = dataTable1.Rows[0]["Image2"].ToString();
                this.tB22.Text = dataTable1.Rows[0]["ALT2"].ToString();
                this.tB23.Text = dataTable1.Rows[0]["Image3"].ToString();
                this.tB24.Text = dataTable1.Rows[0]["ALT3"].ToString();
            }
            else
            {
                MessageBox.Show("指定された商品管理番号が見つかりません。\n番号を確認の上、再度入力してください。", "商品管理番号 検索エラー",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.tB_No.BackColor = Color.Pink;
            }
        }

        /// <summary>
        /// Saves the form to RegInfo after the site accepted it. An existing row with the same
        /// management number is updated, otherwise a row is inserted. Errors are shown, not
        /// rethrown, and false tells the caller that nothing was saved.
        /// </summary>
        private bool DB_Save()
        {
            // When the management number box is empty, the number is read from the result page:
            // the cell after the first cell with this background colour.
            if (tB01.Text == "")
            {
                HtmlElementCollection elementsByTagName = this.webB1.Document.GetElementsByTagName("td");
                foreach (HtmlElement htmlElement in elementsByTagName)
                {
                    if (htmlElement.GetAttribute("bgcolor") == "#ffe8bb")
                    {
                        this.tB01.Text = htmlElement.NextSibling.Children[0].InnerText.Trim();

                        break;
                    }
                }
            }

            // Decides between insert and update by whether a row with this trimmed number already
            // exists.
            string cmdText = "SELECT GoodsNo FROM RegInfo WHERE GoodsNo = @GoodsNo";
            DataTable dataTable = this.sqlcommon.ExecuteDataTable(cmdText,
                new SQLiteParameter[] { new SQLiteParameter("@GoodsNo", this.tB01.Text.Trim()) });
            bool exists = dataTable.Rows.Count > 0;
            // The update also rewrites GoodsNo and finds the row through the separate @KeyGoodsNo
            // parameter.
            cmdText = !exists
                ? "insert into RegInfo (GoodsNo,No,GoodsName,PcCatch,MobileCatch,Price,Disp_Price,Outgo,Postage,nosi,S_tame_day,S_tame_H,E_tame_day,E_tame_H,Zaiko,Zaiko_num,PcLegend,MobileLegend,Smartp_Legend,SaleLegend,Image1,ALT1,Image2,ALT2,Image3,ALT3,DirectoryID) values (@GoodsNo,@No,@GoodsName,@PcCatch,@MobileCatch,@Price,@Disp_Price,@Outgo,@Postage,@nosi,@S_tame_day,@S_tame_H,@E_tame_day,@E_tame_H,@Zaiko,@Zaiko_num,@PcLegend,@MobileLegend,@Smartp_Legend,@SaleLegend,@Image1,@ALT1,@Image2,@ALT2,@Image3,@ALT3,@DirectoryID)"
                : "update RegInfo set GoodsNo=@GoodsNo,No=@No,GoodsName=@GoodsName,PcCatch=@PcCatch,MobileCatch=@MobileCatch,Price=@Price,Disp_Price=@Disp_Price,Outgo=@Outgo,Postage=@Postage,nosi=@nosi,S_tame_day=@S_tame_day,S_tame_H=@S_tame_H,E_tame_day=@E_tame_day,E_tame_H=@E_tame_H,Zaiko=@Zaiko,Zaiko_num=@Zaiko_num,PcLegend=@PcLegend,MobileLegend=@MobileLegend,Smartp_Legend=@Smartp_Legend,SaleLegend=@SaleLegend,Image1=@Image1,ALT1=@ALT1,Image2=@Image2,ALT2=@ALT2,Image3=@Image3,ALT3=@ALT3,DirectoryID=@DirectoryID where GoodsNo = @KeyGoodsNo";
            // Each flag is "0" when the first radio of its pair is checked and "1" otherwise.
            string outgo = !this.gB08_rB1.Checked ? "1" : "0";
            string postage = !this.gB09_rB1.Checked ? "1" : "0";
            string nosi = !this.gB10_rB1.Checked ? "1" : "0";
            string sTameDay;
            string sTameH;
            string eTameDay;
            string eTameH;
            // With no period, all four values are "0"; DB_Read checks only the start day to
            // restore that choice.
            if (this.gB11_rB1.Checked)
            {
                sTameDay = "0";
                sTameH = "0";
                eTameDay = "0";
                eTameH = "0";
            }
            else
            {
                // Short date and time strings follow the current culture, the same text the
                // pickers accept back in DB_Read.
                sTameDay = this.dTP11.Value.ToShortDateString();
                sTameH = this.dTP12.Value.ToShortTimeString();
                eTameDay = this.dTP13.Value.ToShortDateString();
                eTameH = this.dTP14.Value.ToShortTimeString();
            }

            string dispPrice;
            // Example: a suggested price of 1980 with wording W is stored as "0,1980,W"; open
            // price is stored as "1," with no price.
            if (this.rB_希望価格.Checked)
            {
                dispPrice = "0," + this.tB07.Text + "," + this.cBox2重.Text;
            }
            else
            {
                dispPrice = "1,";
            }

            // "0" means normal stock, matching what DB_Read checks.
            string zaiko = !this.gB13_rB1.Checked ? "1" : "0";
            try
            {
                // A new connection to the file from sqlcommon runs the single statement in its own
                // transaction. A failure before Commit leaves it uncommitted, and the error is
                // shown and reported through the false return.
                using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + this.sqlcommon.db_path))
                {
                    cn.Open();
                    using (DbTransaction dbTransaction = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            cmd.CommandText = cmdText;
                            SQLiteParameter[] parameters = new SQLiteParameter[]
                            {
                                new SQLiteParameter("@GoodsNo", this.tB01.Text),
                                new SQLiteParameter("@No", this.tB02.Text),
                                new SQLiteParameter("@GoodsName", this.tB03.Text),
                                new SQLiteParameter("@PcCatch", this.tB04.Text),
                                new SQLiteParameter("@MobileCatch", this.tB05.Text),
                                new SQLiteParameter("@Price", this.tB06.Text),
                                new SQLiteParameter("@Disp_Price", dispPrice),
                                new SQLiteParameter("@Outgo", outgo),
                                new SQLiteParameter("@Postage", postage),
                                new SQLiteParameter("@nosi", nosi),
                                new SQLiteParameter("@S_tame_day", sTameDay),
                                new SQLiteParameter("@S_tame_H", sTameH),
                                new SQLiteParameter("@E_tame_day", eTameDay),
                                new SQLiteParameter("@E_tame_H", eTameH),
                                new SQLiteParameter("@Zaiko", zaiko),
                                new SQLiteParameter("@Zaiko_num", this.tB13.Text),
                                new SQLiteParameter("@PcLegend", this.tB15.Text),
                                new SQLiteParameter("@MobileLegend", this.tB16.Text),
                                new SQLiteParameter("@Smartp_Legend", this.tB17.Text),
                                new SQLiteParameter("@SaleLegend", this.tB18.Text),
                                new SQLiteParameter("@Image1", this.tB19.Text),
                                new SQLiteParameter("@ALT1", this.tB20.Text),
                                new SQLiteParameter("@Image2", this.tB21.Text),
                                new SQLiteParameter("@ALT2", this.tB22.Text),
                                new SQLiteParameter("@Image3", this.tB23.Text),
                                new SQLiteParameter("@ALT3", this.tB24.Text),
                                new SQLiteParameter("@DirectoryID", this.tB25.Text)
                            };
                            cmd.Parameters.AddRange(parameters);
                            // Only the update statement has the @KeyGoodsNo placeholder, so the
                            // insert does not get this parameter.
                            if (exists)
                                cmd.Parameters.Add(new SQLiteParameter("@KeyGoodsNo", this.tB01.Text.Trim()));
                            cmd.ExecuteNonQuery();
                        }

                        dbTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "データベース保存中にエラーが発生いたしました", "", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clicks the first anchor whose text contains s and returns true, or returns false when
        /// none does. The click goes through InvokeMember, so the page's own handlers run.
        /// </summary>
        private bool Web_aTag(string s)
        {
            HtmlElementCollection elementsByTagName =
                this.webB1.Document.GetElementsByTagName("a");
            foreach (HtmlElement htmlElement in elementsByTagName)
            {
                if (htmlElement.InnerText != null)
                {
                    if (htmlElement.InnerText.Contains(s))
                    {
                        htmlElement.InvokeMember("click");
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the value of the first _tg element whose name attribute equals _name.
        /// </summary>
        private bool Web_TagName(string _tg, string _name, string s)
        {
            // The name attribute is compared exactly, and only the first element with that name is
            // changed.
            HtmlElementCollection elementsByTagName = this.webB1.Document.GetElementsByTagName(_tg);
            foreach (HtmlElement htmlElement in elementsByTagName)
            {
                if (htmlElement.GetAttribute("Name") != _name) continue;
                htmlElement.SetAttribute("value", s);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clicks the first input whose value equals s exactly. When no input matches, nothing is
        /// clicked.
        /// </summary>
        private void Web_submit(string s)
        {
            HtmlElementCollection elementsByTagName = this.webB1.Document.GetElementsByTagName("input");
            foreach (HtmlElement htmlElement in elementsByTagName)
            {
                if (htmlElement.GetAttribute("value") != s) continue;
                htmlElement.InvokeMember("click");
                break;
            }
        }

        private void webB2_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Both radios raise CheckedChanged when the choice moves, so each handler acts only for
        /// the one that became checked. Open price disables the wording and price fields.
        /// </summary>
        private void rB_オープン価格_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.rB_オープン価格.Checked) return;
            this.cBox2重.Enabled = false;
            this.tB07.Enabled = false;
        }

        /// <summary>
        /// Suggested price re-enables the wording and price fields.
        /// </summary>
        private void rB_希望価格_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.rB_希望価格.Checked) return;
            this.cBox2重.Enabled = true;
            this.tB07.Enabled = true;
        }

        /// <summary>
        /// The count box and its note are enabled only for normal stock, the one stock type this
        /// form writes.
        /// </summary>
        private void gB13_rB1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.gB13_rB1.Checked)
            {
                this.tB13.Enabled = true;
                this.label42.Enabled = true;
            }
            else
            {
                this.tB13.Enabled = false;
                this.label42.Enabled = false;
            }
        }
    }
}
