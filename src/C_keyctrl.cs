namespace RMSup
{
    using System;
    using System.Configuration;
    using System.IO;
    using System.Net;

    /// <summary>
    /// The licence key: a key file in the program's folder, and the licence server that decides
    /// whether a key is valid.
    /// </summary>
    public class C_keyctrl
    {
        private string key_path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RMSup.key");

        public bool FileExistsCheck()
        {
            return File.Exists(this.key_path);
        }

        public string ReadKeyFile()
        {
            return File.ReadAllText(this.key_path).Trim();
        }

        public void WriteKeyFile(string key)
        {
            File.WriteAllText(this.key_path, key);
        }

        public void DeleteKeyFile()
        {
            File.Delete(this.key_path);
        }

        /// <summary>
        /// Asks the licence server (LicenseServerUrl in App.config) about key; mode 0 registers a
        /// new key and mode 1 checks the stored one at start. Only the answer "OK" accepts the key;
        /// any other answer or any error is a refusal.
        /// </summary>
        public bool Check(string key, int mode)
        {
            try
            {
                string url = ConfigurationManager.AppSettings["LicenseServerUrl"] + "?key=" + Uri.EscapeDataString(key) + "&mode=" + mode;
                using (WebClient client = new WebClient())
                {
                    return client.DownloadString(url).Trim() == "OK";
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
