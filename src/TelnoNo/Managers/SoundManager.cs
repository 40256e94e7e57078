namespace TelnoNo.Managers
{
	/// <summary>
	/// シーンのサウンド（wav または mp3 ファイル）。
	/// </summary>
	public class SoundManager
	{
		public string SoundFileName { get; set; }
	}
}
