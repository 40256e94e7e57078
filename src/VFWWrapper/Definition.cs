/*
 * Declares the Video for Windows interop layer: native struct layouts, P/Invoke entry points in
 * avifil32.dll and msvfw32.dll, and constants. Error codes, stream-type FOURCCs and the handler
 * GUID need method calls, so the static constructor computes them. AVICOMPRESSOPTIONS and COMPVARS
 * convert into each other, so options from AVISaveOptions and ICCompressorChoose can be exchanged.
 * The AVIFile functions expect AVIFileInit before use and AVIFileExit after every file and stream
 * is released.
 */
using System;
using System.Runtime.InteropServices;

namespace VFWWrapper
{
	internal static class Definition
	{
		#region コンポーネント系

		/// <summary>
		/// Pack = 1 keeps the 4+2+2+8 byte layout at 16 bytes with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct GUID
		{
			private UInt32 Data1;
			private UInt16 Data2;
			private UInt16 Data3;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			private byte[] Data4;
			public GUID(uint _d1, UInt16 _d2, UInt16 _d3, byte[] _d4)
			{
				Data1 = _d1;
				Data2 = _d2;
				Data3 = _d3;
				Data4 = _d4;
			}
		}

		#endregion

		#region コーデック系

		/// <summary>
		/// This is the layout read and written by AVISaveOptions and AVIMakeCompressedStream.
		/// lpFormat and lpParms point to native memory that AVISaveOptionsFree releases.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct AVICOMPRESSOPTIONS
		{
			public uint fccType;
			public uint fccHandler;
			public uint dwKeyFrameEvery;
			public uint dwQuality;
			public uint dwBytesPerSecond;
			public uint dwFlags;
			public IntPtr lpFormat;
			public uint cbFormat;
			public IntPtr lpParms;
			public uint cbParms;
			public uint dwInterleaveEvery;
			public COMPVARS ToCOMPVARS()
			{
				// The key-frame interval and data rate carry over only when their flag is set. The
				// rate drops from bytes to kilobytes by integer division, so 2,048,000 becomes
				// 2000 and 1500 becomes 1. hic and fccType stay 0, and lpState shares the options'
				// parameter buffer.
				return new COMPVARS()
					{
						cbSize = Marshal.SizeOf( typeof( Definition.COMPVARS ) ),
						dwFlags = ICMF_COMPVARS_VALID | this.dwFlags,
						hic = 0,
						fccHandler = this.fccHandler,
						lpbiIn = IntPtr.Zero,
						lpbiOut = IntPtr.Zero,
						lpBitsOut = IntPtr.Zero,
						lpBitsPrev = IntPtr.Zero,
						lFrame = 0,
						lKey = ( this.dwFlags & AVICOMPRESSF_KEYFRAMES ) != 0 ? (int)this.dwKeyFrameEvery : 0,
						lDataRate = ( this.dwFlags & AVICOMPRESSF_DATARATE ) != 0 ? (int)( this.dwBytesPerSecond / 1024 ) : 0,
						lQ = (int)this.dwQuality,
						lKeyCount = 0,
						lpState = this.lpParms,
						cbState = (int)cbParms
					};
			}
		}

		/// <summary>
		/// ICCompressorChoose fills this compressor state. cbSize must hold the struct size before
		/// the call, as ToCOMPVARS sets it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct COMPVARS
		{
			public int cbSize;
			public uint dwFlags;
			public uint hic;
			public UInt32 fccType;
			public UInt32 fccHandler;
			public IntPtr lpbiIn;
			public IntPtr lpbiOut;
			public IntPtr lpBitsOut;
			public IntPtr lpBitsPrev;
			public int lFrame;
			public int lKey;
			public int lDataRate;
			public int lQ;
			public int lKeyCount;
			public IntPtr lpState;
			public int cbState;
			/// <summary>
			/// Inverse of ToCOMPVARS: a positive lKey or lDataRate turns on the matching
			/// flag, and the rate is scaled back up by 1024, e.g. 2000 becomes 2,048,000. The
			/// stream type is always forced to video, and the codec state pointer is shared, not
			/// copied, so whoever frees it frees it for both.
			/// </summary>
			public AVICOMPRESSOPTIONS ToAVICOMPRESSOPTIONS()
			{
				// In an unchecked context the uint multiply wraps around for an lDataRate above
				// 4,194,303 instead of throwing.
				return new AVICOMPRESSOPTIONS()
				{
					fccType = streamtypeVIDEO,
					fccHandler = fccHandler,
					dwKeyFrameEvery = (uint)lKey,
					dwQuality = (uint)lQ,
					dwBytesPerSecond = (uint)lDataRate * 1024,
					dwFlags = AVICOMPRESSF_VALID | (lDataRate > 0 ? AVICOMPRESSF_DATARATE : 0) | (lKey > 0 ? AVICOMPRESSF_KEYFRAMES : 0),
					lpFormat = IntPtr.Zero,
					cbFormat = 0,
					lpParms = this.lpState,
					cbParms = (uint)this.cbState,
					dwInterleaveEvery = 0
				};
			}
		}

