using System;
using System.Media;

namespace TelnoNo.Manager
{
	/// <summary>
	/// Plays the song's wave file beside the animation.
	/// </summary>
	class SingSongManager : IDisposable
	{
		private string file;
		private SoundPlayer player;

		public SingSongManager(string _file)
		{
			file = _file;
		}

		/// <summary>
		/// Reads the whole wave file; throws when it can't be read.
		/// </summary>
		public void Open()
		{
			player = new SoundPlayer(file);
			player.Load();
		}

		public void Play()
		{
			player.Play();
		}

		public void Stop()
		{
			player.Stop();
		}

		public void Dispose()
		{
			if (player != null)
			{
				player.Dispose();
			}
		}
	}
}
