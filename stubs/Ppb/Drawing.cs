// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Ppb.Drawing
{
    /// <summary>An image, made from a System.Drawing image or from the name of an embedded resource.</summary>
    public class Image
    {
        private static readonly Dictionary<string, Image> _resources = new Dictionary<string, Image>();
        private readonly System.Drawing.Image _image;

        private Image(System.Drawing.Image image)
        {
            _image = image;
        }

        public int Width { get { return _image.Width; } }

        public int Height { get { return _image.Height; } }

        public void Draw(Graphics g, Rectangle bounds)
        {
            g.DrawImage(_image, bounds);
        }

        public static implicit operator Image(System.Drawing.Image image)
        {
            return image == null ? null : new Image(image);
        }

        /// <summary>Loads the embedded resource of that name from the loaded assemblies.</summary>
        public static implicit operator Image(string resourceName)
        {
            lock (_resources)
            {
                Image found;
                if (_resources.TryGetValue(resourceName, out found)) return found;
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (assembly.IsDynamic) continue;
                    Stream stream = assembly.GetManifestResourceStream(resourceName);
                    if (stream == null) continue;
                    using (stream)
                    using (var loaded = System.Drawing.Image.FromStream(stream))
                        found = new Image(new Bitmap(loaded));
                    _resources[resourceName] = found;
                    return found;
                }
            }
            throw new ArgumentException("No embedded image resource " + resourceName);
        }
    }

    public static class Cache
    {
        private static readonly Dictionary<Color, Brush> _brushes = new Dictionary<Color, Brush>();
        private static readonly Dictionary<Color, Pen> _pens = new Dictionary<Color, Pen>();

        public static Brush Brush(Color color)
        {
            lock (_brushes)
            {
                Brush b;
                if (!_brushes.TryGetValue(color, out b)) _brushes[color] = b = new SolidBrush(color);
                return b;
            }
        }

        public static Pen Pen(Color color)
        {
            lock (_pens)
            {
                Pen p;
                if (!_pens.TryGetValue(color, out p)) _pens[color] = p = new Pen(color);
                return p;
            }
        }
    }
}
