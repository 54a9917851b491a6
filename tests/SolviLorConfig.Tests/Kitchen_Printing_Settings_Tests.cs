/*
 * Tests saving and loading the settings through Kitchen_Print_Config.txt in the base directory.
 * The constructor and Dispose both clear that path, whether it is a file or a directory, so each
 * test starts and ends without it.
 */
using System;
using System.IO;
using SolviLor;
using Xunit;

public class Kitchen_Printing_Settings_Tests : IDisposable
{
    static readonly string conf_file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Kitchen_Print_Config.txt");

    public Kitchen_Printing_Settings_Tests() { Dispose(); }

    public void Dispose()
    {
        // The directory goes first because File.Delete throws on a directory path, while a missing
        // file is ignored.
        if (Directory.Exists(conf_file)) Directory.Delete(conf_file);
        File.Delete(conf_file);
    }

    [Fact]
    public void Saved_Settings_Load_Back()
    {
        var cnf = new Kitchen_Printing_Settings { Server_Name = "srv", Database_Name = "db", User_id = "usr", Password = "pass-word",
            Company_master_id = 2, Branch_master_id = 3, Synch_Rate = 9, Print_Total_Price_In_Kitchen = true };
        cnf.Save_config(cnf);
        // The password must not appear as plain text in the saved file.
        Assert.DoesNotContain("pass-word", File.ReadAllText(conf_file));
        var got = new Kitchen_Printing_Settings().Load_Config();
        foreach (var p in typeof(Kitchen_Printing_Settings).GetProperties())
            Assert.Equal(p.GetValue(cnf), p.GetValue(got));
    }

    [Fact]
    public void Missing_Or_Unreadable_File_Loads_Defaults()
    {
        foreach (var text in new[] { null, "not xml" }) {
            if (text != null) File.WriteAllText(conf_file, text);
            var got = new Kitchen_Printing_Settings().Load_Config();
            // The defaults are company 1, branch 1 and sync rate 5.
            Assert.Equal(new[] { 1, 1, 5 }, new[] { got.Company_master_id, got.Branch_master_id, got.Synch_Rate });
        }
    }

    [Fact]
    public void Failed_Save_Is_Logged_Not_Thrown()
    {
        // A directory at the file's path makes the save fail.
        Directory.CreateDirectory(conf_file);
        var err = new StringWriter();
        Console.SetError(err);
        var cnf = new Kitchen_Printing_Settings();
        cnf.Save_config(cnf);
        // The stub logger prefixes the entry type, so an Error entry starts with "Error: ".
        Assert.StartsWith("Error: ", err.ToString());
    }
}
