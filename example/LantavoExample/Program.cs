/*
 * Loads a graphics engine, optionally chosen by name, creates one core instance and runs three
 * sample commands against a single input file: size detection, preview creation and scanner
 * initialisation. The commands are sorted before running, and each is sent to the core method that
 * matches its parameter type, with callbacks that print progress to the console.
 */
namespace LantavoExample
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using De.Lantavo.Common.Model;
    using De.Lantavo.GraphicsEngine;

    /// <summary>
    /// Does a caller's part: loads the engine, builds commands for a file, sorts them, runs them and prints what comes back.
    /// Usage: LantavoExample.exe [ENGINE] FILE
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Without arguments only the usage line is printed and the exit code is 1; no engine
            // is loaded.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: LantavoExample.exe [ENGINE] FILE");
                return 1;
            }

            // The last argument is always the file, and the first is the engine name when there
            // are two or more; for "LantavoExample.exe x.pdf" the name is null, and any middle
            // arguments are ignored. Relative paths resolve against the current directory.
            var file = Path.GetFullPath(args[args.Length - 1]);
            var engineName = args.Length > 1 ? args[0] : null;

            var factory = BelriVoFactory.CreateGraphicsEngineFactory(engineName, false);
            var core = factory.CreateGraphicsEngineCoreInstance("LantavoExample", 1);
            // Subscribed before any command runs, so status events raised during scanner
            // initialisation are printed.
            core.ScannerStatusReceived += (s, e) => Console.WriteLine("  scanner status received");

            var sizeDetect = new LantavoGffCommandParameterSizeDetect(
                LantavoGffCommandPriority.Low, file, false, false, "size detection",
                (s, e) => Console.WriteLine("  size detection started: {0} ({1})", e.FileDetail.LocalFileName, e.Tag),
                (s, e) => Console.WriteLine("  size detection finished: {0} ({1})", e.FileDetail.LocalFileName, e.Tag),
                (s, e) => Console.WriteLine("  page {0} detected ({1})", e.IndexWithinPageDetails, e.Tag));
            // The extension check ignores case, so "plan.PDF" gives Pdf; every other extension, or
            // none, is treated as raster.
            var fileType = string.Equals(Path.GetExtension(file), ".pdf", StringComparison.OrdinalIgnoreCase) ? LantavoFileType.Pdf : LantavoFileType.Raster;
            // The preview is written beside the input, so "plan.pdf" gives "plan.preview.pgf".
            var preview = new LantavoGffCommandParameterPreview(
                LantavoGffCommandPriority.High, file, fileType, LantavoImageDataFormat.AutoDetect, 0, new LantavoMillimeterRectangle(),
                "preview", 256, 256, Path.ChangeExtension(file, ".preview.pgf"), new LantavoResolution { HorizontalDpi = 72, VerticalDpi = 72 }, null)
            {
                GraphicsDataWidth = 256
            };
            var scanner = new LantavoGffCommandParameterScanner(
                LantavoGffCommandPriority.Medium, LantavoScannerCommand.InitScanner, string.Empty, string.Empty, string.Empty, "scanner", null);

            var commands = new List<LantavoGffCommand>
            {
                new LantavoGffCommand(sizeDetect, 1),
                new LantavoGffCommand(preview, 2),
                new LantavoGffCommand(scanner, 3)
            };
            // List.Sort uses the command type's own comparison, so the run order comes from that
            // comparison and not from the order above.
            commands.Sort();

            foreach (var command in commands)
            {
                Console.WriteLine(command);
                // A parameter of any type other than these three would be printed but not run.
                switch (command.CommandParameter)
                {
                    case LantavoGffCommandParameterSizeDetect p:
                        core.GetFileDetail(p, p.SizeDetectInitEventHandler, p.SizeDetectFinishedEventHandler, p.SizeDetectPageFinishedEventHandler);
                        break;
                    case LantavoGffCommandParameterPreview p:
                        Console.Write("  setup: {0}", LantavoGraphicsEngineParameterConverter.GetGraphicsEngineSetupFileReadString(p));
                        core.CreatePreviewByFile(
                            p,
                            (s, e) => Console.WriteLine("  progress {0:P0}", e.Progress),
                            p.GraphicsDataWidth,
                            (s, e) => Console.WriteLine("  {0} bytes received, end of data: {1}", e.Data.Length, e.EndOfData),
                            (s, e) => Console.WriteLine("  data format: {0} bytes per line", e.DataFormat.BytesPerLine));
                        break;
                    case LantavoGffCommandParameterScanner p:
                        core.RunInitScanner(p.GeneralParameter, p.ScannerParameter, p.JobParameter);
                        break;
                }
            }

            return 0;
        }
    }
}
