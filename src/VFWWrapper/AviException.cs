/*
 * Exception types for the Video for Windows wrapper. AviErrorException turns an AVIFile result
 * code into a readable message.
 */
using System;

namespace VFWWrapper
{
	#region エラー処理系

	public class AlreadyOpendException : Exception
	{
		public AlreadyOpendException() : base("ストリームは既に開かれています") {}
	}

	public class NotOpendException : Exception
	{
		public NotOpendException() : base("ストリームは開かれていません") {}
	}

	public class UnknowTypeException : Exception
	{
		public UnknowTypeException() : base("不明なタイプです") {}
	}

	public class AviErrorException : Exception
	{
		public AviErrorException(uint _error)
			: base(ToMessage(_error))
		{ }
		/// <summary>
		/// Native calls return HRESULTs as int, so the bits are reinterpreted: -2147205019 becomes
		/// 0x80044065, which matches AVIERR_UNSUPPORTED.
		/// </summary>
		public AviErrorException(int _error)
			: base(ToMessage((uint)_error))
		{ }
		public AviErrorException(string _message)
			: base(_message)
		{ }
		/// <summary>
		/// Compares against the codes computed in Definition's static constructor. An unmatched
		/// code prints as its unsigned decimal, so 5 gives "Error: 5".
		/// </summary>
		private static string ToMessage(uint _error)
		{
			string ret = null;

			if (_error == Definition.AVIERR_BADFORMAT)
			{
				ret = "ファイルが破損しているか、フォーマットが不明のため、読み取りできませんでした。";
			}
			else if (_error == Definition.AVIERR_FILEOPEN)
			{
				ret = "ファイルのオープン中にディスク エラーが発生しました。";
			}
			else if (_error == Definition.AVIERR_FILEREAD)
			{
				ret = "ファイルの読み取り中にディスク エラーが発生しました。";
			}
			else if (_error == Definition.AVIERR_MEMORY)
			{
				ret = "メモリ不足のため、ファイルを開けませんでした。";
			}
			else if (_error == Definition.AVIERR_NOCOMPRESSOR)
			{
				ret = "適切な圧縮処理が見つかりません。";
			}
			else if (_error == Definition.AVIERR_READONLY)
			{
				ret = "ファイルが既に開かれています。";
			}
			else if (_error == Definition.AVIERR_UNSUPPORTED)
			{
				ret = "サポートされていません。";
			}
			else if (_error == Definition.REGDB_E_CLASSNOTREG)
			{
				ret = "\tAVIFileOpen 関数で指定されたファイルタイプを持つハンドラが、レジストリに見つかりませんでした。";
			}

			// Known codes show their text instead of the number.
			if (ret != null)
			{
				return string.Format("Error: {0}", ret);
			}
			return string.Format("Error: {0}", _error);
		}
	}
	#endregion

}
