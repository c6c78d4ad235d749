using System;
using Microsoft.Win32;

namespace CalbeZo
{
    /// <summary>
    /// The registry helper that Module2.Main calls, over the current user's registry. Each call
    /// returns 0 on success and a non-zero value otherwise.
    /// </summary>
    public static class registry
    {
        public static int CreateKey(string key)
        {
            Registry.CurrentUser.CreateSubKey(key).Close();
            return 0;
        }

        public static int DeleteKey(string key)
        {
            try
            {
                Registry.CurrentUser.DeleteSubKeyTree(key);
                return 0;
            }
            catch (ArgumentException)
            {
                return 1;
            }
        }

        /// <summary>
        /// The value comes back with its terminating '\0', which Main drops. A missing key or value
        /// leaves value as it was.
        /// </summary>
        public static int GetStringValue(string key, string name, ref string value)
        {
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key);
            if (regKey == null)
                return 1;
            object stored = regKey.GetValue(name);
            regKey.Close();
            if (stored == null)
                return 1;
            value = stored.ToString() + "\0";
            return 0;
        }

        public static int CreateValueString(string key, string name, string value)
        {
            RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key);
            regKey.SetValue(name, value);
            regKey.Close();
            return 0;
        }
    }
}
