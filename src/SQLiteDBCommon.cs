namespace RMSup
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;

    /// <summary>
    /// The local product store: one SQLite file in the program's folder holding the RegInfo table,
    /// a copy of every product registered on the site.
    /// </summary>
    public class SQLiteDBCommon
    {
        /// <summary>
        /// The schema version CreateDB writes into user_version; C_dbcheck accepts only this one.
        /// </summary>
        public const int DBVersion = 1;

        public string db_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RMSup.db");

        /// <summary>
        /// Creates the database file with RegInfo: the columns DB_Save writes and DB_Read reads,
        /// all text, keyed by the management number.
        /// </summary>
        public void CreateDB()
        {
            using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + this.db_path))
            {
                cn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(cn))
                {
                    cmd.CommandText = "create table RegInfo (GoodsNo text primary key,No text,GoodsName text,PcCatch text,MobileCatch text,Price text,Disp_Price text,Outgo text,Postage text,nosi text,S_tame_day text,S_tame_H text,E_tame_day text,E_tame_H text,Zaiko text,Zaiko_num text,PcLegend text,MobileLegend text,Smartp_Legend text,SaleLegend text,Image1 text,ALT1 text,Image2 text,ALT2 text,Image3 text,ALT3 text,DirectoryID text)";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "PRAGMA user_version = " + DBVersion;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public DataTable ExecuteDataTable(string cmdText, SQLiteParameter[] parameters)
        {
            DataTable dataTable = new DataTable();
            using (SQLiteConnection cn = new SQLiteConnection("Data Source=" + this.db_path))
            {
                cn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(cmdText, cn))
                {
                    cmd.Parameters.AddRange(parameters);
                    // Filled without the table's key, so that rows sharing a GoodsNo all stay.
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                    {
                        adapter.Fill(dataTable);
                    }
                }
            }
            return dataTable;
        }
    }
}
