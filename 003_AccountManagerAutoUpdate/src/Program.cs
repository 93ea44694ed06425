/*
 * Prints the assembly version of AccountManager.exe from the current working directory, then waits
 * for a key press.
 */
using System;
using System.IO;

namespace AccountManager.AutoUpdate
{
    class Program
    {
        static void Main(string[] args)
        {
            // LoadFile needs an absolute path, so the relative file name is resolved against the
            // working directory first.
            string version = System.Reflection.Assembly.LoadFile(Path.GetFullPath("AccountManager.exe")).GetName().Version.ToString();
            Console.WriteLine(version);
            Console.ReadKey();
        }
    }
}
