// Stand-in for FFImageLoading, which cannot be had here: a compiled resource is a drawable of
// the app, and showing it prints a line.
using System;
using Android.Content.Res;
using FFImageLoading.Views;

namespace FFImageLoading
{
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public TaskParameter LoadCompiledResource(string resourceName)
        {
            return new TaskParameter(resourceName);
        }
    }

    public class TaskParameter
    {
        private readonly string _name;

        internal TaskParameter(string name)
        {
            _name = name;
        }

        /// <summary>
        /// Shows drawable name in the view, or prints an error and shows nothing.
        /// </summary>
        public void Into(ImageViewAsync imageView)
        {
            Console.WriteLine(Resources.FileOf("drawable", _name) == null ? $"error: no drawable {_name}" : $"picture drawable/{_name}");
        }
    }
}

namespace FFImageLoading.Views
{
    public class ImageViewAsync : Android.Widget.ImageView
    {
    }
}
