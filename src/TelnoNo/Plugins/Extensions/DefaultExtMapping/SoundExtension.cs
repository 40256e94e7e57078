using TelnoNo.Plugins.Bases;

namespace TelnoNo.Plugins.Extensions.DefaultExtMapping
{
    //WAVE用
    public class wave : ExtensionMapping
    {
        /// <summary>
        /// The third argument is the extension without a leading dot. The display name "wave"
        /// differs from the extension "wav".
        /// </summary>
        public wave() : base("wave", "拡張子wavを読み込む。", "wav") { }

        public override object CreateObject(string _filename)
        {
            // Both wave and mp3 return the sound holder of TelnoNo.Others, so callers see that
            // type.
            return new TelnoNo.Others.ExtMapSound(_filename);
        }
    }

    public class mp3 : ExtensionMapping
    {
        public mp3() : base("mp3", "拡張子mp3を読み込む。", "mp3") { }

        public override object CreateObject(string _filename)
        {
            return new TelnoNo.Others.ExtMapSound(_filename);
        }
    }

    public class rsp : ExtensionMapping
    {
        public rsp() : base("rsp", "拡張子rspを読み込む。", "rsp") { }

        public override object CreateObject(string _filename)
        {
            // Project files get ExtMapRSP from TelnoNo.Others, kept apart from the sound holder.
            return new TelnoNo.Others.ExtMapRSP(_filename);
        }
    }
}
