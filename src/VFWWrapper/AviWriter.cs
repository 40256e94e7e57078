/*
 * Writes frames drawn into a GDI+ bitmap to an AVI file through Video for Windows calls on
 * Definition. Open creates the file and a video stream, optionally wraps it in a compressed
 * stream, and sets the frame format. Callers then draw into Buffer and call WriteBuffer once per
 * frame, which turns the bitmap bottom-up and writes it at index count. AppendAudioStream copies a
 * whole audio stream from another file into a new stream of the same AVI file. Close releases the
 * streams, the file and the library, and the finalizer calls it if the writer is still open.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using VFWWrapper;
namespace VFWWrapper
{
	public class AviWriter
	{
		/// <summary>
		/// Set early in Open, so Close also runs for a half-opened writer.
		/// </summary>
		private bool isOpened;
		private Bitmap buffer;
		private CompressOption option;
		/// <summary>
		/// pavi is the raw video stream and pCompress the encoder stream wrapping it; pOut is
		/// whichever of the two WriteBuffer writes to.
		/// </summary>
		private IntPtr pavi = IntPtr.Zero;
        private IntPtr pCompress = IntPtr.Zero;
		private IntPtr pOut = IntPtr.Zero;
		private int pfile;
		/// <summary>
		/// Index of the next frame to write; Open resets it to 0 and only a successful WriteBuffer
		/// advances it.
		/// </summary>
		private int count;

		public AviWriter()
		{
		}
		~AviWriter()
		{
			if(isOpened) Close();
		}
		public void Open(string _fileName,double _frameRate,Size _imageSize,AviBufferType _type,CompressOption _option)
		{
			Open(_fileName,_frameRate,_imageSize,_type,_option,true);
		}
		/// <summary>
		/// When _createCompressStream is false, no stream format is set and pOut is not assigned
		/// here.
		/// </summary>
		private void Open(string _fileName,double _frameRate,Size _imageSize,AviBufferType _type,CompressOption _option,bool _createCompressStream)
		{
			if(isOpened) throw new AlreadyOpendException();
			
			option = _option;
			pavi = IntPtr.Zero;
			pfile = 0;
            pCompress = IntPtr.Zero;
			count = 0;
			// Set before any native call, so the Close on each failure path below releases
			// whatever was created up to that point.
			isOpened = true;

			PixelFormat pixelFormat;
			switch (_type)
            {
				case AviBufferType.ARGB:
					// Premultiplied, since libgdiplus (Mono) can't RotateFlip a 32bppArgb bitmap that was drawn on;
					// WriteBuffer reads it back as straight ARGB.
					pixelFormat = PixelFormat.Format32bppPArgb;
					break;
			    case AviBufferType.RGB:
				    pixelFormat = PixelFormat.Format24bppRgb;
					break;
			    default:
					throw new UnknowTypeException();
			}
			// Both formats have a matching biBitCount below: 32 for ARGB and 24 for RGB.
			buffer = new Bitmap(_imageSize.Width,_imageSize.Height,pixelFormat);
			// Balanced by AVIFileExit in Close.
			Definition.AVIFileInit();

			Definition.GUID clsidAviFile = Definition.GUID_AVI;
			int hr = Definition.AVIFileOpen(ref pfile,_fileName,Definition.OF_CREATE | Definition.OF_SHARE_EXCLUSIVE | Definition.OF_WRITE,ref clsidAviFile);
			if(hr != Definition.AVIERR_OK)
			{
				Close();
				throw new AviErrorException(hr);
			}
			// Finds an integer rate/scale pair equal to _frameRate by trying scales 1, 10, 100 and
			// so on. For 12.5: rate 12 / scale 1 does not match, so scale becomes 10 and rate 125,
			// and 125/10 matches. For values with no exact pair, the cap stops the loop at scale
			// 10^9.
			uint rate = (uint)_frameRate,scale = 1;
			for(;((double)rate/scale != _frameRate) && scale < uint.MaxValue/16;
				scale *= 10,rate = (uint)(_frameRate * scale));
			// Locked only to read the stride, the row length that GDI+ pads to a multiple of 4
			// bytes. For example, 101 pixels at 24 bpp take 303 bytes, padded to 304. The stride
			// times the height gives the frame size for the header.
			BitmapData bitmapData = buffer.LockBits(new Rectangle(0,0,_imageSize.Width,_imageSize.Height),ImageLockMode.ReadOnly,pixelFormat);
            var stride = bitmapData.Stride;
            buffer.UnlockBits(bitmapData);
			
			// ストリーム作成用情報
			Definition.AVISTREAMINFO strhdr = new Definition.AVISTREAMINFO {
				dwCaps = 0,
				dwEditCount = 0,
				dwFlags = 0,
				dwFormatChangeCount = 0,
				dwInitialFrames = 0,
				dwLength = 0,
				dwQuality = uint.MaxValue,
				dwRate = rate,
				dwSampleSize = 0,
				dwScale = scale,
				dwStart = 0,
				dwSuggestedBufferSize = (uint)(stride * _imageSize.Height),
				fccHandler = _option?.Option.fccHandler ?? Definition.comptypeDIB,
				fccType = Definition.streamtypeVIDEO,
				rcFrame = {
					top = 0,
					left = 0,
					right = (uint)_imageSize.Width,
					bottom = (uint)_imageSize.Height
				},
				szName = new ushort[64],
				wLanguage = 0,
				wPriority = 0,
			};
			// The header above uses the compressor's handler when an option is given, or the
			// uncompressed DIB handler otherwise. The stream name is left empty.
			strhdr.szName[0] = 0;

			hr = Definition.AVIFileCreateStream(pfile,out pavi,ref strhdr);
			if(hr != Definition.AVIERR_OK)
			{
				Close();
				throw new AviErrorException(hr);
			}
            if (_createCompressStream)
            {
                if (_option != null)
                {
                    var compressOptions = _option.Option;
                    // Frames written to pCompress are encoded and then passed on to pavi.
                    hr = Definition.AVIMakeCompressedStream(out pCompress, pavi, ref compressOptions, IntPtr.Zero);
                    if (hr != Definition.AVIERR_OK)
                    {
                        Close();
                        throw new AviErrorException(hr);
                    }
                    pOut = pCompress;
                }
                else
                {
                    pOut = pavi;
                }

                // A positive biHeight describes a bottom-up DIB, which is why WriteBuffer flips
                // the bitmap before writing.
                Definition.BITMAPINFOHEADER bmphdr = new Definition.BITMAPINFOHEADER {
                    biSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Definition.BITMAPINFOHEADER)),
                    biWidth = _imageSize.Width,
                    biHeight = _imageSize.Height,
                    biPlanes = 1,
                    biCompression = Definition.BI_RGB,
                    biSizeImage = (uint)(stride * _imageSize.Height),
                    biXPelsPerMeter = 0,
                    biYPelsPerMeter = 0,
                    biClrUsed = 0,
                    biClrImportant = 0
                };

                switch (_type)
				{
					case AviBufferType.ARGB:
						bmphdr.biBitCount = 32;
						break;
					case AviBufferType.RGB:
						bmphdr.biBitCount = 24; 
						break;
					default:
						throw new UnknowTypeException();
				}
                // On a compressed stream this is the input format that the encoder expects from
                // WriteBuffer.
                hr = Definition.AVIStreamSetFormat(pOut,0,ref bmphdr,(int)bmphdr.biSize);
                if(hr != Definition.AVIERR_OK)
                {
                    Close();
                    throw new AviErrorException(hr);
                }
            }
		}
		/// <summary>
		/// AVIファイルを閉じます
		/// </summary>
		public void Close()
		{
			// Returns early if already closed, so repeated calls and the finalizer do no double
			// release.
			if(!isOpened) return;
            // オブジェクトの解放
            if (buffer != null) buffer.Dispose();
            buffer = null;
			
			// Released in dependency order: the encoder stream, then the raw stream it wraps, then
			// the file.
			if(pCompress != IntPtr.Zero) Definition.AVIStreamRelease(pCompress);
			if(pavi != IntPtr.Zero) Definition.AVIStreamRelease(pavi);
			if(pfile != 0) Definition.AVIFileRelease(pfile);

			Definition.AVIFileExit();
			
			// ガーベジコレクションの呼び出し
			System.GC.Collect();
			isOpened = false;
		}
		public void WriteBuffer()
		{
			if(!isOpened) throw new NotOpendException();
			// コーディング
			buffer.RotateFlip(RotateFlipType.Rotate180FlipX);
			BitmapData bitmapData = buffer.LockBits(new Rectangle(0,0,buffer.Width,buffer.Height),ImageLockMode.ReadOnly,buffer.PixelFormat == PixelFormat.Format32bppPArgb ? PixelFormat.Format32bppArgb : buffer.PixelFormat);
			// Writes one sample at frame index count, using stride × height bytes from Scan0, and
			// marks every frame as a keyframe.
			int hr = Definition.AVIStreamWrite(pOut,count,1,bitmapData.Scan0,bitmapData.Stride * bitmapData.Height,Definition.AVIIF_KEYFRAME,IntPtr.Zero,IntPtr.Zero);
			if(hr != Definition.AVIERR_OK)
			{
				// The bits are unlocked on failure as well; count is not advanced, so a retry
				// writes to the same index.
				buffer.UnlockBits(bitmapData);
				throw new AviErrorException(hr);
			}
			buffer.UnlockBits(bitmapData);
			count++;
		}
        /// <summary>
        /// Reads the entire first audio stream of _filename into unmanaged memory and writes it as
        /// a new stream of the open file. Each failure path frees what has been acquired so far, in
        /// reverse order, before throwing.
        /// </summary>
        public void AppendAudioStream(string _filename)
        {
			if(!isOpened) throw new NotOpendException();

            int hr, formatSize = 0;
			Definition.AVISTREAMINFO strhdr;
        
        int iWaveFile = 0;
		IntPtr pWaveStream = IntPtr.Zero;
            // The audio file is opened read-only under its own handle, separate from pfile.
            hr = Definition.AVIFileOpen(ref iWaveFile,_filename,Definition.OF_READ,IntPtr.Zero);
            if (hr != 0) {
                throw new AviErrorException(hr);
            }

            //波形ファイルからオーディオのみを読み込みます。
			hr = Definition.AVIFileGetStream(iWaveFile, out pWaveStream, Definition.streamtypeAUDIO, 0);
            if (hr != 0) {
                Definition.AVIFileRelease(iWaveFile);
                throw new AviErrorException(hr);
            }

			//WAVEFORMATEX 構造体（通常 PCM の波形データのフォーマットを記述するために使用される構造体です。）のサイズを得ます
			hr = Definition.AVIStreamReadFormat(pWaveStream, 0, IntPtr.Zero, ref formatSize);
            if (hr != 0) {
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                throw new AviErrorException(hr);
            }

			var format = System.Runtime.InteropServices.Marshal.AllocHGlobal(formatSize);
			//フォーマットを得ます。
			hr = Definition.AVIStreamReadFormat(pWaveStream, 0, format, ref formatSize);
            if (hr != 0) {
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
                throw new AviErrorException(hr);
            }

			//もとのデータの AVISTREAMINFO 構造体を得ます。
			hr = Definition.AVIStreamInfo(pWaveStream, out strhdr,System.Runtime.InteropServices.Marshal.SizeOf(typeof(Definition.AVISTREAMINFO)));
            if (hr != 0) {
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
                throw new AviErrorException(hr);
            }

			//波形ファイルからサンプルデータを得るために、サンプルのサイズと、個数、サンプルデータを得ます。
			int size = (int)(strhdr.dwSampleSize * strhdr.dwLength);
			var samples = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
			hr = Definition.AVIStreamRead(pWaveStream, 0, size, samples, size, IntPtr.Zero, IntPtr.Zero);
            if (hr != 0) {

                System.Runtime.InteropServices.Marshal.FreeHGlobal(samples);
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
                throw new AviErrorException(hr);
            }
            //AVI ファイルに対して新しいストリームを作成する
			IntPtr pStream;
			hr = Definition.AVIFileCreateStream(this.pfile, out pStream,ref strhdr);
            if (hr != 0) {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(samples);
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
                throw new AviErrorException(hr);
            }
			//ストリームの形式を設定します。
			hr = Definition.AVIStreamSetFormat(pStream, 0, format, formatSize);
            if (hr != 0) {

                System.Runtime.InteropServices.Marshal.FreeHGlobal(samples);
                Definition.AVIStreamRelease(pStream);
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
                throw new AviErrorException(hr);
            }
			//サンプルデータを書き込みます。
			hr = Definition.AVIStreamWrite(pStream, 0, (int)strhdr.dwLength, samples, size, Definition.AVIIF_KEYFRAME, IntPtr.Zero, IntPtr.Zero);
            if (hr != 0) {

                System.Runtime.InteropServices.Marshal.FreeHGlobal(samples);
                Definition.AVIStreamRelease(pStream);
                Definition.AVIStreamRelease(pWaveStream);
                Definition.AVIFileRelease(iWaveFile);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
                throw new AviErrorException(hr);
            }
			// On success the same five resources are released as on the error paths.
			System.Runtime.InteropServices.Marshal.FreeHGlobal(samples);
			Definition.AVIStreamRelease(pStream);
			Definition.AVIStreamRelease(pWaveStream);
			Definition.AVIFileRelease(iWaveFile);
			System.Runtime.InteropServices.Marshal.FreeHGlobal(format);
        }
        /// <summary>
        /// The bitmap callers draw each frame into. Open replaces it, and Close disposes it and
        /// sets it to null.
        /// </summary>
        public Bitmap Buffer
		{
			get {return this.buffer;}
		}
		public bool IsOpened
		{
			get {return this.isOpened;}
		}
	}
}
