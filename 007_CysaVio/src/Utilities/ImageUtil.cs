/*
 * Image helpers for the UI: loading PNG and bitmap resources from URIs, drawing a checked-out
 * marker onto a file-type icon, and converting WPF bitmaps to and from LINQ Binary values. The
 * Binary helpers work as a pair. GetImageFromBinary and GetImageFromFile leave a MemoryStream in
 * StreamSource, which GetBinaryFromImageSource later casts back and copies.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data.Linq;
using System.Drawing.Imaging;
using Image = System.Windows.Controls.Image;
using System.Windows;
using LorraniaResources;

namespace CysaVio.Utilities
{
    public class ImageUtil
    {
        /// <summary>
        /// Returns only the first decoded frame of the PNG resource.
        /// </summary>
        public static ImageSource ImageSourceFromPNG(string strURI)
        {
            Uri uri = new Uri(strURI);
            System.IO.Stream stream = System.Windows.Application.GetResourceStream(uri).Stream;

            if (stream != null)
            {
                PngBitmapDecoder decoder = new PngBitmapDecoder(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.Default);
                return decoder.Frames[0];
            }
            else
                return null;
        }

        public static System.Drawing.Image ImageFromURI(string strURI)
        {
            Uri uri = new Uri(strURI);
            System.IO.Stream stream = System.Windows.Application.GetResourceStream(uri).Stream;
            return new Bitmap(stream);
        }

        /// <summary>
        /// Returns the icon registered for the file's extension. For a checked-out file it returns
        /// a copy with a marker drawn at the top-left corner: one image when the current user holds
        /// the checkout, another when someone else does. Small icons get the marker shrunk to 8 by
        /// 8 pixels; other sizes draw it at its own size.
        /// </summary>
        public static System.Drawing.Icon GetFileIcon(IconSize iconSize, bool checkedout, bool sameuser, string fileName)
        {
            string fileExtension = NamingUtil.GetFileExtension(fileName);            
            Icon icon = IconHandler.IconFromExtension(fileExtension, iconSize);

            if (checkedout)
            {
                Bitmap overlay = null;

                if (sameuser)
                {
                    overlay = (Bitmap)ImageFinder.FindImage(LorraniaImages.CheckOut);
                }
                else
                {
                    overlay = (Bitmap)ImageFinder.FindImage(LorraniaImages.CheckOutOtherUser);
                }

                if (iconSize == IconSize.Small)
                {
                    Bitmap resizeImage = new Bitmap(8, 8);
                    using (Graphics g = Graphics.FromImage(resizeImage))
                    {
                        g.DrawImage(overlay, 0, 0, 8, 8);
                    }
                    overlay = resizeImage;
                }
                Bitmap fileIcon = icon.ToBitmap();

                using (Graphics g1 = Graphics.FromImage(fileIcon))
                {
                    // Black marker pixels become transparent, so only the marker's shape covers
                    // the icon.
                    overlay.MakeTransparent(System.Drawing.Color.Black);
                    g1.DrawImage(overlay, new System.Drawing.Point(0,0));
                }
                // GetHicon creates an unmanaged handle that Icon.FromHandle does not own. The
                // clone lets DestroyIcon free the handle without breaking the returned Icon.
                IntPtr intPtr = fileIcon.GetHicon();
                fileIcon.Dispose();
                Icon result = (Icon)System.Drawing.Icon.FromHandle(intPtr).Clone();
                DestroyIcon(intPtr);
                return result;
            }
            else
            {
                return icon;
            }
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        #region Handle Binary Data

        /// <summary>
        /// Copies the whole StreamSource of the image into a Binary; a null source gives null. It
        /// works only for a BitmapImage whose StreamSource is a MemoryStream, as made by the two
        /// loaders below.
        /// </summary>
        public static Binary GetBinaryFromImageSource(ImageSource source)
        {
            Binary imageBinary = null;

            if (source != null) // if there is image
            {
                BitmapImage bitmapImage = (BitmapImage)source;

                //Read JPEG, GIF, PNG
                MemoryStream strmImg = (MemoryStream)bitmapImage.StreamSource;
                byte[] data = new byte[strmImg.Length];
                // Rewinds first, because decoding may have left the stream position at the end.
                strmImg.Seek(0, SeekOrigin.Begin);
                strmImg.Read(data, 0, data.Length);
                imageBinary = new Binary(data);
            }
            return imageBinary;
        }

        public static BitmapImage GetImageFromBinary(Binary targetBinary)
        {
            BitmapImage bitmap = null;
            if (targetBinary != null)
            {
                byte[] data = targetBinary.ToArray();
                // The stream is left open in StreamSource so GetBinaryFromImageSource can read it
                // back. Rewinding to 0 lets the bitmap decode from the first byte.
                MemoryStream strm = new MemoryStream();
                strm.Write(data, 0, data.Length);
                strm.Seek(0, SeekOrigin.Begin);

                bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = strm;
                bitmap.EndInit();
            }
            return bitmap;
        }

        /// <summary>
        /// Get image from local file
        /// </summary>
        /// <param name="fileName">File name and path of the image file on local drive</param>
        /// <returns>BitmapImage object</returns>
        public static BitmapImage GetImageFromFile(string fileName)
        {
            BitmapImage bitmap = null;
            if (fileName.Length > 0)
            {
                // FileShare.ReadWrite allows opening an image that another process has open for
                // writing. An empty name skips loading and returns null.
                FileStream fin = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);                
                byte[] data = new byte[fin.Length];
                int br = fin.Read(data, 0, data.Length);
                MemoryStream strm = new MemoryStream();
                // Only the br bytes actually read are copied, which can be fewer than the file
                // length.
                strm.Write(data, 0, br);
                strm.Seek(0, SeekOrigin.Begin);
                fin.Close();

                bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = strm;
                // OnLoad decodes the whole image at EndInit, while the MemoryStream is still held
                // in StreamSource.
                bitmap.CacheOption = BitmapCacheOption.OnLoad; 
                bitmap.EndInit();
            }
            return bitmap;
        }
        #endregion
    }
}
