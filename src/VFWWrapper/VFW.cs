/*
 * Thin layer over the Video for Windows compressor API. ShowOptionDialog opens the system codec
 * chooser, seeded with earlier settings or with uncompressed DIB defaults, and returns a
 * CompressOption or null on cancel. GetCompressInfo opens the chosen codec in query mode and
 * copies its name, driver and description into managed strings. AviBufferType selects 32-bit or
 * 24-bit sample formats.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;

namespace VFWWrapper
{
	public class CompressInfo
	{
		public string Name;
		public string Driver;
		public string Description;
	}

	public static class Utility
	{
		/// <summary>
		/// 圧縮に使用するドライバの情報
		/// </summary>
		public static CompressInfo GetCompressInfo( CompressOption _option )
		{
			CompressInfo info = new CompressInfo();
			// All three fields stay empty when the codec cannot be opened, and callers read an
			// empty Description as uncompressed.
			info.Name = info.Driver = info.Description = "";

			uint handle = Definition.ICOpen( Definition.ICTYPE_VIDEO, _option.Option.fccHandler,
				Definition.ICMODE_QUERY );
			if ( handle != 0 )
			{
				Definition.ICINFO icInfo = new Definition.ICINFO();
				// ICGetInfo needs dwSize set to the structure size before the call.
				icInfo.dwSize = (uint)Marshal.SizeOf( icInfo );
				Definition.ICGetInfo( handle, ref icInfo, icInfo.dwSize );
				StringBuilder name = new StringBuilder();
				// Each element of the fixed-length array, across its full length, is converted as
				// a UTF-32 code point and appended.
				for ( int i = 0; i < icInfo.szName.Length; i++ )
				{
					name.Append( char.ConvertFromUtf32( icInfo.szName[ i ] ) );
				}
				StringBuilder driver = new StringBuilder();
				for ( int i = 0; i < icInfo.szDriver.Length; i++ )
				{
					driver.Append( char.ConvertFromUtf32( icInfo.szDriver[ i ] ) );
				}
				StringBuilder description = new StringBuilder();
				for ( int i = 0; i < icInfo.szDescription.Length; i++ )
				{
					description.Append( char.ConvertFromUtf32( icInfo.szDescription[ i ] ) );
				}
				info.Name = name.ToString();
				info.Driver = driver.ToString();
				info.Description = description.ToString();
				// The handle is closed only on the branch where it was opened.
				Definition.ICClose( handle );
			}
			return info;
		}

        /// <summary>
        /// 使用するAVI形式の圧縮ドライバとオプションを取得
        /// </summary>
        public static unsafe CompressOption ShowOptionDialog(IntPtr _hwnd, CompressOption _base, AviBufferType _type)
        {
            Definition.AVICOMPRESSOPTIONS option = new Definition.AVICOMPRESSOPTIONS();
            bool chosen = false;

            Definition.COMPVARS setting = new Definition.COMPVARS();
            if (_base != null)
            {
                // Earlier settings are converted back to COMPVARS so the dialog opens with the
                // previous codec and quality.
                setting = _base.Option.ToCOMPVARS();
            }

            else
            {
                //new 設定　デフォの圧縮設定
                setting.cbSize = Marshal.SizeOf(setting.GetType());
                setting.dwFlags = Definition.ICMF_COMPVARS_VALID;
                setting.fccHandler = Definition.comptypeDIB;
                setting.lQ = Definition.ICQUALITY_DEFAULT;
            }

            // The pointer refers to the local setting, which ICCompressorChoose fills through ref,
            // so reading through it afterwards sees the user's choice.
            Definition.COMPVARS* ptr = &setting;

            //フォーマットを設定する構造体の作成
            Definition.BITMAPINFOHEADER header = new Definition.BITMAPINFOHEADER();

            header.biSize = (uint)Marshal.SizeOf(typeof(Definition.BITMAPINFOHEADER));
            header.biWidth = 512;
            header.biHeight = 384;
            header.biPlanes = 1;
            header.biCompression = Definition.BI_RGB;
            // This equals 512 × 384 × 3 bytes.
            header.biSizeImage = 589824;
            header.biXPelsPerMeter = 0;
            header.biYPelsPerMeter = 0;
            header.biClrUsed = 0;
            header.biClrImportant = 0;
            // ARGB selects 32 bits per pixel and RGB selects 24; any other value throws.
            switch (_type)
            {
                case AviBufferType.ARGB:
                    header.biBitCount = 32;
                    break;
                case AviBufferType.RGB:
                    header.biBitCount = 24;
                    break;
                default:
                    throw new UnknowTypeException();
            }

            // The call returns true only when the user confirms; the key-frame flag lets the
            // dialog offer key-frame settings.
            if (Definition.ICCompressorChoose(
                _hwnd,
                Definition.ICMF_CHOOSE_KEYFRAME,
                        ref header,
                        IntPtr.Zero,
                        ref setting, "圧縮設定"))
            {
                option = ptr->ToAVICOMPRESSOPTIONS();
                chosen = true;
            }

            if (!chosen)
            {
                return null;
            }

            // The result is built from both the converted options and the pointer to the filled
            // COMPVARS.
            return new CompressOption(option, ptr);
        }

    }

	public enum AviBufferType
	{
		ARGB = 0,
		RGB,
	}
}
