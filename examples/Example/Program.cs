/*
 * Loads saved settings; given exactly four arguments, it stores them as connection fields, saves
 * and reloads. It then prints every public property's value.
 */
using System;
using SolviLor;

class Program
{
    static void Main(string[] args)
    {
        var cnf = new Kitchen_Printing_Settings().Load_Config();
        if (args.Length == 4) {
            cnf.Server_Name = args[0];
            cnf.Database_Name = args[1];
            cnf.User_id = args[2];
            cnf.Password = args[3];
            cnf.Save_config(cnf);
            // Reloading makes the output show what was read back, not the in-memory copy.
            cnf = cnf.Load_Config();
        }
        foreach (var p in typeof(Kitchen_Printing_Settings).GetProperties())
            Console.WriteLine(p.Name + " = " + p.GetValue(cnf));
    }
}
