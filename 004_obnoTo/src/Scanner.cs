/*
 * Scans from a WIA device into an image file, and can wrap an image file in a one-page PDF. scan
 * transfers an image from the device's first item and saves it to a path, and GeneratePDF builds a
 * document whose only page FillPage draws the image onto through DrawImage.
 */
using WIA;

using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using System.IO;

namespace obnoTo
{
    class Scanner
    {
        public static void scan(WIA.Device device, string path, bool delete)
        {
            //Function to scan documents
            try
            {
                // WIA collections are indexed from 1, so this is the device's first item.
                WIA.Item item = device.Items[1];
                 
                WIA.ImageFile img = (WIA.ImageFile)item.Transfer("{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}");
                // An existing file at path is replaced only when delete is true; otherwise the new
                // scan is not saved.
                if (!File.Exists(path))
                {
                    img.SaveFile(path);
                }
                else if (delete)
                {
                    //Removes old scanning file
                    File.Delete(path);

                    //Saving new scan
                    img.SaveFile(path);
                }
            }
            catch { }
    
        }

        //Function to convert the image to pdf
        public static void GeneratePDF(string filename, string imageLoc)
        {
            PdfDocument document = new PdfDocument();
            PdfPage page = document.AddPage();

            FillPage(page, imageLoc);
            
            document.Save(filename);
        }

        public static void FillPage(PdfPage page, string imageLoc)
        {
            //Draw stuff on the page
            XGraphics gfx = XGraphics.FromPdfPage(page);

            // The image is drawn with its top-left corner at the page's top-left point.
            DrawImage(gfx, imageLoc, 0, 0, 250, 250);
        }


        public static void DrawImage(XGraphics gfx, string jpegSamplePath, int x, int y, int width, int height)
        {
            //Drawing the image
            XImage image = XImage.FromFile(jpegSamplePath);

            gfx.DrawImage(image, x, y);
        }
    }
}
