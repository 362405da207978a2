// Stand-in for the COM library WIA (Windows Image Acquisition, "Microsoft Windows Image Acquisition
// Library v2.0"), through which Scanner.cs and ScannerForm.cs reach a scanner device. There is no
// WIA on this machine: these are the members the code calls. Transfer is where the device delivers
// the page; it has no device behind it yet (issue 12 gives it one).
using System;
using System.Collections.Generic;

namespace WIA
{
    public class DeviceManager
    {
    }

    public class Device
    {
        public Items Items = new Items();
    }

    // WIA collections are one-based.
    public class Items
    {
        private readonly List<Item> list = new List<Item>();

        public Item this[int index]
        {
            get { return list[index - 1]; }
        }
    }

    public class Item
    {
        public object Transfer(string FormatID)
        {
            throw new NotImplementedException("WIA stand-in: no scanner device");
        }
    }

    public class ImageFile
    {
        public void SaveFile(string Filename)
        {
            throw new NotImplementedException("WIA stand-in: no image");
        }
    }
}
