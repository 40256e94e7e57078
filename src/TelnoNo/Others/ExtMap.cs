namespace TelnoNo.Others
{
    /// <summary>
    /// Holders that the extension mappings return, so the host can tell a sound file from a
    /// project file.
    /// </summary>
    public class ExtMapSound
    {
        public string Filename;
        public ExtMapSound(string _filename)
        {
            Filename = _filename;
        }
    }

    public class ExtMapRSP
    {
        public string Filename;
        public ExtMapRSP(string _filename)
        {
            Filename = _filename;
        }
    }
}