		/// <summary>
		/// The frame rate is dwRate / dwScale, so 24 and 1 give 24 fps. szName holds 64 UTF-16
		/// units inline.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct AVISTREAMINFO
		{
			public UInt32 fccType;
			public UInt32 fccHandler;
			public UInt32 dwFlags;
			public UInt32 dwCaps;
			public Int16 wPriority;
			public Int16 wLanguage;
			public UInt32 dwScale;
			public UInt32 dwRate;
			public UInt32 dwStart;
			public UInt32 dwLength;
			public UInt32 dwInitialFrames;
			public UInt32 dwSuggestedBufferSize;
			public UInt32 dwQuality;
			public UInt32 dwSampleSize;
			public RECT rcFrame;
			public UInt32 dwEditCount;
			public UInt32 dwFormatChangeCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public ushort[] szName;
		}
		/// <summary>
		/// Pass Marshal.SizeOf of this struct in biSize and as cbFormat. BI_RGB in biCompression
		/// means uncompressed.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BITMAPINFOHEADER
		{
			public UInt32 biSize;
			public int biWidth;
			public int biHeight;
			public UInt16 biPlanes;
			public UInt16 biBitCount;
			public UInt32 biCompression;
			public UInt32 biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public UInt32 biClrUsed;
			public UInt32 biClrImportant;
		}

		/// <summary>
		/// dwSize is set before ICGetInfo so the driver knows how much to fill. The name fields are
		/// fixed UTF-16 buffers of 16 and 128 units.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct ICINFO
		{
			public UInt32 dwSize;
			public UInt32 fccType;
			public UInt32 fccHandler;
			public UInt32 dwFlags;
			public UInt32 dwVersion;
			public UInt32 dwVersionICM;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public UInt16[] szName;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public UInt16[] szDescription;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
			public UInt16[] szDriver;
		}

		/// <summary>
		/// It has no StructLayout attribute, so it uses the default sequential layout with natural
		/// alignment.
		/// </summary>
		public struct PCMWAVEFORMAT
		{
			public UInt16 wFormatTag;
			public UInt16 nChannels;
			public UInt32 nSamplesPerSec;
			public UInt32 nAvgBytesPerSec;
			public UInt16 nBlockAlign;
			public UInt16 wBitsPerSample;
			public UInt16 cbSize;
		}
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct RECT
		{
			public UInt32 left;
			public UInt32 top;
			public UInt32 right;
			public UInt32 bottom;
		}
		#endregion

		#region エラー系

		public const uint SEVERITY_ERROR = 1;
		public const uint FACILITY_ITF = 4;

		/// <summary>
		/// This is already a full HRESULT, so it can stay const, unlike the AVIERR values.
		/// </summary>
		public const uint REGDB_E_CLASSNOTREG = 0x80040154;
		public const uint BI_RGB = 0;
		/// <summary>
		/// These are static readonly because MAKE_AVIERR is a method. The static constructor
		/// assigns all of them except AVIERR_OK.
		/// </summary>
		public static readonly uint AVIERR_OK = 0;
		public static readonly uint AVIERR_UNSUPPORTED;
		public static readonly uint AVIERR_NOCOMPRESSOR;
		public static readonly uint AVIERR_BADFORMAT;
		public static readonly uint AVIERR_MEMORY;
		public static readonly uint AVIERR_FILEREAD;
		public static readonly uint AVIERR_FILEOPEN;
		public static readonly uint AVIERR_READONLY;

