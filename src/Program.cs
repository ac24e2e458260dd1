/*
 * Reads the DisplayVersion value of one uninstall entry under HKLM and returns it as the exit
 * code: 1 for a version starting "1.01", 2 for "1.02", otherwise -1.
 */
using System;
using Microsoft.Win32;

namespace AluVersionCheck
{
    class Program
    {
        static int Main(string[] args)
        {
            string keyX64 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{EE171732-BEB4-4576-887D-CB62727F01CA}";
            string key = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{EE171732-BEB4-4576-887D-CB62727F01CA}";
            RegistryKey regKey = Registry.LocalMachine;


            // IntPtr.Size reflects the process bitness, not the machine, so only a 64-bit process
            // takes the Wow6432Node path.
            if (IntPtr.Size == 8) // 64 bit machine
            {
                regKey = regKey.OpenSubKey(keyX64);
            }
            else
            {
                regKey = regKey.OpenSubKey(key);
            }
                int result = -1; // default value is the value we want if the key does not exist

            // OpenSubKey returns null for a missing key, which leaves -1.
            if (regKey != null )
            {
                object dispValue = regKey.GetValue("DisplayVersion", null);
                if (dispValue != null )
                {
                    // A prefix match, so "1.01.5" also gives 1.
                    if (dispValue.ToString().StartsWith("1.01"))
                    {
                        result = 1; // alu version 1 found
                    }
                    else if (dispValue.ToString().StartsWith("1.02"))
                    {
                        result = 2; // alu version 2 found
                    }
                }
            }
 
            return result;
         }
    }
}
