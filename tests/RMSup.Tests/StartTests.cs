/*
 * Tests drive the program's start and main window on the UI thread via Ui.Run, each after
 * Ui.ResetData leaves a fresh database and no key file. Because the start blocks in its modal
 * loop, each test registers a Ui.When handler before starting, and Ui records and closes message
 * boxes in Ui.Messages. The tests cover a database version mismatch, a missing database being
 * created, keys being refused, a refused stored key being deleted, and the main window owning the
 * editor.
 */
namespace RMSup.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>The start (Program.Main): database check and creation, licence gate, main window.</summary>
    public class StartTests
    {
        /// <summary>
        /// This is the same key file that Ui.ResetData deletes.
        /// </summary>
        private static readonly string KeyPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RMSup.key");

        private static void Start()
        {
            // This returns only once the program's forms close, so handlers must be registered
            // before it is called.
            typeof(F_main).Assembly.EntryPoint.Invoke(null, null);
        }

        [Fact]
        public void DatabaseOfAnotherVersionStopsTheStart()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                // The database was just created by ResetData, so only its version number differs.
                new SQLiteDBCommon().ExecuteDataTable("PRAGMA user_version = 2", new System.Data.SQLite.SQLiteParameter[0]);
                bool asked = false;
                Ui.When<F_setkey>(f => { asked = true; f.Close(); });
                Start();
                Assert.Contains("データベースエラー|データベースのバージョンが異なるため起動できません。", Ui.Messages.Single());
                // The start stops before the licence gate, so the key dialog never opens.
                Assert.False(asked);
            });
        }

        [Fact]
        public void MissingDatabaseIsCreatedAndWithoutKeyTheKeyDialogRefusesEveryKey()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                File.Delete(new SQLiteDBCommon().db_path);
                bool stayed = false;
                Ui.When<F_setkey>(f =>
                {
                    // The first click, with an empty key, gives the first message; the second
                    // click, with a typed key, gives the second.
                    Ui.Click(f, "btn_OK");
                    Ui.Get<TextBox>(f, "tB_key").Text = "ABCD-1234-EFGH";
                    Ui.Click(f, "btn_OK");
                    // The dialog stays open after a refused key.
                    stayed = f.Visible;
                    Ui.Click(f, "btn_Cancel");
                });
                Start();
                Assert.Equal(new[] { "ライセンスキー登録|ライセンスキーが入力されていません。", "ライセンスキー登録|ライセンスキーが認証されませんでした。\nキーを確認の上、再度入力してください。" }, Ui.Messages);
                Assert.True(stayed);
                Assert.False(File.Exists(KeyPath));
                Assert.True(new C_dbcheck().DBVersionCheck());
                Assert.Empty(new SQLiteDBCommon().ExecuteDataTable("SELECT * FROM RegInfo", new System.Data.SQLite.SQLiteParameter[0]).Rows);
            });
        }

        [Fact]
        public void StoredKeyThatTheServerRefusesIsReportedAsExpiredAndDeleted()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                new C_keyctrl().WriteKeyFile("OLD-KEY");
                bool keyFileLeft = true;
                // Reading the file when the dialog opens shows it was already deleted by then.
                Ui.When<F_setkey>(f => { keyFileLeft = File.Exists(KeyPath); Ui.Click(f, "btn_Cancel"); });
                Start();
                Assert.Equal("|ライセンスの有効期限を過ぎています", Ui.Messages.Single());
                Assert.False(keyFileLeft);
            });
        }

        [Fact]
        public void MainWindowOpensTheProductEditor()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                F_main main = new F_main();
                main.Show();
                Form owner = null;
                // The handler closes the editor, so the click's result can be checked right after.
                Ui.When<F_FormEdit>(f => { owner = f.Owner; f.Close(); });
                Ui.Click(main, "btn_FormEdit");
                Assert.Same(main, owner);
            });
        }
    }
}
