using System;

namespace SolviLor
{
    /// <summary>
    /// The attribute only affects binary formatters; the XML serializer used below writes the
    /// public read/write properties and ignores these private fields.
    /// </summary>
    [Serializable]
    public class Kitchen_Printing_Settings
    {
        private string _Server_Name;
        private string _Database_Name;
        private string _User_id;
        private string _Password;

        private int _Company_master_id;
        private int _Branch_master_id;
        private int _Synch_Rate;
        private bool _Print_Total_Price_In_Kitchen;

        /// <summary>
        /// These two are set up by the constructor, which the XML serializer also calls when it
        /// builds a loaded object, so loaded objects get them too.
        /// </summary>
        [NonSerialized]
        private MaxLogViewer.MaxEvents log;
        [NonSerialized]
        private string conf_file;

        public string Server_Name
        {
            get { return _Server_Name; }
            set { _Server_Name = value; }
        }

        public string Database_Name
        {
            get { return _Database_Name; }
            set { _Database_Name = value; }
        }

        public string User_id
        {
            get { return _User_id; }
            set { _User_id = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public int Company_master_id
        {
            get { return _Company_master_id; }
            set { _Company_master_id = value; }
        }

        public int Branch_master_id
        {
            get { return _Branch_master_id; }
            set { _Branch_master_id = value; }
        }

        public int Synch_Rate
        {
            get { return _Synch_Rate; }
            set { _Synch_Rate = value; }
        }
        public bool Print_Total_Price_In_Kitchen
        {
            get { return _Print_Total_Price_In_Kitchen; }
            set { _Print_Total_Price_In_Kitchen = value; }
        }

        /// <summary>
        /// Defaults of company 1, branch 1 and rate 5 stay in force for any property the loaded XML
        /// leaves out, since deserialization starts from this constructor.
        /// </summary>
        public Kitchen_Printing_Settings()
        {
            Company_master_id = 1;
            Branch_master_id = 1;
            Synch_Rate = 5;

            log = new MaxLogViewer.MaxEvents();
            conf_file = System.IO.Path.Combine(log.GetStartupPath(), "Kitchen_Print_Config.txt");
        }

        /// <summary>
        /// Writes the values of cnf, not of this instance, to this instance's file, and reports
        /// failures only to the log, so a caller can't tell the save failed.
        /// </summary>
        public void Save_config(Kitchen_Printing_Settings cnf)
        {
            try {
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Kitchen_Printing_Settings));
                System.IO.StringWriter writer = new System.IO.StringWriter();
                // The password is kept in the file encrypted for this Windows user
                var copy = (Kitchen_Printing_Settings)cnf.MemberwiseClone();
                // The clone is encrypted so cnf keeps its plain text password; a null password
                // stays null and is simply left out of the XML.
                if (cnf.Password != null) copy.Password = Convert.ToBase64String(System.Security.Cryptography.ProtectedData.Protect(System.Text.Encoding.UTF8.GetBytes(cnf.Password), null, System.Security.Cryptography.DataProtectionScope.CurrentUser));
                serializer.Serialize(writer, copy);
                string s = writer.ToString();
                writer.Close();
                // Replaces the whole file each time, so the file always holds only the last saved
                // settings.
                System.IO.File.WriteAllText(conf_file, s);
                writer.Dispose();
            } catch (Exception ex) {
                log.Message(ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Returns a new object rather than filling this one, and never throws: a missing file
        /// quietly gives defaults, while read or parse errors are logged first.
        /// </summary>
        public Kitchen_Printing_Settings Load_Config()
        {
            try {
               
                // Check existance of config file
                // If not found then return default object.
                if (!System.IO.File.Exists(conf_file)) {
                    // No settings file found, return default values.
                    return new Kitchen_Printing_Settings();
                }

                string s = System.IO.File.ReadAllText(conf_file);
                // Start deserialisation
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(Kitchen_Printing_Settings));
                System.IO.StringReader objStreamReader = new System.IO.StringReader(s);
                var SettingsObj = (Kitchen_Printing_Settings)serializer.Deserialize(objStreamReader);
                objStreamReader.Close();
                objStreamReader.Dispose();
                // A password saved before it was encrypted is kept as it stands
                try { SettingsObj.Password = System.Text.Encoding.UTF8.GetString(System.Security.Cryptography.ProtectedData.Unprotect(Convert.FromBase64String(SettingsObj.Password), null, System.Security.Cryptography.DataProtectionScope.CurrentUser)); } catch (Exception) { }
                // If decryption fails, as it does for a null password, plain text or a file saved
                // by another Windows user, the value read from the file is returned unchanged.
                return SettingsObj;

            } catch (Exception ex) {
                // Return default object on error
                log.Message(ex.Message, System.Diagnostics.EventLogEntryType.Error);
                // This fresh object has only the constructor defaults, with null server, database,
                // user and password.
                return new Kitchen_Printing_Settings();
            }
        }
    }

    
}
