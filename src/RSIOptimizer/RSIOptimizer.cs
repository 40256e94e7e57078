/*
 * Trims the transparent border off each image a config lists, then rewrites the config to match.
 * Practice resolves each Image element's path and gets the box of non-transparent pixels from
 * CalculateSize. It overwrites the file with only that box, then writes the box's size and a
 * shifted center back into the element. Two dictionaries keyed by resolved path share the crop
 * offset and size, so a file listed twice is cropped once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;

namespace RSIOptimizer
{
    /// <summary>
    /// RSIオプティマイザ
    /// </summary>
    static class RSIOptimizer
    {
        /// <summary>
        /// 最適化する
        /// </summary>
        /// <param name="_filepath">Configファイルパス</param>
        public static void Practice(string _filepath)
        {
            // Configのある場所
            string basedir = Path.GetDirectoryName(_filepath);

            // ファイルパス => 切り落とされたレイアウトの位置
            Dictionary<string, Point> offsetDic = new Dictionary<string, Point>();

            // ファイルパス => パディング込みのサイズ
            Dictionary<string, Size> sizeDic = new Dictionary<string, Size>();

            // Configファイルを開く
            XmlDocument doc = new XmlDocument();
            // The config is loaded once and saved after the loop, also when an exception stops
            // it, so it holds the sizes and centers of the images already cropped.
            doc.Load(_filepath);
            // Collects every element named Image at any depth, in document order.
            XmlNodeList xmlImageList = doc.GetElementsByTagName("Image");

            try
            {
                foreach (XmlNode xmlImage in xmlImageList)
                {
                    // Elements without a name attribute are left untouched.
                    if ((xmlImage is XmlElement) && (xmlImage.Attributes["name"] != null))
                    {
                        string name = xmlImage.Attributes["name"].Value;
                        // The path attribute is resolved against the config's folder; with no path
                        // attribute the element fails the check below and is skipped.
                        string path = (xmlImage.Attributes["path"] == null ? null : Path.Combine(basedir, xmlImage.Attributes["path"].Value));

                        // ファイルが見つかった
                        if ((path != null) && File.Exists(path))
                        {
                            Size size;
                            Point center;

                            // サイズを取得
                            try
                            {
                                // A missing or malformed size attribute throws here and falls back
                                // to an empty Size; the parsed value is replaced below in every
                                // branch that uses it.
                                string sizeAttr = xmlImage.Attributes["size"].Value;
                                string[] sizeAttrs = sizeAttr.Split(",".ToCharArray());
                                size = new Size(int.Parse(sizeAttrs[0]), int.Parse(sizeAttrs[1]));
                            }
                            catch
                            {
                                size = new Size();
                            }

                            // 中心位置を取得
                            try
                            {
                                // With no center attribute, Split on null throws and the catch
                                // leaves the center at (0, 0).
                                string centerAttr = xmlImage.Attributes["center"] == null ? null : xmlImage.Attributes["center"].Value;
                                string[] centerAttrs = centerAttr.Split(",".ToCharArray());
                                center = new Point(int.Parse(centerAttrs[0]), int.Parse(centerAttrs[1]));
                            }
                            catch
                            {
                                center = new Point();
                            }

                            // すでに最適化済みの画像なら、アトリビュート調整だけ
                            if (offsetDic.ContainsKey(path))
                            {
                                // 中心座標のオフセットは、レイアウト装飾オフセットを差し引く
                                Point offset = offsetDic[path];
                                // The file on disk was already cropped for an earlier element, so
                                // the cached size is used and only this element's center is
                                // shifted.
                                size = sizeDic[path];
                                // Example: a center of (50, 40) with an offset of (10, 5) becomes
                                // (40, 35), the same pixel in the cropped image.
                                center.X -= offset.X;
                                center.Y -= offset.Y;
                            }
                            // 最適化を行う
                            else
                            {
                                Bitmap srcBmp = null;

                                // Copying into a second Bitmap and disposing the one opened from
                                // the file releases the file, which the Save back to the same path
                                // below needs.
                                using (Bitmap bmpTemp = new Bitmap(path))
                                    srcBmp = new Bitmap(bmpTemp);

                                // 最適なサイズを計算する
                                Rectangle? cropRect = CalculateSize(srcBmp);

                                // サイズ計算に失敗したら、この画像は無視
                                if (!cropRect.HasValue)
                                {
                                    // A fully transparent image yields no rectangle. The file and
                                    // this element's attributes stay as they are, and nothing is
                                    // cached, so another element with the same path repeats the
                                    // scan.
                                    srcBmp.Dispose();
                                    continue;
                                }

                                // 中心座標の調整を行う
                                center.X = center.X - cropRect.Value.X;
                                center.Y = center.Y - cropRect.Value.Y;

                                // サイズ調整
                                size.Width = cropRect.Value.Width;
                                size.Height = cropRect.Value.Height;

                                // キャッシュに保存
                                offsetDic.Add(path, cropRect.Value.Location);
                                // Both entries are cached before the file is rewritten, so they
                                // are present even if drawing or saving then throws.
                                sizeDic.Add(path, size);

                                // 新しくレイアウトされた画像を作成
                                using (srcBmp)
                                using (Bitmap dstBmp = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
                                {
                                    using (Graphics g = Graphics.FromImage(dstBmp))
                                    {
                                        // 初期化
                                        g.Clear(Color.Transparent);
                                        // Copies the crop box unscaled to the origin of a bitmap
                                        // that has exactly the box's size.
                                        g.DrawImage(srcBmp, new Rectangle(0, 0, dstBmp.Width, dstBmp.Height), cropRect.Value, GraphicsUnit.Pixel);
                                    }
                                    // 保存
                                    dstBmp.Save(path);
                                }
                            }

                            // 変更したサイズを、Configに反映
                            if (xmlImage.Attributes["size"] == null)
                            {
                                XmlAttribute xmlAttrSize = doc.CreateAttribute("size");
                                // Written as "W, H" with a space; int.Parse accepts the leading
                                // space, so the size parsing above reads this value back on a
                                // later run.
                                xmlAttrSize.Value = string.Format("{0}, {1}", size.Width.ToString(), size.Height.ToString());

                                // Prepend makes the new attribute the element's first.
                                xmlImage.Attributes.Prepend(xmlAttrSize);
                            }
                            else
                            {
                                xmlImage.Attributes["size"].Value = string.Format("{0}, {1}", size.Width.ToString(), size.Height.ToString());
                            }

                            // 変更した中心位置を、Configに反映
                            if (xmlImage.Attributes["center"] == null)
                            {
                                XmlAttribute xmlAttrCenter = doc.CreateAttribute("center");
                                xmlAttrCenter.Value = string.Format("{0}, {1}", center.X.ToString(), center.Y.ToString());

                                // Prepended after size, so when both were missing, center ends up
                                // before size.
                                xmlImage.Attributes.Prepend(xmlAttrCenter);
                            }
                            else
                            {
                                xmlImage.Attributes["center"].Value = string.Format("{0}, {1}", center.X.ToString(), center.Y.ToString());
                            }
                        }
                    }
                }
            }
            finally
            {
                // Configを保存
                doc.Save(_filepath);
            }
        }

        /// <summary>
        /// 余剰部分がないサイズを取得する
        /// </summary>
        /// <param name="_bmp">Bitmap</param>
        /// <returns>サイズ</returns>
        static Rectangle? CalculateSize(Bitmap _bmp)
        {
            // -1 marks that no opaque pixel has been seen yet; the first one found sets all four
            // bounds.
            int left = -1, top = -1, right = -1, bottom = -1;

            // Every pixel is read with GetPixel, so the cost grows with width times height.
            for (int x = 0; x < _bmp.Width; x++)
            {
                for (int y = 0; y < _bmp.Height; y++)
                {
                    Color col = _bmp.GetPixel(x, y);

                    // 不透明 ?
                    if (col.A > 0)
                    {
                        // Any alpha above zero, even a nearly transparent pixel, widens the box to
                        // include it.
                        if ((left < 0) || (left > x))
                            left = x;
                        if ((top < 0) || (top > y))
                            top = y;

                        if ((right < 0) || (right < x))
                            right = x;
                        if ((bottom < 0) || (bottom < y))
                            bottom = y;
                    }
                }
            }

            // Bounds are inclusive, hence +1: opaque pixels spanning x 2 to 5 give a width of 4.
            int width = right - left + 1;
            int height = bottom - top + 1;

            // With no opaque pixel all bounds stay -1 and null is returned; otherwise width and
            // height are at least 1.
            if (left < 0 || top < 0 || right < 0 || bottom < 0 || width < 0 || height < 0)
                return null;

            return new Rectangle(left, top, width, height);
        }
    }
}
