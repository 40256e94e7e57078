/*
 * Defines the severity levels passed to log writes, from Info up to Error.
 */
namespace TelnoNo.RsiEditor
{
    public enum LogLevel
    {
        /// <summary>情報</summary>
        Info,
        /// <summary>通知</summary>
        Notice,
        /// <summary>警告</summary>
        Warn,
        /// <summary>エラー</summary>
        Error
    }
}
