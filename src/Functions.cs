using Microsoft.Win32;
using System;
using System.Linq;
using System.Windows.Forms;

namespace AXIcons
{
    public struct DefaultIcon
    {
        public string filePath;
        public int iconNo;
        public Boolean hasIconNo;

        public DefaultIcon(string _filePath, Boolean _hasIconNo, int _iconNo)
        {
            filePath = _filePath;
            iconNo = _iconNo;
            // A negative index is replaced by 1, so the stored iconNo is never below zero; 0 and
            // positive values pass through unchanged.
            if (iconNo < 0)
                iconNo = 1;
            hasIconNo = _hasIconNo;
        }
    }

    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.DoEvents();
            Application.Run(new Form1());

        }

        public static string getFileMIME(string _extension)
        {
            //get the File Type (MIME) from the file's extension (using the registry)
            string ret = null;
            RegistryKey Reg = Registry.ClassesRoot.OpenSubKey(_extension);
            if (Reg != null)
            {
                ret = (string)Reg.GetValue("");
                Reg.Close();
            }
            return ret;
        }

        public static string getFileDescription(string _extension)
        {
            //get the file's description from the registry
            string ret = _extension.Replace(".", "").ToUpper() + " File";
            string fileMIME = getFileMIME(_extension);
            if (fileMIME != null)
            {
                RegistryKey Reg = Registry.ClassesRoot.OpenSubKey(fileMIME);
                if (Reg != null)
                {
                    // A type key without a description keeps the fallback above.
                    ret = (string)Reg.GetValue("", ret);
                    Reg.Close();
                }
            }
            return ret;
        }

        public static DefaultIcon getFileIcon(string _extension)
        {
            //get the file's icon, uses the File's MIME from the registry to get the icon (parameters)
            DefaultIcon ret = new DefaultIcon();
            string mime = getFileMIME(_extension);
            if (mime != null)
            {
                RegistryKey typeKey = Registry.ClassesRoot.OpenSubKey(mime);
                if (typeKey != null)
                {
                    RegistryKey key = typeKey.OpenSubKey("DefaultIcon");
                    typeKey.Close();
                    if (key != null)
                    {
                        //we found the icon entry, split it into path and icon index
                        string allIconData = (string)key.GetValue("");
                        key.Close();
                        if (allIconData != null)
                        {
                            // The last comma splits path from index, so the path may hold commas;
                            // "C:\a,b\x.dll,-5" gives path "C:\a,b\x.dll" and index -5, which the
                            // constructor turns into 1. An index that is not a number counts as 0.
                            int comma = allIconData.LastIndexOf(',');
                            short iconNo;
                            if (comma >= 0)
                            {
                                Int16.TryParse(allIconData.Substring(comma + 1), out iconNo);
                                ret = new DefaultIcon(allIconData.Substring(0, comma), true, iconNo);
                            }
                            else
                                ret = new DefaultIcon(allIconData, false, 0);
                        }
                    }
                }
            }
            return ret;
        }

        public static Boolean setFileIcon(string _extension, string _iconPath, int _iconNo)
        {
            Boolean ret = false;
            string mime = getFileMIME(_extension);
            if (mime != null)
            {
                RegistryKey typeKey = Registry.ClassesRoot.OpenSubKey(mime);
                if (typeKey != null)
                {
                    // Writing needs the DefaultIcon subkey opened writable; it is never created,
                    // so a type without one returns false.
                    RegistryKey key = typeKey.OpenSubKey("DefaultIcon", true);
                    typeKey.Close();
                    if (key != null)
                    {
                        // Stored as "path,index", e.g. "C:\x.dll,3", the same form getFileIcon
                        // parses.
                        key.SetValue("", _iconPath + "," + _iconNo.ToString());
                        key.Close();
                        ret = true;
                    }
                }
            }
            return ret;
        }
    }
}
