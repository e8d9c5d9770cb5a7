using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AXIcons
{
    /// <summary>
    /// Reads the icon groups (RT_GROUP_ICON) out of a PE file's Win32 resources in managed code,
    /// in the order of the resource directory, which is the numbering of "path,N".
    /// </summary>
    public class IconExtractor
    {
        private const int RT_ICON = 3;
        private const int RT_GROUP_ICON = 14;

        private byte[] file;
        private int resourceStart;
        // RT_ICON images by id, and the RT_GROUP_ICON data in directory order.
        private Dictionary<int, byte[]> images = new Dictionary<int, byte[]>();
        private List<byte[]> groups = new List<byte[]>();

        public IconExtractor(string _path)
        {
            file = File.ReadAllBytes(_path);
            int pe = BitConverter.ToInt32(file, 0x3C);
            if (BitConverter.ToUInt32(file, pe) != 0x4550)
                throw new BadImageFormatException("No PE file: " + _path);
            int sectionCount = BitConverter.ToUInt16(file, pe + 6);
            int optionalHeader = pe + 24;
            int sections = optionalHeader + BitConverter.ToUInt16(file, pe + 20);
            // The resource table is data directory 2; PE32+ has 16 more header bytes before them.
            int directories = optionalHeader + (BitConverter.ToUInt16(file, optionalHeader) == 0x20B ? 112 : 96);
            int resourceRva = BitConverter.ToInt32(file, directories + 2 * 8);
            if (resourceRva == 0)
                return;
            resourceStart = RvaToOffset(resourceRva, sections, sectionCount);

            foreach (KeyValuePair<int, int> type in ReadDirectory(0))
            {
                if (type.Key != RT_ICON && type.Key != RT_GROUP_ICON)
                    continue;
                foreach (KeyValuePair<int, int> name in ReadDirectory(type.Value))
                {
                    // The first language of each name is taken.
                    foreach (KeyValuePair<int, int> language in ReadDirectory(name.Value))
                    {
                        int entry = resourceStart + language.Value;
                        int dataOffset = RvaToOffset(BitConverter.ToInt32(file, entry), sections, sectionCount);
                        byte[] data = new byte[BitConverter.ToInt32(file, entry + 4)];
                        Array.Copy(file, dataOffset, data, 0, data.Length);
                        if (type.Key == RT_ICON)
                            images[name.Key] = data;
                        else
                            groups.Add(data);
                        break;
                    }
                }
            }
        }

        public int IconCount
        {
            get { return groups.Count; }
        }

        /// <summary>
        /// The icon group at the 0-based index, with the image that fits the size best.
        /// </summary>
        public Icon GetIcon(int _index, Size _size)
        {
            // The group becomes an .ico file: GRPICONDIR entries are 14 bytes and end with the
            // RT_ICON id; ICONDIRENTRY entries are 16 bytes and end with the image's offset.
            byte[] group = groups[_index];
            int count = BitConverter.ToUInt16(group, 4);
            MemoryStream ico = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(ico);
            writer.Write(group, 0, 6);
            List<byte[]> groupImages = new List<byte[]>();
            int imageOffset = 6 + 16 * count;
            for (int i = 0; i < count; i++)
            {
                byte[] image = images[BitConverter.ToUInt16(group, 6 + 14 * i + 12)];
                writer.Write(group, 6 + 14 * i, 8);
                writer.Write(image.Length);
                writer.Write(imageOffset);
                imageOffset += image.Length;
                groupImages.Add(image);
            }
            foreach (byte[] image in groupImages)
            {
                writer.Write(image);
            }
            ico.Position = 0;
            return new Icon(ico, _size);
        }

        /// <summary>
        /// The entries of a resource directory as (id, offset in the resource section), in order.
        /// Named entries come first; they get id -1.
        /// </summary>
        private List<KeyValuePair<int, int>> ReadDirectory(int _offset)
        {
            List<KeyValuePair<int, int>> entries = new List<KeyValuePair<int, int>>();
            int directory = resourceStart + (_offset & 0x7FFFFFFF);
            int count = BitConverter.ToUInt16(file, directory + 12) + BitConverter.ToUInt16(file, directory + 14);
            for (int i = 0; i < count; i++)
            {
                int entry = directory + 16 + 8 * i;
                int id = BitConverter.ToInt32(file, entry);
                entries.Add(new KeyValuePair<int, int>(id < 0 ? -1 : id, BitConverter.ToInt32(file, entry + 4)));
            }
            return entries;
        }

        private int RvaToOffset(int _rva, int _sections, int _sectionCount)
        {
            for (int i = 0; i < _sectionCount; i++)
            {
                int section = _sections + 40 * i;
                int virtualAddress = BitConverter.ToInt32(file, section + 12);
                if (_rva >= virtualAddress && _rva < virtualAddress + Math.Max(BitConverter.ToInt32(file, section + 8), BitConverter.ToInt32(file, section + 16)))
                    return _rva - virtualAddress + BitConverter.ToInt32(file, section + 20);
            }
            throw new BadImageFormatException("RVA outside the sections: " + _rva.ToString());
        }
    }

    public static class IconHelper
    {
        public static Icon ExtractBestFitIcon(string _path, int _index, Size _size)
        {
            return new IconExtractor(_path).GetIcon(_index, _size);
        }
    }

    public static class IconLoader
    {
        /// <summary>
        /// Icon.ToBitmap keeps the alpha channel of 32 bit images.
        /// </summary>
        public static Bitmap IconToAlphaBitmap(Icon _icon)
        {
            return _icon.ToBitmap();
        }
    }

    public class ImageListAlphaBlend
    {
        /// <summary>
        /// Appends the icon to the image list as a 32 bit bitmap, so its alpha is kept.
        /// </summary>
        public void AddFromImage(Icon _icon, ImageList _imageList)
        {
            _imageList.Images.Add(IconLoader.IconToAlphaBitmap(_icon));
        }
    }
}
