/*
 * Pairs a file extension with one of the bundled icons and, for types the program can install, the
 * type name and description to register for it.
 */
using System;

namespace AXIcons
{
    /// <summary>
    /// The bundled icons, numbered as the executable's icon groups. Group 0 is the program's own
    /// icon, so the values start at 1.
    /// </summary>
    public enum FileIcon
    {
        LabelD = 1,
        /// <summary>
        /// Members after LabelD count on from 1, so LabelC is 2, Security is 10 and Cache is 14.
        /// </summary>
        LabelC,
        LabelI,
        LabelT,
        LayerD,
        LayerI,
        DocumentationD,
        DocumentationI,
        Configuration,
        Security,
        Search,
        XPP,
        DataBase,
        Cache
    }

    public struct FileTypeInfo
    {
        public string extension;
        public FileIcon defaultIconNo;
        public Boolean installable;
        public string mime;
        public string typeDescription;

        /// <summary>
        /// Short form for types that cannot be installed: installable is false, and mime and
        /// typeDescription stay null.
        /// </summary>
        public FileTypeInfo(string _extension, FileIcon _defaultIconNo)
            : this(_extension, _defaultIconNo, false, null, null)
        {
        }

        public FileTypeInfo(string _extension, FileIcon _defaultIconNo, Boolean _installable, string _mime, string _typeDescription)
        {
            extension = _extension;
            defaultIconNo = _defaultIconNo;
            installable = _installable;
            mime = _mime;
            typeDescription = _typeDescription;
        }
    }
}
