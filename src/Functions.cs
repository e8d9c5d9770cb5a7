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
                    ret = (string)Reg.GetValue("");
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
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(mime);
                if (key != null)
                {
                    key = key.OpenSubKey("DefaultIcon");
                    if (key != null)
                    {
                        //we found the icon entry, split it into path and icon index
                        string allIconData = (string)key.GetValue("");
                        if (allIconData != null)
                        {
                            // Only the first comma splits path from index; a path such as
                            // "C:\a.dll,-5" gives path "C:\a.dll" and index -5, which the
                            // constructor turns into 1.
                            string[] iconData = allIconData.Split(',');
                            if (iconData.Length > 1)
                                ret = new DefaultIcon(iconData[0], true, System.Convert.ToInt16(iconData[1]));
                            else if (iconData.Length == 1)
                                ret = new DefaultIcon(iconData[0], false, 0);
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
                RegistryKey key = Registry.ClassesRoot.OpenSubKey(mime);
                if (key != null)
                {
                    // Writing needs the DefaultIcon subkey opened writable; it is never created,
                    // so a type without one returns false.
                    key = key.OpenSubKey("DefaultIcon", true);
                    if (key != null)
                    {
                        // Stored as "path,index", e.g. "C:\x.dll,3", the same form getFileIcon
                        // parses.
                        key.SetValue("", _iconPath + "," + _iconNo.ToString());
                        ret = true;
                    }
                }
            }
            return ret;
        }
    }
}