		#endregion

		#region API定義

		public static readonly uint streamtypeVIDEO;
		public static readonly uint streamtypeAUDIO;
		public static readonly uint ICTYPE_VIDEO;
		public static readonly uint comptypeDIB;

		[DllImport("avifil32.dll")]
		public static extern void AVIFileInit();

		/// <summary>
		/// Handler CLSID for the ref GUID overloads, built in the static constructor from its four
		/// parts.
		/// </summary>
		public static readonly GUID GUID_AVI;

		/// <summary>
		/// The OF_ flags combine with OR, so OF_CREATE | OF_WRITE gives 0x1001.
		/// </summary>
		public const uint OF_CREATE = 0x00001000;       // create new file (or truncate file)

		public const uint OF_SHARE_DENY_NONE = 0x00000040;  // share for everything
		public const uint OF_SHARE_DENY_READ = 0x00000030;  // deny read access to other processes
		public const uint OF_SHARE_DENY_WRITE = 0x00000020; // deny write access to other processes
		public const uint OF_SHARE_EXCLUSIVE = 0x00000010;  // deny all access to other processes

		public const uint OF_READ = 0x00000000;       // open for reading only
		public const uint OF_READWRITE = 0x00000002;       // open for reading and writing
		public const uint OF_WRITE = 0x00000001;       // open for writing only

		/// <summary>
		/// The file handle comes back as an int that the other file calls take. A non-zero return
		/// is an HRESULT that AviErrorException can turn into a message.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIFileOpen(
			ref int ppfile,
			String szFile,
			uint mode,
			ref GUID pclsidHandler); // [in, unique] CLSID * pclsidHandler);

