/*
 * Holds the AVI output settings as one lazily created shared instance and persists it as XML with
 * XmlSerializer. Save writes the current instance, and Load replaces it with the deserialized
 * object, reading with DTDs ignored and no external resolver.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace TelnoNo.Plugins.Extensions.Avi
{
	public class AviConfig
	{
		/// <summary>
		/// インスタンス
		/// </summary>
		private static AviConfig instance;
		/// <summary>
		/// インスタンスを取得する。(無ければ生成する)
		/// </summary>
		public static AviConfig GetIncetance()
		{
			// The instance is created on the first call, and later calls return the same object
			// until Load swaps it.
			if(instance == null)
			{
				instance = new AviConfig();
			}
			return instance;
		}
		///<summary>変換に使用するファイルパス</summary>
		public String Mp3ToRIFFWave = "";
		///<summary>保存先ファイルパス</summary>
		public String FilePath = "";

		public bool Reverse = false;
		public double DefaultFPS = 24.0;

		private AviConfig()
		{
		}

		/// <summary>
		/// コンフィグデータをファイルに保存する。
		/// </summary>
		/// <param name="_path">保存先ファイルパス</param>
		public static bool Save( String _path )
		{
			// Nothing has been created yet, so no file is written and success is still reported.
			if(instance == null)
			{
				return true;
			}
			using ( System.IO.TextWriter writer = new System.IO.StreamWriter( _path ) )
			{
				XmlSerializer xmlSerializer = new XmlSerializer( typeof( AviConfig ) );
				xmlSerializer.Serialize( writer, instance );
				return true;
			}
		}
		/// <summary>
		/// コンフィグデータをファイルから読み込む。
		/// </summary>
		public static bool Load( String _path )
		{
			using ( System.IO.TextReader reader = new System.IO.StreamReader( _path ) )
			using ( XmlReader xmlReader = XmlReader.Create( reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null } ) )
			{
				XmlSerializer xmlSerializer = new XmlSerializer( typeof( AviConfig ) );
				// This replaces the shared instance, so objects fetched earlier keep their old
				// values.
				instance = (AviConfig)xmlSerializer.Deserialize( xmlReader );
				return true;
			}
		}
	}
}
