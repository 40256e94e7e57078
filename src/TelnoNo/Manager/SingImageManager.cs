/*
 * Produces the singer frame for a given playback time by walking one track's time-table units with
 * a cursor that only moves forward. Unit positions are converted from ticks to seconds with the
 * reader's GetSecondPerTime. The unit found decides the text and sound symbol passed to the
 * singer's root image, which is drawn into one bitmap reused on every call. prevTime and uniti
 * carry state between calls, so times are expected to rise; a smaller time than the last one
 * rewinds the cursor to the first unit.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using TelnoNo.Analyzer;
using static TelnoNo.Analyzer.TimeTable;
using static TelnoNo.Analyzer.TimeTable.Unit;
using TelnoNo.Singer;

namespace TelnoNo.Manager
{
    class SingImageManager : IDisposable
    {
        double prevTime;
        int uniti;
        IList<Unit> units;
        VSQReader vsq;
        Track track;
        SingerConfig singer;
        Image buffer;

        public SingImageManager(SingerConfig _singer, Track _track)
        {
            vsq = _track.Reader;
            singer = _singer;
            track = _track;
            units = track.GetTimeTable().GetUnits();
            prevTime = 0;
            uniti = 0;
            Size size = GetSize();
            // One bitmap sized by the singer is reused and returned by every GetImage call, so
            // callers see it change on the next call. It is released in Dispose.
            buffer = new Bitmap(size.Width, size.Height);
        }

        public Size GetSize()
        {
            return singer.GetSize();
        }

        public Image GetImage(double _time)
        {
            bool slow = true;

            Unit unit = null;
            if (prevTime > _time) {
                prevTime = _time;
                uniti = 0;
            }
            // A time of zero or less skips the scan and leaves unit null, which draws the idle
            // root image.
            while (_time > 0 && uniti < units.Count) {
                unit = units[uniti];
                double secondPerTime = vsq.GetSecondPerTime();
                double start = unit.Time * secondPerTime;
                double end = (unit.Time + unit.Length) * secondPerTime;
                double head = (unit.Time + unit.Length / 8d) * secondPerTime;
                // A pause that has not ended yet, or a gap before the next unit, stops the scan
                // without advancing, so that unit is tested again on the next frame.
                if (unit.Type == UnitType.Pause && _time <= end) {
                    unit = null;
                    break;
                }
                if (_time < start) {
                    unit = null;
                    break;
                }
                if (start <= _time && _time <= end) {
                    // The first symbol is used only for units longer than 0.3 s while time is
                    // within their first eighth. For Time 480, Length 960 and 0.5/480 s per tick:
                    // start 0.5, end 1.5, head 0.625. At 0.6 s that gives line[0]; at 1.0 s it
                    // gives line[1], if there is one.
                    slow = end - start > 0.3 && (start <= _time && _time <= head);
                    break;
                }
                uniti++;
                if (uniti >= units.Count) {
                    unit = null;
                    break;
                }
            }

            using (Graphics graphics = Graphics.FromImage(buffer)) {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                graphics.Clear(Color.Transparent);
                SingerImageBase root = singer.GetRootImage();

                if (unit == null) {
                    root.SetTime(_time, null, null);
                    // Drawing at the negated center puts the root image's Center point at the
                    // bitmap origin.
                    graphics.DrawImage(root.GetImage(), -root.Center.X, -root.Center.Y);
                }
                else {
                    string[] line = unit.Sound.Split(' ');
                    string symbol;
                    if (line.Length == 1 || slow) {
                        symbol = line[0];
                    }
                    else {
                        symbol = line[1];
                    }
                    root.SetTime(_time, unit.Text, symbol);
                    graphics.DrawImage(root.GetImage(), -root.Center.X, -root.Center.Y);
                }
            }

            prevTime = _time;
            return buffer;
        }

        public VSQReader VSQReader
        {
            get { return vsq; }
        }

        public SingerConfig Config
        {
            get { return singer; }
        }

        public void Dispose()
        {
            buffer.Dispose();
        }
    }
}
