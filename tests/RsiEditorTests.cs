/*
 * Tests RsiManager from the RSI editor. A config with extra eye and mouth slots, written with
 * TestFiles.SaveRsi, must load back with every field equal and must declare every trigger it uses.
 * Load must also refuse a file that lacks any one of Title, Size, RootImageName or Images.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TelnoNo.RsiEditor;
using Xunit;

namespace TelnoNo.Tests
{
	public class RsiEditorTests
	{
		[Fact]
		public void SavedFileWithExtraEyesAndMouthsLoadsBack()
		{
			string file = Path.Combine(TestFiles.NewFolder(), "config.xml");
			RsiManager rsi = new RsiManager();
			rsi.Eshi = "テスト";
			rsi.BaseWidth = "64";
			rsi.BaseHeight = "48";
			rsi.Base = "img\\base.png";
			rsi.EyeNormal = "en.png"; rsi.EyeThin = "et.png"; rsi.EyeClose = "ec.png";
			rsi.MouthA = "a.png"; rsi.MouthI = "i.png"; rsi.MouthU = "u.png"; rsi.MouthE = "e.png";
			rsi.MouthO = "o.png"; rsi.MouthN = "n.png"; rsi.MouthXo = "xo.png"; rsi.MouthAa = "aa.png";
			rsi.EyeAddName[0] = "ウインク"; rsi.EyeAdd[0] = "img\\wink.png";
			rsi.EyeAddName[1] = "上"; rsi.EyeAdd[1] = "up.png";
			rsi.MouthAddName[0] = "笑"; rsi.MouthAdd[0] = "smile.png";

			Assert.True(TestFiles.SaveRsi(rsi, file));
			// Every trigger that a part or a selection names, the extra eyes' and mouths' too, is a Trigger of the file.
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// Collects the values of the nodes matched by an XPath into a set, so the trigger
			// names can be compared with a subset check.
			HashSet<string> Values(string _xpath) => new HashSet<string>(doc.SelectNodes(_xpath).Cast<XmlNode>().Select(n => n.Value));
			Assert.Subset(Values("//Triggers/Trigger/@name"), Values("//@trigger | //Item/@Trigger"));

			RsiManager back = new RsiManager();
			Assert.True(back.Load(file));
			// The extra name and path arrays are added after the fixed fields, so the slots left
			// unset are compared too.
			string[] Fields(RsiManager m) => new[] { m.Eshi, m.BaseWidth, m.BaseHeight, m.Base, m.EyeNormal, m.EyeThin, m.EyeClose,
				m.MouthA, m.MouthI, m.MouthU, m.MouthE, m.MouthO, m.MouthN, m.MouthXo, m.MouthAa }
				.Concat(m.EyeAddName).Concat(m.EyeAdd).Concat(m.MouthAddName).Concat(m.MouthAdd).ToArray();
			Assert.Equal(Fields(rsi), Fields(back));
		}

		[Fact]
		public void FileMissingTitleSizeRootImageNameOrImagesIsRefused()
		{
			string dir = TestFiles.NewFolder();
			string[] parts = { "<Title>t</Title>", "<Size>64,48</Size>", "<RootImageName>root</RootImageName>",
				"<Images><Image name=\"base\" path=\"b.png\"/></Images>" };
			// A value of -1 for left keeps all four parts, and only that file may load; 0 to 3
			// each drop one part.
			for (int left = -1; left < parts.Length; left++)
			{
				string file = Path.Combine(dir, left + ".xml");
				File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><SingerConfig>" + string.Concat(parts.Where((p, i) => i != left)) + "</SingerConfig>");
				Assert.Equal(left == -1, new RsiManager().Load(file));
			}
		}
	}
}
