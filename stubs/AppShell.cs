/*
 * Stand-in for the application shell (Sage.UI.AppShell), the host program that can't be had here:
 * the shell's icon lookup and small image list, and one plain shell for the start program.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Sage.UI.AppShell
{
    /// <summary>
    /// The application shell as the hosted controls see it.
    /// </summary>
    public interface IAppShell
    {
        ImageManager ImageManager { get; }
    }

    /// <summary>
    /// The shell's host, which holds the shared images.
    /// </summary>
    public interface IShellHost
    {
        /// <summary>
        /// The small application images, an ImageList.
        /// </summary>
        object SmallAppImages { get; }
    }

    /// <summary>
    /// Finds the shell's icons by name.
    /// </summary>
    public class ImageManager
    {
        private ImageList _images;

        public ImageManager(ImageList images)
        {
            _images = images;
        }

        /// <summary>
        /// Index of the named icon in the small image list, -1 when it is not there.
        /// </summary>
        public int IndexOfIcon(string name)
        {
            return _images.Images.IndexOfKey(name);
        }
    }

    /// <summary>
    /// A plain shell whose small image list holds a blank placeholder icon named "Report".
    /// </summary>
    public class ShellHost : IAppShell, IShellHost
    {
        private ImageList _smallAppImages = new ImageList();
        private ImageManager _imageManager;

        public ShellHost()
        {
            _smallAppImages.Images.Add("Report", new Bitmap(16, 16));
            _imageManager = new ImageManager(_smallAppImages);
        }

        public ImageManager ImageManager
        {
            get { return _imageManager; }
        }

        public object SmallAppImages
        {
            get { return _smallAppImages; }
        }
    }
}
