using System.IO;
using UnityEngine;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class CurveTests
    {
        static LabObjectCurve Recorded()
        {
            var curve = new LabObjectCurve { strX = "t", strY = "v", fScaleX = 2f, colBG = Color.black, strShowWhere = "Canvas", anchoredPosition = new Vector2(10f, 20f) };
            var line = new LabObjectCurve.Curve { strShowName = "v-t", strDataSourceType = LabObjectCurve.Curve.DATA_UPDATE, strNameX = "t", strNameY = "v", strDrawType = LabObjectCurve.Curve.DRAW_LINES, colFront = Color.red, isShow = true };
            for (int i = 0; i < 3; i++)
                line.curveDatas.Add(new LabObjectCurve.Curve.CurveData { fTime = i * 0.1f, fDataX = i, fDataY = i * i });
            curve.curves.Add(line);
            return curve;
        }

        [Fact]
        public void ARecordedCurveSavesAndLoadsWithItsPoints()
        {
            var stream = new MemoryStream();
            Recorded().SubSave(new BinaryWriter(stream));
            stream.Position = 0;
            var loaded = new LabObjectCurve();
            loaded.SubLoad(new BinaryReader(stream));

            Assert.Equal(stream.Length, stream.Position);
            Assert.Equal("v", loaded.strY);
            Assert.Equal(new Vector2(10f, 20f), loaded.anchoredPosition);
            var line = Assert.Single(loaded.curves);
            Assert.Equal("v-t", line.strShowName);
            Assert.Equal(Color.red, line.colFront);
            Assert.Equal(3, line.curveDatas.Count);
            Assert.Equal(4f, line.curveDatas[2].fDataY);
            Assert.Equal(0.2f, line.curveDatas[2].fTime);
        }

        [Fact]
        public void ACopyKeepsItsOwnPoints()
        {
            var source = Recorded();
            var copy = new LabObjectCurve();
            copy.SubCopy(source);
            source.curves[0].curveDatas.Add(new LabObjectCurve.Curve.CurveData { fDataX = 9f });

            Assert.Equal(3, copy.curves[0].curveDatas.Count);
            Assert.Equal(2f, copy.curves[0].curveDatas[2].fDataX);
        }
    }
}
