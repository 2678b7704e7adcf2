namespace De.Lantavo.GraphicsEngine.Tests
{
    using De.Lantavo.Common.Model;

    using Xunit;

    public class FileReadSetupTests
    {
        private static LantavoMillimeterRectangle Crop()
        {
            var rectangle = new LantavoMillimeterRectangle();
            rectangle.Position.Left = 10;
            rectangle.Position.Top = 20;
            rectangle.Size.Width = 25.4;
            rectangle.Size.Height = 50.8;
            return rectangle;
        }

        private static LantavoResolution Dpi(double dpi)
        {
            return new LantavoResolution { HorizontalDpi = dpi, VerticalDpi = dpi };
        }

        [Fact]
        public void RasterPreviewReadsTheCroppedPage()
        {
            var preview = new LantavoGffCommandParameterPreview(
                LantavoGffCommandPriority.High, "scan.tif", LantavoFileType.Raster, LantavoImageDataFormat.Tiff, 2,
                Crop(), null, 100, 200, "out.pgf", Dpi(300), null);

            Assert.Equal(
                "/in=(/name=scan.tif) \n/reader=(/type=tif /index=2 /cut_x=118 /cut_y=236 /cut_len=300 /cut_lin=600  /ignore_unpack_errors)\n",
                LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(preview));
        }
    }
}
