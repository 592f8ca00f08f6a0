namespace RMSup
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Windows.Forms;

    public class C_dbcheck
    {
        /// <summary>
        /// True when there is no database yet (Program then creates it) or its user_version is the
        /// one CreateDB writes. A database of another version is reported and the start stops.
        /// </summary>
        public bool DBVersionCheck()
        {
            SQLiteDBCommon cs = new SQLiteDBCommon();
            if (!File.Exists(cs.db_path))
            {
                return true;
            }

            DataTable dataTable = cs.ExecuteDataTable("PRAGMA user_version", new SQLiteParameter[0]);
            if (Convert.ToInt32(dataTable.Rows[0][0]) == SQLiteDBCommon.DBVersion)
            {
                return true;
            }

            MessageBox.Show("データベースのバージョンが異なるため起動できません。\n" + cs.db_path, "データベースエラー",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
    }
}
