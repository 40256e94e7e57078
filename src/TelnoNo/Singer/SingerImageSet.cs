/*
 * A composite singer image that stacks a fixed number of child images into one buffer. SetTime is
 * forwarded to each child. Each child is drawn so that its own Center lands at this set's Center
 * plus its matching offset. The Images and Offsets arrays are created empty at the given count and
 * are filled by callers through the properties, with one offset per child at the same index.
 */
using System.Drawing;

namespace TelnoNo.Singer
{
    class SingerImageSet : SingerImageBase
    {
        int count;
        Point[] offsets;
        SingerImageBase[] images;
        Image buffer = null;

        public SingerImageSet(SingerConfig _config, int _count)
            : base(_config)
        {
            count = _count;
            offsets = new Point[_count];
            images = new SingerImageBase[_count];
        }

        protected override void OnSetTime(double _tm, string _text, string _symbol)
        {
            foreach(SingerImageBase image in images) {
                image.SetTime(_tm, _text, _symbol);
            }
        }

        protected override Image OnGetImage()
        {
            if(buffer == null) {
                // The buffer is made once at the base ImageSize and reused, so later size changes
                // do not resize it.
                buffer = new Bitmap(ImageSize.Width, ImageSize.Height);
            }
            using(Graphics graphics = Graphics.FromImage(buffer)) {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                graphics.Clear(Color.Transparent);
                for(int i = 0;i < images.Length;i++) {
                    Image image = images[i].GetImage();
                    Point center = images[i].Center;
                    if(image != null) {
                        // With a set Center of (100,100), an offset of (10,-5) and a child Center
                        // of (20,20), the child is drawn at (90,75). Children that return null are
                        // skipped.
                        graphics.DrawImage(image,
                            Center.X + offsets[i].X - center.X,
                            Center.Y + offsets[i].Y - center.Y);
                    }
                }
            }
            return buffer;
        }

        public Point[] Offsets
        {
            get { return offsets; }
        }

        public SingerImageBase[] Images
        {
            get { return images; }
        }

        /// <summary>
        /// The children are disposed along with the buffer, so the set owns them.
        /// </summary>
        public override void Dispose()
        {
            if(buffer != null) buffer.Dispose();
            foreach(SingerImageBase image in images) {
                image.Dispose();
            }
        }
    }
}
