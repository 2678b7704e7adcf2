/*
 * Tests that BelriVoFactory falls back to the engine in the LantavoManagedCore assembly and builds
 * the client process path from its static engine folder, that a core's events come back in a fixed
 * order and that scanner status arguments survive a BinaryFormatter round trip. The rest check the
 * command types: how LantavoGffCommand sorts and matches scanner commands, what the histogram and
 * print-entry parameters copy from a LantavoPrintObject, and which argument name each constructor
 * reports when given null. Most tests build their input through PrintObject, so its file name,
 * page index and resolutions reappear in the expected values.
 */
namespace De.Lantavo.GraphicsEngine.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;

    using De.Lantavo.Common.Model;

    using Xunit;

    public class EngineJobTests
    {
        /// <summary>
        /// Builds a print object on "plan.pdf", page index 3, at 600 × 300 dpi with a zero-size
        /// area rectangle. Only the id and the position in millimetres vary, so the histogram test
        /// can expect page 3 and the print-entry test can turn millimetres into pixels at these two
        /// resolutions.
        /// </summary>
        private static LantavoPrintObject PrintObject(long id, double leftMm, double topMm)
        {
            return new LantavoPrintObject
            {
                Id = id,
                CoreDetail = new LantavoFileDetail { LocalFileName = "plan.pdf" },
                PageDetail = new LantavoPageDetail { PageIndex = 3 },
                FileType = LantavoFileType.Pdf,
                ImageDataFormat = LantavoImageDataFormat.AutoDetect,
                AreaRectangle = new LantavoMillimeterRectangle(),
                PrintPosition = new LantavoMillimeterPosition { Left = leftMm, Top = topMm },
                PrintResolution = new LantavoResolution { HorizontalDpi = 600, VerticalDpi = 300 }
            };
        }

        /// <summary>
        /// All three names must give a factory whose type lives in the LantavoManagedCore assembly:
        /// no name, a file that does not exist, and a name the test treats as not yielding an
        /// engine factory.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("missing-engine.dll")]
        [InlineData("Lantavo.GraphicsEngine.dll")]
        public void AFactoryComesFromTheDefaultEngineWhenNoneOrABrokenOneIsConfigured(string engineName)
        {
            var factory = BelriVoFactory.CreateGraphicsEngineFactory(engineName, false);

            Assert.Equal("LantavoManagedCore", factory.GetType().Assembly.GetName().Name);
            // A non-null core also shows that the factory can be used, not just created.
            Assert.NotNull(factory.CreateGraphicsEngineCoreInstance("test", 1));
        }

        /// <summary>
        /// With a folder the executable name is joined to it; with a null folder the path is the
        /// bare file name.
        /// </summary>
        [Theory]
        [InlineData("engine", "engine/LantavoGraphicsEngineClient.exe")]
        [InlineData(null, "LantavoGraphicsEngineClient.exe")]
        public void ClientProcessPathLiesInTheEngineFolder(string folder, string expected)
        {
            var old = BelriVoFactory.GraphicsEngineFolder;
            // GraphicsEngineFolder is static and shared by every caller, so the test sets it for
            // itself and restores it afterwards.
            BelriVoFactory.GraphicsEngineFolder = folder;
            try
            {
                // The expected path is written with '/' and converted to the platform separator,
                // so the same data works on Windows and Unix.
                Assert.Equal(expected.Replace('/', Path.DirectorySeparatorChar), BelriVoFactory.ClientProcessPath());
            }
            finally
            {
                // Restoring in finally keeps a failed assertion from leaving the folder changed
                // for later tests.
                BelriVoFactory.GraphicsEngineFolder = old;
            }
        }

        /// <summary>
        /// Runs three calls on one core and records every event as a string, so the final assertion
        /// fixes both the content and the order of the events.
        /// </summary>
        [Fact]
        public void CommandsRunOnTheEngineCoreAndTheirEventsComeBack()
        {
            var core = BelriVoFactory.CreateGraphicsEngineFactory(null, false).CreateGraphicsEngineCoreInstance("test", 1);
            var events = new List<string>();

            // LogFile is set by the object initializer after the constructor runs; the expected
            // "size.log" in the init event shows that the value set later still reaches the
            // handler.
            var sizeDetect = new LantavoGffCommandParameterSizeDetect(
                LantavoGffCommandPriority.Low, "plan.pdf", false, false, "tag",
                (s, e) => events.Add("init " + e.FileDetail.LocalFileName + " " + e.Tag + " " + e.LogFile),
                (s, e) => events.Add("finished " + e.Tag),
                (s, e) => events.Add("page " + e.IndexWithinPageDetails + " " + e.Tag)) { LogFile = "size.log" };
            // The handlers are read back from the parameter object and passed in separately, so
            // the core raises exactly the lambdas given to the constructor.
            core.GetFileDetail(sizeDetect, sizeDetect.SizeDetectInitEventHandler, sizeDetect.SizeDetectFinishedEventHandler, sizeDetect.SizeDetectPageFinishedEventHandler);

            var preview = new LantavoGffCommandParameterPreview(
                LantavoGffCommandPriority.High, "plan.pdf", LantavoFileType.Pdf, LantavoImageDataFormat.AutoDetect, 0,
                new LantavoMillimeterRectangle(), null, 10, 10, "preview.pgf", new LantavoResolution(), null);
            // A data width of 4 makes the core raise a format event with 4 bytes per line and one
            // 4-byte block flagged as the end of data, between progress 0 and progress 1.
            core.CreatePreviewByFile(
                preview,
                (s, e) => events.Add("progress " + e.Progress),
                4,
                (s, e) => events.Add("data " + e.Data.Length + " " + e.EndOfData),
                (s, e) => events.Add("format " + e.DataFormat.BytesPerLine));

            var entries = new[]
            {
                new LantavoCommandParameterPrintEntry("setup 1", PrintObject(7, 0, 0)),
                new LantavoCommandParameterPrintEntry("setup 2", PrintObject(9, 0, 0))
            };
            var print = new LantavoGffCommandParameterPrint(LantavoGffCommandPriority.Medium, entries, "out", null, null, null);
            // The progress handler is null. The core's Raise invokes it with ?. and so skips it,
            // and only the two cost events appear, one per entry in input order.
            core.RunGraphicsEnginePrint(print, (s, e) => events.Add("cost " + e.PrintObjectId), null);

            // xUnit compares the array and the list element by element, so any change in order
            // fails the test just as a change in content does.
            Assert.Equal(
                new[]
                {
                    "init plan.pdf tag size.log", "page 0 tag", "finished tag",
                    "progress 0", "format 4", "data 4 True", "progress 1",
                    "cost 7", "cost 9"
                },
                events);
        }

        /// <summary>
        /// The event arguments must round-trip through BinaryFormatter, which only works when the
        /// types are marked serializable. That is what passing them by value into another
        /// application domain needs.
        /// </summary>
        [Fact]
        public void ScannerStatusEventsCanCrossToAnotherApplicationDomain()
        {
            var core = BelriVoFactory.CreateGraphicsEngineFactory(null, false).CreateGraphicsEngineCoreInstance("test", 1);
            LantavoScannerStatusEventArgs received = null;
            core.ScannerStatusReceived += (s, e) => received = e;

            // RunInitScanner raises ScannerStatusReceived before it returns, so received is
            // already set when it is serialized.
            core.RunInitScanner("general", "scanner", "job");

            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, received);
                stream.Position = 0;
                // The status must survive deserialization, not only the outer arguments.
                Assert.NotNull(((LantavoScannerStatusEventArgs)new BinaryFormatter().Deserialize(stream)).Status);
            }
        }

        /// <summary>
        /// Priority decides first, then a higher JobRank comes first within the same priority.
        /// Trace: the two High commands (rank 2 id 4, rank 1 id 2), then Medium (id 3), then Low
        /// (id 1); Low's rank 5 does not lift it above Medium.
        /// </summary>
        [Fact]
        public void CommandsSortByPriorityThenByHigherJobRank()
        {
            // The id given to the command is what ReferenceId returns, which the assertion below
            // relies on.
            LantavoGffCommand Command(LantavoGffCommandPriority priority, double rank, long id)
            {
                var parameter = new LantavoGffCommandParameter(LantavoGffCommandType.GeneralEngineCall, priority, null, null) { JobRank = rank };
                return new LantavoGffCommand(parameter, id);
            }

            var commands = new List<LantavoGffCommand>
            {
                Command(LantavoGffCommandPriority.Low, 5, 1),
                Command(LantavoGffCommandPriority.High, 1, 2),
                Command(LantavoGffCommandPriority.Medium, 1, 3),
                Command(LantavoGffCommandPriority.High, 2, 4)
            };
            // List.Sort is not stable, but no two commands here tie, so the order is fully
            // determined.
            commands.Sort();

            Assert.Equal(new long[] { 4, 2, 3, 1 }, commands.ConvertAll(c => c.ReferenceId));
            // Any command compares greater than null, as IComparable expects.
            Assert.Equal(1, commands[0].CompareTo(null));
        }

        /// <summary>
        /// A match needs both a LantavoGffCommandParameterScanner and the same scanner command. A
        /// plain parameter of type ScannerCommand never matches, because it carries no scanner
        /// command.
        /// </summary>
        [Fact]
        public void IsScannerCommandComparesTheScannerCommandOfScannerParametersOnly()
        {
            var scanner = new LantavoGffCommand(
                new LantavoGffCommandParameterScanner(LantavoGffCommandPriority.High, LantavoScannerCommand.StopScanner, null, null, null, null, null), 1);
            var other = new LantavoGffCommand(
                new LantavoGffCommandParameter(LantavoGffCommandType.ScannerCommand, LantavoGffCommandPriority.High, null, null), 2);

            Assert.True(scanner.IsScannerCommand(LantavoScannerCommand.StopScanner));
            Assert.False(scanner.IsScannerCommand(LantavoScannerCommand.InitScanner));
            Assert.False(other.IsScannerCommand(LantavoScannerCommand.StopScanner));
            // A null parameter is rejected at construction and reported as "commandParameter".
            Assert.Equal("commandParameter", Assert.Throws<ArgumentNullException>(() => new LantavoGffCommand(null, 1)).ParamName);
        }

        /// <summary>
        /// The histogram parameter takes its input file, file type, image format, page index and
        /// area from the print object and the resolution from its own argument.
        /// </summary>
        [Fact]
        public void AHistogramReadsTheFileAndAreaOfItsPrintObject()
        {
            var printObject = PrintObject(7, 0, 0);
            var resolution = new LantavoResolution { HorizontalDpi = 50, VerticalDpi = 50 };

            var histogram = new LantavoGffCommandParameterHistogram(LantavoGffCommandPriority.Low, printObject, resolution, null, null);

            // Comparing two object arrays in one assertion reports every mismatched field at once.
            // IccString and FilterString are expected to be empty strings, not null, and the
            // command type is set by the constructor.
            Assert.Equal(
                new object[] { "plan.pdf", LantavoFileType.Pdf, LantavoImageDataFormat.AutoDetect, 3, printObject.AreaRectangle, resolution, string.Empty, string.Empty, LantavoGffCommandType.HistogramGeneration },
                new object[] { histogram.InputFile, histogram.FileType, histogram.ImageDataFormat, histogram.PageIndex, histogram.Rectangle, histogram.Resolution, histogram.IccString, histogram.FilterString, histogram.CommandType });
        }

        /// <summary>
        /// Millimetres become pixels at the object's own resolution: 25.4 mm is one inch, which
        /// gives 600 at 600 dpi; 12.7 mm is half an inch, which gives 150 at 300 dpi.
        /// </summary>
        [Fact]
        public void APrintEntryPlacesItsPrintObjectInPixelsAtTheObjectsResolution()
        {
            var entry = new LantavoCommandParameterPrintEntry("setup", PrintObject(7, 25.4, 12.7));

            Assert.Equal(new long[] { 7, 600, 150 }, new[] { entry.PrintObjectId, entry.PrintPosition.Left, entry.PrintPosition.Top });
        }

        /// <summary>
        /// Each call leaves out exactly one required argument, so the reported ParamName identifies
        /// which check fired.
        /// </summary>
        [Fact]
        public void MissingArgumentsAreNamed()
        {
            var rectangle = new LantavoMillimeterRectangle();
            var resolution = new LantavoResolution();

            Assert.Equal("printObject", Assert.Throws<ArgumentNullException>(() => new LantavoGffCommandParameterHistogram(LantavoGffCommandPriority.Low, null, resolution, null, null)).ParamName);
            Assert.Equal("resolution", Assert.Throws<ArgumentNullException>(() => new LantavoGffCommandParameterHistogram(LantavoGffCommandPriority.Low, PrintObject(1, 0, 0), null, null, null)).ParamName);
            Assert.Equal("printObject", Assert.Throws<ArgumentNullException>(() => new LantavoCommandParameterPrintEntry("setup", null)).ParamName);
            Assert.Equal("inputEntries", Assert.Throws<ArgumentNullException>(() => new LantavoGffCommandParameterPrint(LantavoGffCommandPriority.Low, null, "out", null, null, null)).ParamName);
            // In the two preview cases the other argument is supplied each time, so resolution and
            // rectangle are each shown to be checked on their own.
            Assert.Equal("resolution", Assert.Throws<ArgumentNullException>(() => new LantavoGffCommandParameterPreview(LantavoGffCommandPriority.Low, "f", LantavoFileType.Raster, LantavoImageDataFormat.Tiff, 0, rectangle, null, 1, 1, "o", null, null)).ParamName);
            Assert.Equal("rectangle", Assert.Throws<ArgumentNullException>(() => new LantavoGffCommandParameterPreview(LantavoGffCommandPriority.Low, "f", LantavoFileType.Raster, LantavoImageDataFormat.Tiff, 0, null, null, 1, 1, "o", resolution, null)).ParamName);
        }
    }
}