		/// <summary>
		/// Same entry point with the handler as a raw pointer, so IntPtr.Zero can be passed to let
		/// the file extension pick the handler.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIFileOpen(
			ref int ppfile,
			String szFile,
			uint mode,
			IntPtr pclsidHandler);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileCreateStream(
			int pfile,
			out IntPtr ppavi,
			ref AVISTREAMINFO psi);
		/// <summary>
		/// Goes in AVIStreamWrite's dwFlags to mark the written frame as a key frame.
		/// </summary>
		public const uint AVIIF_KEYFRAME = 0x00000010;//キーフレーム扱い


		/// <summary>
		/// Wraps psSource in a stream that compresses with the given options. The overloads differ
		/// only in how the handler CLSID is passed.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIMakeCompressedStream(
			out IntPtr ppsCompressed,
			IntPtr psSource,
			ref AVICOMPRESSOPTIONS lpOptions,
			ref GUID pclsidHandler);

		[DllImport("avifil32.dll")]
		public static extern int AVIMakeCompressedStream(
			out IntPtr ppsCompressed,
			IntPtr psSource,
			ref AVICOMPRESSOPTIONS lpOptions,
			IntPtr pclsidHandler);


		/// <summary>
		/// lParam picks the nth stream of type fccType, counting from 0.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIFileGetStream(
			int pfile,
			out IntPtr ppavi,
			uint fccType,
			int lParam);

		/// <summary>
		/// The overloads pass the format as raw memory, a bitmap header or a PCM header. cbFormat
		/// is the byte size of what is passed.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIStreamSetFormat(
			IntPtr pavi,
			int lPos,
			IntPtr lpFormat,
			int cbFormat);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamSetFormat(
			IntPtr pavi,
			int lPos,
			ref BITMAPINFOHEADER lpFormat,
			int cbFormat);

		[DllImport("avifil32.dll", EntryPoint = "AVIStreamSetFormat")]
		public static extern int AVIStreamSetFormat(
			IntPtr pavi,
			int lPos,
			ref PCMWAVEFORMAT lpFormat,
			int cbFormat);

		/// <summary>
		/// cbFormat is both in and out: passing IntPtr.Zero for lpFormat returns the needed size in
		/// cbFormat.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIStreamReadFormat(
			IntPtr pavi,
			int lPos,
			IntPtr lpFormat,
			ref int cbFormat);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamReadFormat(
			IntPtr pavi,
			int lPos,
			out BITMAPINFOHEADER lpFormat,
			ref int cbFormat);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamReadFormat(
			IntPtr pavi,
			int lPos,
			out PCMWAVEFORMAT lpFormat,
			ref int cbFormat);

		/// <summary>
		/// Reads lSamples from lStart into lpBuffer. The IntPtr overload lets IntPtr.Zero be passed
		/// for counts that are not needed.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIStreamRead(
			IntPtr pavi,
			int lStart,
			int lSamples,
			IntPtr lpBuffer,
			int cbBuffer,
			out int plBytes,
			out int plSamples);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamRead(
			IntPtr pavi,
			int lStart,
			int lSamples,
			IntPtr lpBuffer,
			int cbBuffer,
			IntPtr plBytes,
			IntPtr plSamples);

		/// <summary>
		/// Writes lSamples starting at lStart. dwFlags can carry AVIIF_KEYFRAME, and the out counts
		/// report what was written.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern int AVIStreamWrite(
			IntPtr pavi,
			int lStart,
			int lSamples,
			IntPtr lpBuffer,
			int cbBuffer,
			uint dwFlags,
			out int plSampWritten,
			out int plBytesWritten);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamWrite(
			IntPtr pavi,
			int lStart,
			int lSamples,
			IntPtr lpBuffer,
			int cbBuffer,
			uint dwFlags,
			IntPtr plSampWritten,
			IntPtr plBytesWritten);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamInfo(IntPtr pavi, out AVISTREAMINFO psi, int lSize);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamLength(
			IntPtr pavi);

		/// <summary>
		/// Shows the save-options dialog for nStreams streams. plpOptions is an array of option
		/// pointers, one per stream, and the result is true when the user accepts.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern unsafe bool AVISaveOptions(
			IntPtr hwnd,
			uint uiFlags,
			int nStreams,
			ref IntPtr ppavi,
			AVICOMPRESSOPTIONS** plpOptions);

		/// <summary>
		/// Frees the format and parameter memory that AVISaveOptions put into the options.
		/// </summary>
		[DllImport("avifil32.dll")]
		public static extern unsafe long AVISaveOptionsFree(int nStreams, AVICOMPRESSOPTIONS** plpOptions);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamRelease(
			IntPtr pavi);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileRelease(
			int pfile);

		[DllImport("avifil32.dll")]
		public static extern void AVIFileExit();


		/// <summary>
		/// Returns a compressor handle, or 0 when no driver matches. The handle goes to ICGetInfo
		/// and is closed with ICClose.
		/// </summary>
		[DllImport("msvfw32.dll")]
		public static extern UInt32 ICOpen(
			UInt32 fccType,
			UInt32 fccHandler,
			UInt32 wMode);

		[DllImport("msvfw32.dll")]
		public static extern int ICGetInfo(
			UInt32 hic,
			ref ICINFO lpicinfo,
			UInt32 cb);

		[DllImport("msvfw32.dll")]
		public static extern int ICClose(UInt32 hic);
		public const UInt32 ICERR_OK = 0;


		/// <summary>
		/// Shows the codec chooser and fills pc. The caller sets cbSize first and releases the
		/// result with ICCompressorFree.
		/// </summary>
		[DllImport("msvfw32.dll")]
		public static extern unsafe bool ICCompressorChoose(
			IntPtr hwnd,
			uint /*UINT*/ uiFlags,
			IntPtr pvIn, // 現在のデータフォーマットへのポインタ
			IntPtr lpData, // 画像データのポインタ(必要でなければヌル)
			COMPVARS* pc, // データ構造体へのポインタ
			string /*LPSTR*/ lpszTitle); // ダイアログボックスのタイトルに使われる文字列
		[DllImport("msvfw32.dll")]
		public static extern bool ICCompressorChoose(
			IntPtr hwnd,
			uint /*UINT*/ uiFlags,
			ref BITMAPINFOHEADER pvIn, // 現在のデータフォーマットへのポインタ
			IntPtr lpData, // 画像データのポインタ(必要でなければヌル)
			ref COMPVARS pc, // データ構造体へのポインタ
			string /*LPSTR*/ lpszTitle); // ダイアログボックスのタイトルに使われる文字列

		public const uint ICMODE_COMPRESS = 1;
		public const uint ICMODE_DECOMPRESS = 2;
		public const uint ICMODE_FASTDECOMPRESS = 3;
		public const uint ICMODE_QUERY = 4;
		public const uint ICMODE_FASTCOMPRESS = 5;
		public const uint ICMODE_DRAW = 8;

		public const uint ICMF_CHOOSE_KEYFRAME = 0x00000001; /* キーフレームを使う */
		public const uint ICMF_CHOOSE_DATARATE = 0x00000002; /* データレート */
		public const uint ICMF_CHOOSE_PREVIEW = 0x00000004; /* プレビューを使用 */

		/// <summary>
		/// ToCOMPVARS and ToAVICOMPRESSOPTIONS test and set these flags in
		/// AVICOMPRESSOPTIONS.dwFlags.
		/// </summary>
		public const uint AVICOMPRESSF_DATARATE = 0x00000002;       // dwBytesPerSecond contains data rate
		public const uint AVICOMPRESSF_KEYFRAMES = 0x00000004;       // use keyframes

		public const uint AVICOMPRESSF_VALID = 0x00000008;/* 最後のパラメータ有効になる */

		/// <summary>
		/// ToCOMPVARS ORs this into COMPVARS.dwFlags along with the incoming option flags.
		/// </summary>
		public const uint ICMF_COMPVARS_VALID = 0x00000001; /* COMPVARS構造体が有効であることを意味する */

		[DllImport("msvfw32.dll")]
		public static extern unsafe void ICCompressorFree(COMPVARS* pc);

		public const int ICQUALITY_DEFAULT = -1;


		/// <summary>
		/// Packs severity into bit 31, facility from bit 16 up and the code below it, so (1, 4,
		/// 0x4065) gives 0x80044065.
		/// </summary>
		public static uint MAKE_SCODE(uint s, uint f, uint c)
		{
			return (s << 31) | (f << 16) | c;
		}

		/// <summary>
		/// Adds 0x4000 to the AVI error number, so 101 becomes 0x4065 and then 0x80044065.
		/// </summary>
		public static uint MAKE_AVIERR(uint e)
		{
			return MAKE_SCODE(SEVERITY_ERROR, FACILITY_ITF, 0x4000 + e);
		}

		/// <summary>
		/// Packs four characters little-endian with the first character in the low byte, so
		/// 'v','i','d','s' gives 0x73646976. Only each char's low byte is kept.
		/// </summary>
		public static uint mmioFOURCC(char ch0, char ch1, char ch2, char ch3)
		{
			return (byte)ch0 | ((uint)(byte)ch1 << 8) | ((uint)(byte)ch2 << 16) | ((uint)(byte)ch3 << 24);
		}

		/// <summary>
		/// Runs once before Definition is first used and assigns the computed static readonly
		/// values.
		/// </summary>
		static Definition()
		{
			GUID_AVI = new GUID(0x00020000, 0, 0, new byte[] { 0xC0, 0, 0, 0, 0, 0, 0, 0x46 });
			AVIERR_UNSUPPORTED = MAKE_AVIERR(101);
			AVIERR_NOCOMPRESSOR = MAKE_AVIERR(113);
			AVIERR_BADFORMAT = MAKE_AVIERR(102);
			AVIERR_MEMORY = MAKE_AVIERR(103);
			AVIERR_FILEREAD = MAKE_AVIERR(109);
			AVIERR_FILEOPEN = MAKE_AVIERR(111);
			AVIERR_READONLY = MAKE_AVIERR(114);
			streamtypeVIDEO = mmioFOURCC('v', 'i', 'd', 's');
			streamtypeAUDIO = mmioFOURCC('a', 'u', 'd', 's');
			ICTYPE_VIDEO = mmioFOURCC('v', 'i', 'd', 'c');
			comptypeDIB = mmioFOURCC('D', 'I', 'B', ' ');
		}
		#endregion

	}
}
