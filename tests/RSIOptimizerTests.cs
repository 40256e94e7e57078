/*
 * Checks that RSIOptimizer.Practice crops each image in a singer config to its drawn area and
 * rewrites its size and center. A file shared by two entries is cropped once, an entry whose file
 * is missing is left as written, and crops made before a failing image stay in the config.
 */
using System.Drawing;
using System.IO;
using System.Xml;
using Xunit;

namespace TelnoNo.Tests
{
	public class RSIOptimizerTests
	{
		[Fact]
		public void SharedImageIsCroppedOnceAndMissingOneKept()
		{
			string dir = TestFiles.NewFolder();
			using (Bitmap bmp = new Bitmap(40, 30))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.Transparent);
					// The only drawn area is 8x6 at (10, 5), so that rectangle is the crop.
					g.FillRectangle(Brushes.Red, 10, 5, 8, 6);
				}
				bmp.Save(Path.Combine(dir, "a.png"));
				bmp.Save(Path.Combine(dir, "c.png"));
			}
			string config = Path.Combine(dir, "config.xml");
			File.WriteAllText(config,
				"<SingerConfig><Images>" +
				"<Image name=\"one\" path=\"a.png\" size=\"40,30\" center=\"20,15\"/>" +
				"<Image name=\"two\" path=\"a.png\" size=\"40,30\" center=\"12,6\"/>" +
				"<Image name=\"gone\" path=\"none.png\" size=\"40,30\" center=\"1,2\"/>" +
				"</Images></SingerConfig>");

			RSIOptimizer.RSIOptimizer.Practice(config);

			using (Bitmap cropped = new Bitmap(Path.Combine(dir, "a.png")))
			{
				Assert.Equal(new Size(8, 6), cropped.Size);
				Assert.Equal(Color.Red.ToArgb(), cropped.GetPixel(0, 0).ToArgb());
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(config);
			XmlNodeList images = doc.GetElementsByTagName("Image");
			Assert.Equal("8, 6", images[0].Attributes["size"].Value);
			// Each center moves by the crop origin: (20, 15) minus (10, 5) gives (10, 10), and
			// (12, 6) gives (2, 1). Rewritten values use ", " as the separator.
			Assert.Equal("10, 10", images[0].Attributes["center"].Value);
			Assert.Equal("8, 6", images[1].Attributes["size"].Value);
			Assert.Equal("2, 1", images[1].Attributes["center"].Value);
			Assert.Equal("40,30", images[2].Attributes["size"].Value);
			Assert.Equal("1,2", images[2].Attributes["center"].Value);

			// A later image that can't be read stops the run; the config still holds the crop made before it.
			File.WriteAllText(Path.Combine(dir, "bad.png"), "not an image");
			File.WriteAllText(config, "<SingerConfig><Images><Image name=\"c\" path=\"c.png\" size=\"40,30\" center=\"20,15\"/>" +
				"<Image name=\"bad\" path=\"bad.png\" size=\"40,30\"/></Images></SingerConfig>");
			// c.png is cropped before bad.png throws.
			Assert.ThrowsAny<System.Exception>(() => RSIOptimizer.RSIOptimizer.Practice(config));
			doc.Load(config);
			Assert.Equal("8, 6", doc.GetElementsByTagName("Image")[0].Attributes["size"].Value);
		}
	}
}
