/*
 * Checks the unit conversion helpers and the matrix rectangle transform against hand-worked
 * values, each compared to nine decimal places.
 */
using System;
using EvvoDex.Core.Common;
using Xunit;

// WinForms windows, Drawing.Instance and the registered document types are shared: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WidePrint.Tests
{
    public class CoreCommonTests
    {
        [Fact]
        public void UnitTypeConverter_ConvertsBetweenUnitsAndPixels()
        {
            // ToValue takes the target unit first, then the source unit and the value. One inch is
            // 25.4 mm, 72 points or 300 Document units, 72 points make 1440 twips, and 2.54 mm is
            // 10 hundredths of an inch.
            Assert.Equal(25.4, UnitTypeConverter.ToValue(UnitType.Millimeter, UnitType.Inch, 1), 9);
            Assert.Equal(72, UnitTypeConverter.ToValue(UnitType.Point, UnitType.Inch, 1), 9);
            Assert.Equal(300, UnitTypeConverter.ToValue(UnitType.Document, UnitType.Inch, 1), 9);
            Assert.Equal(1440, UnitTypeConverter.ToValue(UnitType.Twips, UnitType.Point, 72), 9);
            Assert.Equal(10, UnitTypeConverter.ToValue(UnitType.HundredthInch, UnitType.Millimeter, 2.54), 9);
            // pixels at a dpi, both ways
            Assert.Equal(25.4, UnitTypeConverter.ToValue(UnitType.Millimeter, 300d, 300), 9);
            // The overload that starts with the dpi turns a length into pixels, so 1 inch at 600
            // dpi is 600. The line above goes the other way: 300 px at 300 dpi is one inch, or
            // 25.4 mm.
            Assert.Equal(600, UnitTypeConverter.ToValue(600d, UnitType.Inch, 1), 9);
            // Horizontal and vertical dpi are separate: x and width are divided by 200, y and
            // height by 100.
            RectD r = UnitTypeConverter.ToRect(UnitType.Inch, 200d, 100d, new RectD(200, 100, 400, 50));
            Assert.Equal(new RectD(1, 1, 2, 0.5), r);
        }

        [Fact]
        public void Matrix_RotatedRectangle_GivesNormalisedBounds()
        {
            // Rotating 90 degrees maps (x, y) to (-y, x), so the corners span x -10..0 and y
            // 0..20. Transform returns their axis-aligned bounds with a positive width and height.
            Matrix m = new Matrix(1, 0, 0, 1, 0, 0);
            m.Rotate(90);
            RectD r = m.Transform(new RectD(0, 0, 20, 10));
            Assert.Equal(-10, r.X, 9);
            Assert.Equal(0, r.Y, 9);
            Assert.Equal(10, r.Width, 9);
            Assert.Equal(20, r.Height, 9);
        }
    }
}
