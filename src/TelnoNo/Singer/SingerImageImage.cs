/*
 * A leaf singer image that shows one picture file from a folder, whatever the time, text or
 * symbol. The file is loaded on the first GetImage and then cached. If the file is missing, null
 * is returned and the load is tried again on the next call.
 */
using System.IO;
using System.Drawing;


namespace TelnoNo.Singer
{
    class SingerImageImage : SingerImageBase
    {
        string filename;
        Image image;
        string dir = "";

        public SingerImageImage(SingerConfig _config, string _dir)
            : base(_config)
        {
            dir = _dir;
        }

        protected override void OnSetTime(double _tm, string _text, string _symbol)
        {

        }

        protected override Image OnGetImage()
        {
            if(image == null) {
                string path = Path.Combine(dir, filename);
                if(!File.Exists(path)) {
                    return null;
                }
                // Image.FromFile keeps the file locked while the image lives. Copying it into a
                // new Bitmap and disposing the loaded one frees the file.
                using(Image bmp = Image.FromFile(path)) {
                    image = new Bitmap(bmp);
                }
            }
            return image;
        }

        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                // Changing the name after the image is cached does not reload it.
                filename = value;
            }
        }

        public override void Dispose()
        {
            if(image != null)
            {
                image.Dispose();
            }
        }
    }
}
