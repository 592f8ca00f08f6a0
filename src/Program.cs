/*
 * Starts the desktop program as a single instance: a named mutex stops a second copy, then the
 * database version is checked and the SQLite database file is created if it is absent. Next a
 * stored license key is read and checked, or a key dialog asks for one, before the main window
 * opens. A failed version check or a cancelled key dialog releases the mutex and returns without
 * showing the main window.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace RMSup
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Mutex myMutex = new Mutex(false, "RoboAds");
            // A zero timeout tests ownership without blocking; false means another process holds
            // the named mutex, so this copy only shows a message and ends.
            if (myMutex.WaitOne(0, false) == false)
            {
                MessageBox.Show("既に起動しています。");
            }
            else
            {
                C_dbcheck dbchk = new C_dbcheck();

                //DBのバージョン確認
                if (dbchk.DBVersionCheck() == false)
                {
                    // This thread owns the mutex after WaitOne succeeded, so each early return
                    // releases it first.
                    myMutex.ReleaseMutex();
                    return;
                }

                //DBチェック
                SQLiteDBCommon cs = new SQLiteDBCommon();
                // An existing database file is kept as is; only a missing path triggers creation.
                if (!File.Exists(cs.db_path))
                {
                    cs.CreateDB();
                }

                // These must run before the first form is created, so they come ahead of both key
                // dialogs.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);


                //ライセンスキーを確認し、無ければ新規に入力させる
                C_keyctrl   keyCtrl = new C_keyctrl();
                F_setkey setkey;

                if (keyCtrl.FileExistsCheck() == false)
                {
                    setkey = new F_setkey();
                    setkey.ShowInTaskbar = true;
                    if (setkey.ShowDialog() != DialogResult.OK)
                    {
                        myMutex.ReleaseMutex();
                        return;
                    }
                }
                else
                {
                    //キーがあれば、そのキーを判定
                    string readKey = keyCtrl.ReadKeyFile();

                    // A false result deletes the stored key and asks for a new one, the same path
                    // as a first run with no key file.
                    Boolean chk = keyCtrl.Check(readKey, 1);
                    if (chk == false)
                    {
                        //キーが無効になったら
                        MessageBox.Show("ライセンスの有効期限を過ぎています", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        keyCtrl.DeleteKeyFile();
                        setkey = new F_setkey();
                        setkey.ShowInTaskbar = true;
                        if (setkey.ShowDialog() != DialogResult.OK)
                        {
                            myMutex.ReleaseMutex();
                            return;
                        }
                    }
                }

                // Blocks until the main form closes.
                Application.Run(new F_main());
                // The mutex must stay reachable while the main window runs; once collected, the
                // named mutex is freed and a second copy could start.
                GC.KeepAlive(myMutex);

            }

        }
    }
}
