// Stand-in for the COM library WIA (Windows Image Acquisition, "Microsoft Windows Image Acquisition
// Library v2.0"), through which Scanner.cs and ScannerForm.cs reach a scanner device. There is no
// WIA on this machine: these are the members the code calls. The DeviceManager knows one scanner;
// scanning its item delivers a page drawn with System.Drawing (A4 at 72 dpi, the device name and the
// time of the scan on it), which ImageFile.SaveFile writes as JPEG.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace WIA
{
    public class DeviceManager
    {
        public DeviceInfos DeviceInfos = new DeviceInfos();
    }

    // WIA collections are one-based.
    public class DeviceInfos
    {
        private readonly List<DeviceInfo> list = new List<DeviceInfo> { new DeviceInfo("WIA Flachbettscanner") };

        public int Count
        {
            get { return list.Count; }
        }

        public DeviceInfo this[object index]
        {
            get { return list[Convert.ToInt32(index) - 1]; }
        }
    }

    public class DeviceInfo
    {
        public Properties Properties = new Properties();

        public DeviceInfo(string name)
        {
            Properties.Add("Name", name);
        }

        public Device Connect()
        {
            return new Device(Properties["Name"].get_Value().ToString());
        }
    }

    public class Properties
    {
        private readonly Dictionary<string, Property> list = new Dictionary<string, Property>();

        internal void Add(string name, object value)
        {
            list[name] = new Property(value);
        }

        public Property this[object index]
        {
            get { return list[index.ToString()]; }
        }
    }

    public class Property
    {
        private readonly object value;

        internal Property(object value)
        {
            this.value = value;
        }

        public object get_Value()
        {
            return value;
        }
    }

    public class Device
    {
        public Items Items = new Items();

        internal Device(string name)
        {
            Items.Add(new Item(name));
        }
    }

    public class Items
    {
        private readonly List<Item> list = new List<Item>();

        internal void Add(Item item)
        {
            list.Add(item);
        }

        public Item this[int index]
        {
            get { return list[index - 1]; }
        }
    }

    // The flatbed: Transfer scans one page.
    public class Item
    {
        const string wiaFormatJPEG = "{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}";
        private readonly string device;

        internal Item(string device)
        {
            this.device = device;
        }

        public object Transfer(string FormatID)
        {
            if (FormatID != wiaFormatJPEG)
                throw new ArgumentException("WIA: format not supported: " + FormatID);

            // 72 dpi: libgdiplus writes no resolution into the JPEG, and readers then take 72.
            Bitmap page = new Bitmap(595, 842);
            using (Graphics g = Graphics.FromImage(page))
            using (Font title = new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold))
            using (Font text = new Font(FontFamily.GenericSansSerif, 11))
            {
                g.Clear(Color.White);
                g.DrawString("Scan", title, Brushes.Black, 60, 60);
                g.DrawString(device + ", " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"), text, Brushes.Black, 60, 100);
                for (int y = 150; y < 780; y += 24)
                    g.DrawLine(Pens.Gray, 60, y, 535, y);
            }
            return new ImageFile(page);
        }
    }

    public class ImageFile
    {
        private readonly Bitmap image;

        internal ImageFile(Bitmap image)
        {
            this.image = image;
        }

        // Like WIA, it does not overwrite an existing file.
        public void SaveFile(string Filename)
        {
            if (File.Exists(Filename))
                throw new IOException("WIA: file exists: " + Filename);
            image.Save(Filename, ImageFormat.Jpeg);
        }
    }
}
