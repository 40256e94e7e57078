/*
 * Holds the image paths and labels for one character's resource set: a base image, three eye
 * states, eight mouth shapes, and up to six extra eye and six extra mouth images. All of these are
 * public string fields. Load parses an XML document from a file or stream and fills those fields
 * from the Title, RootImageName, Size and Image elements. Save builds a new XML document in a
 * fixed layout from the same fields and writes it to disk: images, animations and sets, triggers,
 * exclusive selections, and a table mapping symbols to mouth images. The two directions share
 * nothing but the fields. RsiFileName is assigned only by Save(string), so Save() reuses the last
 * path saved to.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace TelnoNo.RsiEditor
{
	//====================================================================================================
	//====================================================================================================
	//====================================================================================================
	/// <summary>
	/// 
	/// 機能概要：Rsi編集用
	/// 
	/// </summary>
	internal class RsiManager : IDisposable
	{
		#region ▼フィールド変数

		/// <summary>
		/// 現在ロード中のリソースファイル
		/// </summary>
		public string RsiFileName = null;



		/// <summary>
		/// Text of the single Title element; Save writes it back as the Title text.
		/// </summary>
		public string Eshi;
		/// <summary>
		/// First set from the RootImageName text, then replaced by the path of an Image named
		/// "base" when one exists. Save writes it as the base image path.
		/// </summary>
		public string Base;
		/// <summary>
		/// Height half of the Size text. It is kept as a string and never parsed into a number.
		/// </summary>
		public string BaseHeight;
		/// <summary>
		/// Width half of the Size text. Save joins width and height as "width,height" and uses that
		/// string as the size attribute on every Image and Set it writes.
		/// </summary>
		public string BaseWidth;
		
		/// <summary>
		/// Path of the Image named "eye_close", with forward slashes turned into backslashes on
		/// load. Save calls Replace on this and on every other single-image field, so each must be
		/// non-null before saving.
		/// </summary>
		public string EyeClose;
		public string EyeThin;
		public string EyeNormal;

		/// <summary>
		/// Number of extra eye slots. Both parallel eye arrays are sized by it, and Load stops
		/// filling them once this many are used.
		/// </summary>
		public const int MC_EYEADDMAX = 6;
		/// <summary>
		/// Trigger labels of the extra eyes, matched by index to EyeAdd. Save counts slots up to
		/// the first null or empty label, so any slot after a gap is not written.
		/// </summary>
		public string[] EyeAddName = new string[MC_EYEADDMAX];
		/// <summary>
		/// Paths of the extra eye images, stored with backslashes.
		/// </summary>
		public string[] EyeAdd = new string[MC_EYEADDMAX];

		/// <summary>
		/// Path of the Image named "mouth_a". The other mouth fields below follow the same pattern,
		/// each filled from its own fixed Image name.
		/// </summary>
		public string MouthA;
		public string MouthI;
		public string MouthU;
		public string MouthE;
		public string MouthO;
		public string MouthN;
		public string MouthXo;
		public string MouthAa;

		/// <summary>
		/// Number of extra mouth slots, used the same way as the eye limit.
		/// </summary>
		public const int MC_MOUTHADDMAX = 6;
		/// <summary>
		/// Trigger labels of the extra mouths, matched by index to MouthAdd. They are counted on
		/// save the same way as the eye labels.
		/// </summary>
		public string[] MouthAddName = new string[MC_MOUTHADDMAX];
		public string[] MouthAdd = new string[MC_MOUTHADDMAX];


		#endregion

		#region ▼メソッド


		/// <summary>
		/// Leaves every field null. The caller must fill the fields by hand or call Load before
		/// Save.
		/// </summary>
		public RsiManager()
		{
		}

		/// <summary>
		/// Turns a false result from Load into a plain Exception with no message; the reason is
		/// found only in the log Load writes.
		/// </summary>
		public RsiManager(string _filename)
		{
			if(this.Load(_filename) == false)
				throw new Exception();
		}

		/// <summary>
		/// Same as the path constructor, but reads from a caller-supplied stream, which is neither
		/// closed nor rewound here.
		/// </summary>
		public RsiManager(Stream _stream)
		{
			if(this.Load(_stream) == false)
				throw new Exception();
		}

		//--------------------------------------------------
		/// <summary>
		/// RSI読込
		/// </summary>
		/// <returns></returns>
		public bool Load(string _filename)
		{
			// Stays true only if both opening and parsing succeed.
			bool retValue = true;
			FileStream fp = null;

			try
			{
				// FileMode.Open throws when the file does not exist; that exception is caught
				// below and turned into false.
				fp = new FileStream(_filename,FileMode.Open, FileAccess.Read);
				// Parsing and field filling happen in the stream overload, which reads from this
				// stream.
				retValue = Load(fp);
			}
			catch ( Exception e )
			{
				// Any exception lands here. That includes opening errors and exceptions thrown
				// inside Load(Stream) after parsing, such as a missing attribute or a Size text
				// without a comma.
				Logger.GetInstance().ErrorWrite("ConfigLoader", e);
				retValue = false;
			}

			// The stream is closed on both paths, because the catch above keeps control in this
			// method.
			if (fp != null)
				fp.Close();

			return retValue;
		}

		public bool Load(Stream _stream)
		{
			// Reused: it first holds the root element, then each child of Images in turn.
			XmlElement elm;
			XmlNodeList elmXList;
			// Number of extra eye slots filled so far, in document order.
			int eyecnt = 0;
			// Number of extra mouth slots filled so far, in document order.
			int mouthcnt = 0;
			XmlDocument doc = new XmlDocument();
			// With no resolver, the parser does not fetch external DTDs or entities that the
			// document refers to.
			doc.XmlResolver = null;
			try
			{
				// Malformed XML throws here. It is logged as a warning and reported as false,
				// leaving all fields as they were.
				doc.Load(_stream);
			}
			catch(Exception ex)
			{
				//エラーが発生した
				Logger.GetInstance().Write(LogLevel.Warn, "RsiManager", string.Format("XML解析でエラーが発生しました：{0}",ex.Message));
				return false;
			}


			//----------
			//基本情報読込

			Logger.GetInstance().Write(LogLevel.Info, "RsiManager.Load", string.Format("基本情報読み込み開始。"));
			// The root element, after any XML declaration or leading comment.
			elm = doc.DocumentElement;
			
			//エシ名
			elmXList = elm.GetElementsByTagName("Title");
			// GetElementsByTagName searches all descendants, not just direct children. So Title
			// must appear exactly once anywhere under the root; zero or two copies both fail.
			if(elmXList.Count != 1)
			{
				Logger.GetInstance().Write(LogLevel.Warn, "RsiManager", string.Format("Titleエレメントが見つかりません。"));
				return false;
			}
			// Reads the first child node's value. An empty Title element has no child, and the
			// resulting exception leaves this method; Load(string) catches it, but direct stream
			// callers do not.
			Eshi = elmXList[0].FirstChild.Value;

			//素体
			//-root-から辿らずに、素体だけ先に読む
			elmXList = elm.GetElementsByTagName("RootImageName");
			if(elmXList.Count != 1)
			{
				Logger.GetInstance().Write(LogLevel.Warn, "RsiManager", string.Format("RootImageNameエレメントが見つかりません。"));
				return false;
			}
			// Save writes the literal "root" here. On reload Base briefly becomes "root" and is
			// then overwritten by the path of the Image named "base".
			this.Base = elmXList[0].FirstChild.Value;

			//縦横幅取得
			elmXList = elm.GetElementsByTagName("Size");
			// Size must also appear exactly once anywhere under the root.
			if(elmXList.Count != 1)
			{
				Logger.GetInstance().Write(LogLevel.Warn, "RsiManager", string.Format("Sizeエレメントが見つかりません。"));
				return false;
			}
			// Splits on commas, so "480,640" gives width "480" and height "640". Text without a
			// comma throws on the second index, and parts after the second are ignored.
			string[] sizearray = elmXList[0].FirstChild.Value.Split(",".ToCharArray());
			this.BaseWidth = sizearray[0];
			this.BaseHeight = sizearray[1];


			// Images must appear exactly once; only its direct children are examined below.
			elmXList = elm.GetElementsByTagName("Images");
			if(elmXList.Count != 1)
			{
				Logger.GetInstance().Write(LogLevel.Warn, "RsiManager", string.Format("Imagesエレメントが見つかりません。"));
				return false;
			}

			// ChildNodes also yields comments and whitespace, which the element check skips. Save
			// writes such comments between groups.
			foreach(XmlNode node in elmXList[0].ChildNodes)
			{
				if(node is XmlElement)
				{
					elm = (XmlElement)node;
					// The log reads the name attribute of every child element, including Animation
					// and Set elements the switch ignores. So every child of Images needs a name
					// attribute.
					Logger.GetInstance().Write(LogLevel.Info, "RsiManager.Load", "　loading elm:" + elm.Name + " " + elm.Attributes["name"].Value );
					// Only Image elements carry data back into the fields. Animation and Set
					// elements fall through to the default case, since Load rebuilds nothing from
					// them.
					switch(elm.Name)
					{
						case "Image":
							switch(elm.Attributes["name"].Value)
							{
								case "base":
									// Paths are stored with backslashes in memory, and Save
									// converts them back to forward slashes.
									Base = elm.Attributes["path"].Value.Replace("/","\\");
									break;

								// Exact names select the fixed fields. The extra names Save
								// writes, such as "auto_eye_close", "a" or "nn", match none of
								// these cases and reach the default branch.
								case "eye_close":
									EyeClose = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "eye_thin":
									EyeThin = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "eye_normal":
									EyeNormal = elm.Attributes["path"].Value.Replace("/","\\");
									break;

								case "mouth_a":
									MouthA = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_i":
									MouthI = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_u":
									MouthU = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_e":
									MouthE = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_o":
									MouthO = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_n":
									MouthN = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_aa":
									MouthAa = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								case "mouth_xo":
									MouthXo = elm.Attributes["path"].Value.Replace("/","\\");
									break;
								// Any name not listed above ends up here. Names starting with
								// "eye_" or "mouth_" become extra slots; all others, including the
								// auto_ and single-letter names Save writes, are ignored.
								default:
									// The length check keeps a bare "eye_" from matching, because
									// a name of only the prefix has no label after it.
									if(elm.Attributes["name"].Value.Length > 4
										&& elm.Attributes["name"].Value.Substring(0,4) == "eye_")
									{
										// The continue skips to the next node of the foreach, so a
										// seventh or later extra eye image is dropped.
										if(eyecnt >= MC_EYEADDMAX)
											continue;
							
										// The label comes from the trigger attribute, not from the
										// part of the name after "eye_". For example, name
										// "eye_wink" with trigger "wink" stores "wink", and Save
										// rebuilds the name from it.
										EyeAddName[eyecnt] = elm.Attributes["trigger"].Value;
										EyeAdd[eyecnt] = elm.Attributes["path"].Value.Replace("/","\\");
										eyecnt++;
									}
									else if(elm.Attributes["name"].Value.Length > 6
										&& elm.Attributes["name"].Value.Substring(0,6) == "mouth_"
										&& mouthcnt < MC_MOUTHADDMAX)
									{
										// An extra mouth Image must carry a trigger attribute, or
										// reading it throws.
										MouthAddName[mouthcnt] = elm.Attributes["trigger"].Value;
										MouthAdd[mouthcnt] = elm.Attributes["path"].Value.Replace("/","\\");
										mouthcnt++;
									}
									break;
							}
							break;

						default:
							break;
					}
				}
			}


			// Reached only when all required elements were found; the extra counts are not stored
			// anywhere.
			Logger.GetInstance().Write(LogLevel.Warn, "RsiManager", string.Format("Load終了"));
			return true;
		}


		#region ｾ-ﾌﾞ


		/// <summary>
		/// Writes to whatever path the last Save(string) recorded. Load and the constructors do not
		/// set RsiFileName.
		/// </summary>
		public bool Save()
		{
			return Save(this.RsiFileName);
		}

		public bool Save(string _filename)
		{
			Logger.GetInstance().Write(LogLevel.Info, "RsiManager", string.Format("設定を保存します。"));
			// Recorded before the document is built, so the path is kept even if this save fails.
			this.RsiFileName = _filename;
			
			try
			{

				int eyecnt;
				int mouthcnt;
				// A fresh document is built on every call; nothing from a previously loaded
				// document is reused.
				XmlDocument doc = new XmlDocument();

				// The root element. Its children are appended in this order: comment, Title, Size,
				// RootImageName, Images, Triggers, Mouths.
				XmlElement elmSing = doc.CreateElement("SingerConfig");
				doc.AppendChild(elmSing);
				elmSing.AppendChild(doc.CreateComment("RSI Editer " + "Version 0.5 2009/03/23版"));

				//目と口の個数数える
				for(eyecnt = 0;eyecnt < MC_EYEADDMAX;eyecnt++)
				{
					// Counting stops at the first null or empty label. For example, labels "wink",
					// "smile", null, "x" give a count of 2, and "x" is not saved.
					if(string.IsNullOrEmpty(this.EyeAddName[eyecnt]))
						break;
				}
				if(eyecnt > MC_EYEADDMAX)
					eyecnt = MC_EYEADDMAX;

				for(mouthcnt = 0;mouthcnt < MC_MOUTHADDMAX;mouthcnt++)
				{
					// Extra mouths are counted the same way as extra eyes.
					if(string.IsNullOrEmpty(this.MouthAddName[mouthcnt]))
						break;
				}
				if(mouthcnt > MC_MOUTHADDMAX)
					mouthcnt = MC_MOUTHADDMAX;

				XmlElement elm = doc.CreateElement("Title");
				elm.AppendChild(doc.CreateTextNode(this.Eshi));
				elmSing.AppendChild(elm);

				elm = doc.CreateElement("Size");
				// This string doubles as the Size text and as the size attribute of every image
				// and set below. Both parts are written exactly as stored.
				string siz = this.BaseWidth + "," + this.BaseHeight;
				elm.AppendChild(doc.CreateTextNode(siz));
				elmSing.AppendChild(elm);

				// Names the Set called "root" that is built below, rather than a file path.
				elm = doc.CreateElement("RootImageName");
				elm.AppendChild(doc.CreateTextNode("root"));
				elmSing.AppendChild(elm);

				// The Images element is filled completely first and attached to the root only
				// after the root Set is added.
				elm = doc.CreateElement("Images");
				elm.AppendChild(doc.CreateComment("素体"));

				XmlElement elmImage;
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "base");
				elmImage.SetAttribute("size", siz);
				// Backslashes become forward slashes, reversing what Load did to each path.
				elmImage.SetAttribute("path", this.Base.Replace("\\","/"));
				elm.AppendChild(elmImage);

				//--------------------
				//自動目と自動口は、リソースが使われてる場合固定で書いとく
				//eshiの互換性維持のため
				elm.AppendChild(doc.CreateComment("自動用"));
				// These images repeat the eye and mouth paths under other names. The auto_ eye
				// names are used by the eye_auto_set animation, and the short mouth names by the
				// Mouths table.
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "auto_eye_close");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.EyeClose.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "auto_eye_thin");
			elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.EyeThin.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "auto_eye_normal");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.EyeNormal.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "a");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthA.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "aa");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthAa.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "e");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthE.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "i");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthI.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				// The N mouth image is written under the short name "nn", which the Mouths Default
				// and many Attach entries point to.
				elmImage.SetAttribute("name", "nn");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthN.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "o");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthO.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "u");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthU.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("name", "xo");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthXo.Replace("\\","/"));
				elm.AppendChild(elmImage);
				//------------------------------


				elm.AppendChild(doc.CreateComment("目"));
				// The trigger literals on these images are the same strings used later as Trigger
				// names and Selection items; they must stay identical in all three places.
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "通常");
				elmImage.SetAttribute("name", "eye_normal");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.EyeNormal.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "薄目");
				elmImage.SetAttribute("name", "eye_thin");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.EyeThin.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "閉目");
				elmImage.SetAttribute("name", "eye_close");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.EyeClose.Replace("\\","/"));
				elm.AppendChild(elmImage);
				// Each extra eye is named "eye_" plus its label and keeps the label as its
				// trigger. For example, label "wink" becomes name "eye_wink", which Load reads
				// back into an extra slot.
				for(int i = 0; i < eyecnt; i++)
				{
					elmImage = doc.CreateElement("Image");
					elmImage.SetAttribute("trigger", this.EyeAddName[i]);
					elmImage.SetAttribute("name", "eye_" + this.EyeAddName[i]);
					elmImage.SetAttribute("size", siz);
					elmImage.SetAttribute("path", this.EyeAdd[i].Replace("\\","/"));
					elm.AppendChild(elmImage);
				}


				// The mouth Images follow the eye pattern: fixed names, fixed trigger literals,
				// then the extras.
				elm.AppendChild(doc.CreateComment("口"));
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "あ");
				elmImage.SetAttribute("name", "mouth_a");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthA.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "ああ");
				elmImage.SetAttribute("name", "mouth_aa");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthAa.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "え");
				elmImage.SetAttribute("name", "mouth_e");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthE.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "い");
				elmImage.SetAttribute("name", "mouth_i");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthI.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "ん");
				elmImage.SetAttribute("name", "mouth_n");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthN.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "お");
				elmImage.SetAttribute("name", "mouth_o");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthO.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "う");
				elmImage.SetAttribute("name", "mouth_u");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthU.Replace("\\","/"));
				elm.AppendChild(elmImage);
				elmImage = doc.CreateElement("Image");
				elmImage.SetAttribute("trigger", "ぉ");
				elmImage.SetAttribute("name", "mouth_xo");
				elmImage.SetAttribute("size", siz);
				elmImage.SetAttribute("path", this.MouthXo.Replace("\\","/"));
				elm.AppendChild(elmImage);

				// Extra mouths are named "mouth_" plus their label, which is how Load recognizes
				// them on reload.
				for(int i = 0; i < mouthcnt; i++)
				{
					elmImage = doc.CreateElement("Image");
					elmImage.SetAttribute("trigger", this.MouthAddName[i]);
					elmImage.SetAttribute("name", "mouth_" + this.MouthAddName[i]);
					elmImage.SetAttribute("size", siz);
					elmImage.SetAttribute("path", this.MouthAdd[i].Replace("\\","/"));
					elm.AppendChild(elmImage);
				}



				//--------------------
				//自動目と自動口は、リソースが使われてる場合固定で書いとく
				//eshiの互換性維持のため
				elm.AppendChild(doc.CreateComment("その他"));
				XmlElement elmEntry;
				XmlElement elmChild;
				// A five-frame animation, normal, thin, close, thin, normal, built from the auto_
				// image names. Its count and interval are written as fixed values.
				elmEntry = doc.CreateElement("Animation");
					elmEntry.SetAttribute("name", "eye_auto_set");
					elmEntry.SetAttribute("trigger", "目自動");
					elmEntry.SetAttribute("size", siz);
					elmEntry.SetAttribute("count", "33");
					elmEntry.SetAttribute("interval", "0.15");
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "0");
						elmChild.SetAttribute("imageName", "auto_eye_normal");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "1");
						elmChild.SetAttribute("imageName", "auto_eye_thin");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "2");
						elmChild.SetAttribute("imageName", "auto_eye_close");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "3");
						elmChild.SetAttribute("imageName", "auto_eye_thin");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "4");
						elmChild.SetAttribute("imageName", "auto_eye_normal");
						elmEntry.AppendChild(elmChild);
				elm.AppendChild(elmEntry);

				// The manual eye set has three fixed images plus one per extra. For example, two
				// extras give count "5", with the extras at indices 3 and 4.
				elmEntry = doc.CreateElement("Set");
					elmEntry.SetAttribute("name", "eye_manual_set");
					elmEntry.SetAttribute("trigger", "目手動");
					elmEntry.SetAttribute("size", siz);
					// The count must equal the number of child images appended below, which is why
					// it is derived from eyecnt.
					elmEntry.SetAttribute("count", string.Format("{0}",3 + eyecnt));
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "0");
						elmChild.SetAttribute("imageName", "eye_close");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "1");
						elmChild.SetAttribute("imageName", "eye_normal");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "2");
						elmChild.SetAttribute("imageName", "eye_thin");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					for(int i = 0; i < eyecnt; i++)
					{
						elmChild = doc.CreateElement("Image");
							elmChild.SetAttribute("index", string.Format("{0}", 3 + i));
							elmChild.SetAttribute("imageName", "eye_"+ this.EyeAddName[i]);
							elmChild.SetAttribute("offset", "0,0");
							elmEntry.AppendChild(elmChild);
					}
				elm.AppendChild(elmEntry);

				// A one-entry set whose single child refers to the image name "mouth".
				elmEntry = doc.CreateElement("Set");
					elmEntry.SetAttribute("name", "mouth_auto_set");
					elmEntry.SetAttribute("trigger", "口自動");
					elmEntry.SetAttribute("size", siz);
					elmEntry.SetAttribute("count", "1");
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "0");
						elmChild.SetAttribute("imageName", "mouth");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
				elm.AppendChild(elmEntry);


				// The manual mouth set has seven fixed images plus one per extra. For example, one
				// extra gives count "8", with that extra at index 7.
				elmEntry = doc.CreateElement("Set");
					elmEntry.SetAttribute("name", "mouth_manual_set");
					elmEntry.SetAttribute("trigger", "口手動");
					elmEntry.SetAttribute("size", siz);
					elmEntry.SetAttribute("count", string.Format("{0}",7 + mouthcnt));
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "0");
						elmChild.SetAttribute("imageName", "mouth_a");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "1");
						elmChild.SetAttribute("imageName", "mouth_n");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "2");
						elmChild.SetAttribute("imageName", "mouth_e");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "3");
						elmChild.SetAttribute("imageName", "mouth_i");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "4");
						elmChild.SetAttribute("imageName", "mouth_o");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "5");
						elmChild.SetAttribute("imageName", "mouth_u");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "6");
						elmChild.SetAttribute("imageName", "mouth_xo");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					for(int i = 0; i < mouthcnt; i++)
					{
						elmChild = doc.CreateElement("Image");
							elmChild.SetAttribute("index", string.Format("{0}", 7 + i));
							elmChild.SetAttribute("imageName", "mouth_"+ this.MouthAddName[i]);
							elmChild.SetAttribute("offset", "0,0");
							elmEntry.AppendChild(elmChild);
					}
				elm.AppendChild(elmEntry);



				elm.AppendChild(doc.CreateComment("ルート"));
				// The set that RootImageName points to: the base image plus the four eye and mouth
				// sets, in a fixed index order.
				elmEntry = doc.CreateElement("Set");
					elmEntry.SetAttribute("name", "root");
					elmEntry.SetAttribute("size", siz);
					elmEntry.SetAttribute("count", "5");
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "0");
						elmChild.SetAttribute("imageName", "base");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "1");
						elmChild.SetAttribute("imageName", "eye_auto_set");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "2");
						elmChild.SetAttribute("imageName", "eye_manual_set");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "3");
						elmChild.SetAttribute("imageName", "mouth_auto_set");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Image");
						elmChild.SetAttribute("index", "4");
						elmChild.SetAttribute("imageName", "mouth_manual_set");
						elmChild.SetAttribute("offset", "0,0");
						elmEntry.AppendChild(elmChild);
				elm.AppendChild(elmEntry);


				// Attached only now, after every Image, Animation and Set has been appended to it.
				elmSing.AppendChild(elm); // images要素（これまで作ったのをここでつける）


				// Each Trigger names a label, a group and a preview image path; default="on"
				// appears only on the two auto triggers.
				elm = doc.CreateElement("Triggers");

				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("default", "on");
					elmEntry.SetAttribute("name", "目自動");
					elmEntry.SetAttribute("group", "目制御");
					elmEntry.SetAttribute("preview", this.EyeNormal.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "目手動");
					elmEntry.SetAttribute("group", "目制御");
					elmEntry.SetAttribute("preview", this.EyeNormal.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("default", "on");
					elmEntry.SetAttribute("name", "口自動");
					elmEntry.SetAttribute("group", "口制御");
					elmEntry.SetAttribute("preview", this.MouthA.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "口手動");
					elmEntry.SetAttribute("group", "口制御");
					elmEntry.SetAttribute("preview", this.MouthA.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "通常");
					elmEntry.SetAttribute("group", "目");
					elmEntry.SetAttribute("preview", this.EyeNormal.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "閉目");
					elmEntry.SetAttribute("group", "目");
					elmEntry.SetAttribute("preview", this.EyeClose.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "薄目");
					elmEntry.SetAttribute("group", "目");
					elmEntry.SetAttribute("preview", this.EyeThin.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				for(int i = 0; i < eyecnt; i++)
				{
					// One Trigger per extra eye, placed in the same group as the fixed eye-state
					// triggers.
					elmEntry = doc.CreateElement("Trigger");
						// The extra eye trigger name is the label, the "trigger" attribute written on
						// its Image.
						elmEntry.SetAttribute("name", this.EyeAddName[i]);
						elmEntry.SetAttribute("group", "目");
						elmEntry.SetAttribute("preview", this.EyeAdd[i].Replace("\\","/"));
						elm.AppendChild(elmEntry);
				}

				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "あ");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthA.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "ああ");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthAa.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "ん");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthN.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "え");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthE.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "い");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthI.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "お");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthO.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "う");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthU.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				elmEntry = doc.CreateElement("Trigger");
					elmEntry.SetAttribute("name", "ぉ");
					elmEntry.SetAttribute("group", "口");
					elmEntry.SetAttribute("preview", this.MouthXo.Replace("\\","/"));
				elm.AppendChild(elmEntry);
				for(int i = 0; i < mouthcnt; i++)
				{
					// One Trigger per extra mouth, placed in the same group as the fixed mouth
					// triggers.
					elmEntry = doc.CreateElement("Trigger");
						elmEntry.SetAttribute("name", this.MouthAddName[i]);
						elmEntry.SetAttribute("group", "口");
						elmEntry.SetAttribute("preview", this.MouthAdd[i].Replace("\\","/"));
						elm.AppendChild(elmEntry);
				}

				// After this append, elm still refers to the Triggers element, so the comment and
				// Selection groups below are added inside Triggers.
				elmSing.AppendChild(elm); // triggers要素（これまで作ったのをここでつける）


				//---------------------------------------------------
				elm.AppendChild(doc.CreateComment("トリガーの排他設定"));

				// Each Selection lists triggers of which only one can be active. There are four
				// groups: eye auto or manual, mouth auto or manual, eye states including extras,
				// and mouth shapes including extras.
				elmEntry = doc.CreateElement("Selection");
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "目自動");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "目手動");
						elmEntry.AppendChild(elmChild);
				elm.AppendChild(elmEntry);


				elmEntry = doc.CreateElement("Selection");
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "口自動");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "口手動");
						elmEntry.AppendChild(elmChild);
				elm.AppendChild(elmEntry);


				elmEntry = doc.CreateElement("Selection");
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "通常");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "閉目");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "薄目");
						elmEntry.AppendChild(elmChild);
					// The extra eye labels join the eye-state selection, so they exclude the fixed
					// eye states and each other.
					for(int i = 0; i < eyecnt; i++)
					{
						elmChild = doc.CreateElement("Item");
							elmChild.SetAttribute("Trigger", this.EyeAddName[i]);
							elmEntry.AppendChild(elmChild);
					}
				elm.AppendChild(elmEntry);


				elmEntry = doc.CreateElement("Selection");
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "あ");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "ああ");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "ん");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "え");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "い");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "お");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "う");
						elmEntry.AppendChild(elmChild);
					elmChild = doc.CreateElement("Item");
						elmChild.SetAttribute("Trigger", "ぉ");
						elmEntry.AppendChild(elmChild);
					// The extra mouth labels join the mouth-shape selection in the same way.
					for(int i = 0; i < mouthcnt; i++)
					{
						elmChild = doc.CreateElement("Item");
							elmChild.SetAttribute("Trigger", this.MouthAddName[i]);
							elmEntry.AppendChild(elmChild);
					}
				elm.AppendChild(elmEntry);


				//---------------------------------------------------

				elm = doc.CreateElement("Mouths");
					// Assigning a new Mouths element to elm ends the Triggers work. The Default
					// entry points at "nn", and each Attach below maps a symbol string to one of
					// the short mouth image names written earlier.
					elmImage = doc.CreateElement("Default");
						elmImage.SetAttribute("imageName", "nn");
						elm.AppendChild(elmImage);

					// Symbols are written verbatim as attributes. A C# literal such as "h\\"
					// produces the single-backslash symbol h\ in the file.
					this.SetElement_Mouth(doc, elm, "a", "aa");
					this.SetElement_Mouth(doc, elm, "i", "i");
					this.SetElement_Mouth(doc, elm, "M", "u");
					this.SetElement_Mouth(doc, elm, "o", "o");

					this.SetElement_Mouth(doc, elm, "k'", "i");
					this.SetElement_Mouth(doc, elm, "g'", "i");
					this.SetElement_Mouth(doc, elm, "N'", "nn");
					this.SetElement_Mouth(doc, elm, "t'", "xo");
					this.SetElement_Mouth(doc, elm, "ts", "xo");
					this.SetElement_Mouth(doc, elm, "d'", "xo");
					this.SetElement_Mouth(doc, elm, "dz", "xo");
					this.SetElement_Mouth(doc, elm, "J", "nn");
					this.SetElement_Mouth(doc, elm, "h\\", "xo");
					this.SetElement_Mouth(doc, elm, "C", "xo");
					this.SetElement_Mouth(doc, elm, "p\\", "xo");
					this.SetElement_Mouth(doc, elm, "p\\'", "xo");
					this.SetElement_Mouth(doc, elm, "b'", "nn");
					this.SetElement_Mouth(doc, elm, "p'", "nn");
					this.SetElement_Mouth(doc, elm, "m'", "nn");

					// The table continues with more symbol strings, each mapped to one of a, aa,
					// e, i, nn, o, u or xo.
					this.SetElement_Mouth(doc, elm, "4", "u");
					this.SetElement_Mouth(doc, elm, "4'", "i");
					this.SetElement_Mouth(doc, elm, "N\\", "nn");
					this.SetElement_Mouth(doc, elm, "@", "aa");
					this.SetElement_Mouth(doc, elm, "V", "aa");
					this.SetElement_Mouth(doc, elm, "e", "e");
					this.SetElement_Mouth(doc, elm, "I", "i");
					this.SetElement_Mouth(doc, elm, "i:", "i");
					this.SetElement_Mouth(doc, elm, "{", "a");
					this.SetElement_Mouth(doc, elm, "O:", "o");
					this.SetElement_Mouth(doc, elm, "Q", "o");
					this.SetElement_Mouth(doc, elm, "U", "u");
					this.SetElement_Mouth(doc, elm, "u:", "u");
					this.SetElement_Mouth(doc, elm, "@r", "a");
					this.SetElement_Mouth(doc, elm, "eI", "e");
					this.SetElement_Mouth(doc, elm, "aI", "aa");
					this.SetElement_Mouth(doc, elm, "OI", "o");
					this.SetElement_Mouth(doc, elm, "@U", "o");
					this.SetElement_Mouth(doc, elm, "aU", "aa");
					this.SetElement_Mouth(doc, elm, "I@", "i");
					this.SetElement_Mouth(doc, elm, "e@", "e");
					this.SetElement_Mouth(doc, elm, "U@", "u");
					this.SetElement_Mouth(doc, elm, "O@", "o");
					this.SetElement_Mouth(doc, elm, "Q@", "a");
					this.SetElement_Mouth(doc, elm, "w", "xo");
					this.SetElement_Mouth(doc, elm, "j", "xo");
					this.SetElement_Mouth(doc, elm, "b", "nn");
					this.SetElement_Mouth(doc, elm, "d", "xo");
					this.SetElement_Mouth(doc, elm, "g", "xo");
					this.SetElement_Mouth(doc, elm, "bh", "nn");
					this.SetElement_Mouth(doc, elm, "dh", "o");
					this.SetElement_Mouth(doc, elm, "gh", "u");
					this.SetElement_Mouth(doc, elm, "dZ", "i");
					this.SetElement_Mouth(doc, elm, "v", "u");
					this.SetElement_Mouth(doc, elm, "D", "e");
					this.SetElement_Mouth(doc, elm, "z", "u");
					this.SetElement_Mouth(doc, elm, "Z", "i");
					this.SetElement_Mouth(doc, elm, "m", "nn");
					this.SetElement_Mouth(doc, elm, "n", "nn");
					this.SetElement_Mouth(doc, elm, "N", "nn");
					this.SetElement_Mouth(doc, elm, "r", "xo");
					this.SetElement_Mouth(doc, elm, "l", "u");
					this.SetElement_Mouth(doc, elm, "lO", "u");
					this.SetElement_Mouth(doc, elm, "p", "nn");
					this.SetElement_Mouth(doc, elm, "t", "u");
					this.SetElement_Mouth(doc, elm, "k", "xo");
					this.SetElement_Mouth(doc, elm, "ph", "nn");
					this.SetElement_Mouth(doc, elm, "th", "u");
					this.SetElement_Mouth(doc, elm, "kh", "u");
					this.SetElement_Mouth(doc, elm, "tS", "i");
					this.SetElement_Mouth(doc, elm, "f", "u");
					this.SetElement_Mouth(doc, elm, "T", "u");
					this.SetElement_Mouth(doc, elm, "s", "u");
					this.SetElement_Mouth(doc, elm, "S", "u");
					this.SetElement_Mouth(doc, elm, "h", "xo");

				// Mouths is the last child of the root, which completes the document before it is
				// written.
				elmSing.AppendChild(elm);

				// Overwrites any existing file at this path. On success a modal message box is
				// shown, so the call returns only after the user closes it.
				doc.Save(_filename);
				Logger.GetInstance().Write(LogLevel.Info, "RsiManager", string.Format("保存終了。"));
				MessageBox.Show("保存しました。",	"確認", MessageBoxButtons.OK, MessageBoxIcon.Information);

				return true;
			}		
			catch(Exception ex)
			{
				// Any exception while building or writing ends up here. That includes a null
				// single-image field reaching Replace. The result is a log entry, an error box and
				// false.
				Logger.GetInstance().ErrorWrite("AppManager", ex);
				MessageBox.Show("保存に失敗しました。",	"エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return false;
			}
		}

		/// <summary>
		/// Creates one Attach element with the given symbol and image name and appends it to the
		/// parent. The parent must belong to the same document, because XmlDocument rejects nodes
		/// created by another document.
		/// </summary>
		void SetElement_Mouth(XmlDocument _doc, XmlElement _elm, string _symbolname, string _imagename)
		{
			XmlElement elmWork = _doc.CreateElement("Attach");
			elmWork.SetAttribute("symbol", _symbolname);
			elmWork.SetAttribute("imageName", _imagename);
			_elm.AppendChild(elmWork);
		}



		#endregion


		#region close

		/// <summary>
		/// Releases nothing, since the class holds only strings; it lets callers use the class in a
		/// using block.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion


		#endregion
	}

}
