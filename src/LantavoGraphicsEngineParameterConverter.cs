/*
 * Turns job settings into the slash-prefixed parameter text that the graphics engine reads. The
 * text covers file read setups for raster, DWF, PostScript/PDF and HPGL input, ICC options,
 * geometry (crop, border, rotation, mirror, scale), stamps, file writing and filter chains for
 * each color space. Every piece is built with LantavoGraphicsEngineParameterCreator's
 * CreateParameterString and CreateParameterGroup, and many builders finish through
 * AddFilterSetupLine, which drops empty results and ends others with one line break. Filter chain
 * setup picks private builders by chain color space; they blend black/white endpoints, map enum
 * settings to engine keywords and skip neutral or inactive filters. HPGL additional options go
 * through a nested parser that walks a dash-letter string with a cursor-based reader and stops
 * when the reader throws at end of input.
 */
using System;
using System.Globalization;
using System.IO;

using De.Lantavo.Common;
using De.Lantavo.Common.Model;

namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// Class to convert lantavo settings to graphics engine parameters and vice versa.
    /// </summary>
    public static class LantavoGraphicsEngineParameterConverter
    {
        /// <summary>
        /// ICC profile for LAB
        /// </summary>
        private const string _iccProfileLab = "lab.icm";

        /// <summary>
        /// PGF file quality.
        /// </summary>
        private const int _pgfQuality = 90;

        /// <summary>
        /// Mimimum valid value for MaximumTextRenderSize.
        /// </summary>
        private static int _minimumValueForMaximumTextRenderSize = 100;

        /// <summary>
        /// Help value to convert mm to inch.
        /// </summary>
        private const double _mmPerInch = 25.4;

        /// <summary>
        /// Maximum text render size for flt
        /// </summary>
        private static int _maximumTextRenderSize = _minimumValueForMaximumTextRenderSize;

        /// <summary>
        /// Evaluation text for rendering task
        /// </summary>
        private const string evaluationLabelText = "Feature not licensed";

        /// <summary>
        /// Divisor for the sharp strength
        /// </summary>
        private const double sharp_fudge_factor = 4.0;
        /// <summary>
        /// Pure rgb black
        /// </summary>
        private static readonly LantavoRgbColorValue pureRgbBlack = new LantavoRgbColorValue(0, 0, 0);

        /// <summary>
        /// Pure Rgb White
        /// </summary>
        private static readonly LantavoRgbColorValue pureRgbWhite = new LantavoRgbColorValue(255, 255, 255);

        /// <summary>
        /// Pure Lab White
        /// </summary>
        private static LantavoLabColorValue pureLabWhite = new LantavoLabColorValue(255, 128, 128);

        /// <summary>
        /// Grey endpoints for the 8-bit grey path. They are the defaults used when a grey black or
        /// white point is -1, the values the grey blend is compared against to decide whether
        /// anything changed, and the reference the auto threshold uses to invert MinimumWhite.
        /// </summary>
        private const short pureGreyBlack = 0;
        private const short pureGreyWhite = 255;

        /// <summary>
        /// Maximum text render size.
        /// </summary>
        /// <remarks>
        /// Maximum render resolution for text in pixel.
        /// This is used to limit time consumption for rendering of huge texts.
        /// Values below the minimum valid value are raised to the minimum.
        /// </remarks>
        public static int MaximumTextRenderSize
        {
            get
            {
                return _maximumTextRenderSize;
            }
            set
            {
                // The value is clamped, not rejected: setting 50 stores 100 and setting 500 stores
                // 500. The minimum field is declared before _maximumTextRenderSize, and static
                // initializers run in textual order, so the starting value is also 100.
                _maximumTextRenderSize = Math.Max(_minimumValueForMaximumTextRenderSize, value);
            }
        }

        /// <summary>
        /// Reader for additional option strings
        /// </summary>
        private class LantavoKipOptionReader
        {
            #region private fields
            /// <summary>
            /// The text being scanned. _index is the next character to read and _endIndex is the
            /// text length, so _index == _endIndex means end of input for every peek and read
            /// below.
            /// </summary>
            private string _additionalOptionString;
            private int _index;
            private int _endIndex;
            #endregion

            #region Public methods
            /// <summary>
            /// Puts the cursor back at the start of a new string. ParseString calls this once per
            /// call, and only for non-empty input, so one reader can serve many strings one after
            /// another.
            /// </summary>
            public void SetString(string st)
            {
                this._additionalOptionString = st;
                this._index = 0;
                this._endIndex = this._additionalOptionString.Length;
            }
            #endregion

            #region Helper methods
            /// <summary>
            /// Whitespace for tokenizing is space, newline, carriage return, tab and form feed
            /// (0x0c). The 0xff end marker returned by PeekCharOptional is not in this set, and
            /// that is what stops the skip loops at end of input.
            /// </summary>
            private static bool IsWhitespace(char ch)
            {
                return ch == ' ' || ch == '\n' || ch == '\r' || ch == '\t' || ch == 0x0c;
            }

            public void SkipWhitespace()
            {
                // With nothing left there is nothing to skip. The loop below would also stop on
                // its own, because the end marker from PeekCharOptional is not whitespace.
                if (this._index == this._endIndex)
                {
                    return;
                }
                while (IsWhitespace(PeekCharOptional()))
                {
                    this.ReadChar();
                }
            }

            /// <summary>
            /// Unlike PeekCharOptional, end of input throws ArgumentOutOfRangeException here.
            /// ReadText relies on this to detect a quote at a position that does not exist.
            /// </summary>
            public char PeekChar()
            {
                if (this._index == this._endIndex)
                {
                    throw new ArgumentOutOfRangeException("_index");
                }
                return this._additionalOptionString[this._index];
            }

            /// <summary>
            /// Non-throwing lookahead, used to test for a comma separator or for whitespace. At end
            /// of input it returns 0xff, so comparisons with ',' or whitespace simply fail instead
            /// of throwing.
            /// </summary>
            public char PeekCharOptional()
            {
                if (this._index == this._endIndex)
                {
                    return (char)0xff;
                }
                return this._additionalOptionString[this._index];
            }

            /// <summary>
            /// Consumes one character and advances the cursor. At end of input it throws
            /// ArgumentOutOfRangeException, which is the end-of-string signal that ReadText and
            /// ParseString catch.
            /// </summary>
            public char ReadChar()
            {
                if (this._index == this._endIndex)
                {
                    throw new ArgumentOutOfRangeException("_index");
                }
                char res = this._additionalOptionString[this._index];
                this._index++;
                return res;
            }

            /// <summary>
            /// Steps back one character but never below zero. Used after a read that went one
            /// character too far, so that the next reader sees that character again.
            /// </summary>
            void UnReadChar()
            {
                if (this._index > 0)
                    --this._index;
            }


            /// <summary>
            /// Reads one token: leading whitespace is skipped, then either a quoted run up to the
            /// closing quote or an unquoted run up to whitespace or a comma. For input "  12,5" it
            /// returns "12" and leaves the cursor on the comma. For input "a b",c with a leading
            /// quote it returns a b and leaves the cursor on the comma after the closing quote.
            /// </summary>
            public string ReadText()
            {
                // Set when the token starts with a double quote; in that mode whitespace and
                // commas become part of the value instead of ending it.
                bool quoted = false;
                bool quotedChar = false;
                bool isDone = false;
                char ch;
                string res = string.Empty;

                try
                {
                    // Skips leading whitespace by reading. The loop exits after consuming the
                    // first non-whitespace character, which UnReadChar below then puts back. If
                    // the input ends while skipping, ReadChar throws while res is still empty, and
                    // the catch rethrows.
                    do
                    {
                        ch = ReadChar();
                    }
                    while (IsWhitespace(ch));
                    UnReadChar();
                    // An opening quote is consumed here and never stored in the result.
                    if (PeekChar() == '"')
                    {
                        quoted = true;
                        ReadChar();
                    }
                    do
                    {
                        ch = ReadChar();
                        if (quoted)
                        {
                            // In quoted mode a double quote ends the token. The closing quote has
                            // already been consumed by ReadChar and is not appended, because
                            // isDone is checked before appending.
                            if (ch == '"')
                            {
                                if (quotedChar)
                                {
                                    quotedChar = false;
                                }
                                else
                                {
                                    isDone = true;
                                }
                            }
                        }
                        else if (IsWhitespace(ch) || ch == ',')
                        {
                            // An unquoted token ends at whitespace or a comma. The delimiter is
                            // pushed back so the caller can still test for ',' with
                            // PeekCharOptional.
                            isDone = true;
                            UnReadChar();
                        }
                        if (!isDone)
                        {
                            // Only characters read before isDone is set are kept, so delimiters
                            // and the closing quote never appear in the result.
                            res += ch;
                        }
                    }
                    while (!isDone);
                }

                catch (ArgumentOutOfRangeException)
                {
                    // End of input inside a token counts as a normal end when something was read,
                    // so "-D 300" at the very end returns "300". With nothing read (input ended in
                    // whitespace, or right after an opening quote) the exception propagates and
                    // ends ParseString's loop.
                    if (res.Length == 0)
                        throw;
                }
                return res;
            }

            #endregion
        }
        /// <summary>
        /// KIP Parsing...
        /// </summary>
        private class LantavoKipOptionParser
        {
            #region private fields

            /// <summary>
            /// The reader's cursor and _gffString hold all parsing state, so a parser instance
            /// works through one string at a time.
            /// </summary>
            LantavoKipOptionReader _optionReader;
            /// <summary>
            /// Accumulated engine parameter text. Every handler appends with a leading space, and
            /// ParseString resets it to empty before each parse.
            /// </summary>
            string _gffString;
            #endregion

            #region Constructors

            public LantavoKipOptionParser()
            {
                _optionReader = new LantavoKipOptionReader();
            }


            #endregion

            #region private methods

            /// <summary>
            /// Reads one comma-separated field of a repeated option. isDone is shared across calls:
            /// once a field is not followed by a comma it becomes true, and later calls read
            /// nothing and return false. Returns whether a non-empty value was read, so absent
            /// fields write no parameter.
            /// </summary>
            bool ReadOptionalPara(out string paraString, ref bool isDone)
            {
                paraString = string.Empty;
                if (!isDone)
                {
                    this._optionReader.SkipWhitespace();
                    paraString = this._optionReader.ReadText();
                }
                // A trailing comma is consumed so the next field starts after it. Anything else,
                // including end of input, ends the sequence through isDone.
                if (this._optionReader.PeekCharOptional() == ',')
                {
                    this._optionReader.ReadChar();
                }
                else
                {
                    isDone = true;
                }
                return paraString.Length != 0;
            }

            /// <summary>
            /// Handles -S x0,y0,x1,y1. The numbers are not computed here; each is copied as text
            /// into an arithmetic expression for the engine. "-S 10,20,110,220" yields
            /// /xoffs=(10/40*25.4*7200), /yoffs=(20/40*25.4*7200), /xsize=((110-10)/40*25.4*7200)
            /// and /ysize=((220-20)/40*25.4*7200) inside /viewport=( ... ).
            /// </summary>
            private void DoKipOptionClipLimits()
            {
                string x0 = "0";
                string y0 = "0";
                string x1 = "0";
                string y1 = "0";

                // The viewport group is opened here and closed at the end of the method, so every
                // offset and size parameter lands inside it.
                this._gffString += " /viewport=(";

                x0 = this._optionReader.ReadText();
                this._gffString += " /xoffs=(" + x0 + "/40*25.4*7200)";

                // Each later field is read only if a comma follows the previous one. Without that
                // comma the position does not move, so the later comma checks fail as well, and
                // the remaining parameters are left out instead of being written with the "0"
                // defaults.
                this._optionReader.SkipWhitespace();
                if (this._optionReader.PeekCharOptional() == ',')
                {
                    this._optionReader.ReadChar();
                    y0 = this._optionReader.ReadText();
                    this._gffString += " /yoffs=(" + y0 + "/40*25.4*7200)";
                }
                this._optionReader.SkipWhitespace();
                if (this._optionReader.PeekCharOptional() == ',')
                {
                    this._optionReader.ReadChar();
                    x1 = this._optionReader.ReadText();
                    this._gffString += " /xsize=((" + x1 + "-" + x0 + ")/40*25.4*7200)";
                }
                this._optionReader.SkipWhitespace();
                if (this._optionReader.PeekCharOptional() == ',')
                {
                    this._optionReader.ReadChar();
                    y1 = this._optionReader.ReadText();
                    this._gffString += " /ysize=((" + y1 + "-" + y0 + ")/40*25.4*7200)";
                }
                this._gffString += ")";
            }

            /// <summary>
            /// options separated by comma
            /// first raster density
            /// optional second vector gray level
            /// </summary>
            private void DoKipOptionGray()
            {
                // -G density[,gray]: both values are passed as expressions divided by 100. "-G
                // 50,30" becomes /raster_density=(50/100) /graylevel_vector=(30/100).
                string rasterDensity = this._optionReader.ReadText();
                this._gffString += " /raster_density=(" + rasterDensity + "/100)";

                this._optionReader.SkipWhitespace();
                // The gray level is optional; without a comma after the density, no
                // graylevel_vector parameter is written.
                if (this._optionReader.PeekCharOptional() == ',')
                {
                    this._optionReader.ReadChar();
                    string grayLevel = this._optionReader.ReadText();
                    this._gffString += " /graylevel_vector=(" + grayLevel + "/100)";
                }
            }

            /// <summary>
            /// options separated by comma
            /// first vector
            /// optional second raster (if not present the same as first)
            /// </summary>
            private void DoKipOptionMinHalftone()
            {
                // -Y vector[,raster]: "-Y 5" gives /min_halftone_vector=5 /min_halftone_raster=5,
                // and "-Y 5,8" gives a raster value of 8. A missing raster value reuses the vector
                // value.
                string vectorHalftone = this._optionReader.ReadText();
                this._gffString += " /min_halftone_vector=" + vectorHalftone;

                this._optionReader.SkipWhitespace();
                if (this._optionReader.PeekCharOptional() == ',')
                {
                    this._optionReader.ReadChar();
                    this._gffString += " /min_halftone_raster=" + this._optionReader.ReadText();
                }
                else
                {
                    this._gffString += " /min_halftone_raster=" + vectorHalftone;
                }
            }

            private void DoKipOptionRtlDpi()
            {
                // -D: the next token is copied unchanged as the assumed RTL resolution.
                this._gffString += " /assumed_rtl_dpi=" + this._optionReader.ReadText();
            }

            private void DoKipOptionFontName()
            {

                // -F: the font name is the next token. A quoted name keeps embedded spaces, for
                // example -F "My Font".
                this._gffString += " /truetype_font_name=";
                this._gffString += this._optionReader.ReadText();
            }

            /// <summary>
            /// options separated by comma
            /// first number
            /// optional second RGB-Value
            /// optional third width
            /// may be repeated
            /// </summary>
            private void DoKipOptionPenSettings()
            {
                // Handles -p nr[,value[,width]] and repeats while a comma follows the width. The
                // second field is written to /r, /g and /b alike. "-p 1,128,2,3" emits /do_pen=(
                // /nr=1 /r=128 /g=128 /b=128 /w=2) and then /do_pen=( /nr=3) for the group started
                // after the last comma.
                bool isDone = false;
                string penField;

                do
                {
                    // A group is opened on every pass, even when ReadOptionalPara then returns
                    // nothing, so each pass produces exactly one /do_pen=(...).
                    this._gffString += " /do_pen=(";
                    if (ReadOptionalPara(out penField, ref isDone))
                    {
                        this._gffString += " /nr=" + penField;
                    }
                    if (ReadOptionalPara(out penField, ref isDone))
                    {
                        this._gffString += " /r=" + penField + " /g=" + penField + " /b=" + penField;
                    }
                    if (ReadOptionalPara(out penField, ref isDone))
                    {
                        this._gffString += " /w=" + penField;
                    }
                    this._gffString += ")";

                }
                while (!isDone);
            }

            private void DoKipOptionDitherFill()
            {
                // -Z, -N and -h each write the next token as the mode of one dither option set:
                // fill, line and raster in that order of methods.
                this._gffString += " /dither_options_fill=";
                this._gffString += " mode=" + this._optionReader.ReadText();
            }

            private void DoKipOptionDitherLine()
            {
                this._gffString += " /dither_options_line=";
                this._gffString += " mode=" + this._optionReader.ReadText();
            }

            private void DoKipOptionDitherRaster()
            {
                this._gffString += " /dither_options_raster=";
                this._gffString += " mode=" + this._optionReader.ReadText();
            }

            private void DoKipOptionLineWidthOffset()
            {
                // -W: the pixel line width offset is copied verbatim from the next token.
                this._gffString += " /line_width_offset_px=";
                this._gffString += this._optionReader.ReadText();
            }

            private void DoKipOptionMinWidth()
            {
                // -: takes the next token as the pixel minimum width and writes /min_width_pu=0
                // alongside it.
                this._gffString += " /min_width_pu=0 /min_width_px=";
                this._gffString += this._optionReader.ReadText();
            }

            private void DoKipOptionMerge()
            {
                // -a takes no value and sets both merge flags at once.
                this._gffString += " /do_merge=Y /do_merge_override=Y";
            }

            private void DoKipOptionSrcXpar()
            {
                // -2 takes no value and writes a fixed N for default source transparency.
                this._gffString += " /is_default_source_transparent=N";
            }

            private void DoKipOptionText16Bit()
            {
                // -9 takes no value and switches text to its 16-bit default.
                this._gffString += " /text_default_16bit=Y";
            }

            private void DoKipOptionEndCappings()
            {
                // -e takes no value and turns round end cappings off.
                this._gffString += " /do_round_end_cappings=N";
            }

            private void DoKipOptionBlack()
            {
                // -r takes no value and switches to black-only output.
                this._gffString += " /do_black_only=Y";
            }

            private void DoKipOptionDisablePenOverrides()
            {
                // -c takes no value and disables pen overrides; -u enables them through
                // DoKipOptionGenericFlag.
                this._gffString += " /enable_pen_overrides=N";
            }

            /// <summary>
            /// Flag options without a value: the engine parameter name is written as-is after a
            /// slash, so -R becomes /do_auto_rotate.
            /// </summary>
            private void DoKipOptionGenericFlag(string gffOptionName)
            {
                this._gffString += " /" + gffOptionName;
            }

            /// <summary>
            /// Parses one option starting at the next non-whitespace character. A character other
            /// than '-' is consumed and ignored, and an unknown option letter writes nothing, so
            /// stray text is skipped one character per call. Letters are case sensitive: -p is
            /// pens, -P is photo raster mode.
            /// </summary>
            private void ParseOneOption()
            {
                this._optionReader.SkipWhitespace();
                // ReadChar throws at end of input; this is what ends ParseString's loop after the
                // last option has been handled.
                if (this._optionReader.ReadChar() != '-')
                {
                    return;
                }
                char optChar = this._optionReader.ReadChar();
                // The letter becomes a one-character string so the switch can handle letters, ':'
                // and digits alike.
                string tok = string.Empty + optChar;
                switch (tok)
                {
                    case "S":    //clip options:
                        DoKipOptionClipLimits();
                        break;
                    case "G":    //gray options
                        DoKipOptionGray();
                        break;
                    case "Y":    //min halftone options
                        DoKipOptionMinHalftone();
                        break;
                    case "D":    //assumed resolution for RTL
                        DoKipOptionRtlDpi();
                        break;
                    case "F":    //font name
                        DoKipOptionFontName();
                        break;
                    case "p":    //pen options
                        DoKipOptionPenSettings();
                        break;
                    case "Z":    //primary dither
                        DoKipOptionDitherFill();
                        break;
                    case "N":    //secondary dither
                        DoKipOptionDitherLine();
                        break;
                    case "h": 	  //rtl dither
                        DoKipOptionDitherRaster();
                        break;
                    case "W":
                        DoKipOptionLineWidthOffset();
                        break;//Line width compensation
                    case ":":
                        DoKipOptionMinWidth();
                        break;//Min Width
                    case "P":
                        this.DoKipOptionGenericFlag("do_photo_raster_mode");
                        break;//Photo Raster Mode
                    case "A":
                        this.DoKipOptionGenericFlag("do_reduce_to_inked_area");
                        break;//Reduce to Inked area
                    case "X":
                        this.DoKipOptionGenericFlag("do_inked_area");
                        break;//Set to inked area
                    case "a":
                        this.DoKipOptionMerge();
                        break;//Merge
                    case "b":
                        this.DoKipOptionGenericFlag("do_add_border");
                        break;//Border
                    case "k":
                        this.DoKipOptionGenericFlag("do_truetype_text");
                        break;//Drawfast
                    case "R":
                        this.DoKipOptionGenericFlag("do_auto_rotate");
                        break;//AutoRotation
                    case "u":
                        this.DoKipOptionGenericFlag("enable_pen_overrides");
                        break;//Brush override enabled
                    case "c":
                        this.DoKipOptionDisablePenOverrides();
                        break;//Brush override disabled
                    case "e":
                        this.DoKipOptionEndCappings();
                        break;//Unround End Cappings
                    case "r":
                        this.DoKipOptionBlack();
                        break;//Black only
                    case "2":
                        this.DoKipOptionSrcXpar();
                        break;// source transparency not used.
                    case "9":
                        this.DoKipOptionText16Bit();
                        break;//text with 16-bits style
                }
            }
            #endregion


            #region Public methods


            /// <summary>
            /// Converts an additional option string into engine parameters by calling
            /// ParseOneOption until the reader throws ArgumentOutOfRangeException at end of input.
            /// "-k -R" returns " /do_truetype_text /do_auto_rotate". Null or empty input returns an
            /// empty string without touching the reader.
            /// </summary>
            public string ParseString(string additionalOptionString)
            {
                // Reset first so a reused parser does not carry output over from an earlier
                // string.
                _gffString = string.Empty;
                if (!string.IsNullOrEmpty(additionalOptionString))
                {
                    this._optionReader.SetString(additionalOptionString);
                    try
                    {
                        // The loop has no exit condition of its own. Every end of input, including
                        // one inside a value, arrives as the exception below, and whatever was
                        // appended up to then is kept.
                        while (true)
                        {
                            ParseOneOption();
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // EOS
                    }
                }
                return _gffString;
            }
            #endregion

        }

        /// <summary>
        /// Convert filetype to the string of GFX param
        /// </summary>
        /// <param name="dataFormat">dataFormat</param>
        /// <returns>param</returns>
        [LantavoTraceEntryExit]
        private static string GetParamsFromFiletype(LantavoImageDataFormat dataFormat)
        {
            // Maps the image format to a reader type name. Tiff and TiffCal share "tif",
            // AutoDetect yields "detect", and any other format throws ArgumentException, which
            // propagates out of GetGraphicsEngineSetupFileReadRasterString.
            string gffFile = string.Empty;
            switch (dataFormat)
            {
                case LantavoImageDataFormat.AutoDetect:
                    gffFile = "detect";
                    break;

                case LantavoImageDataFormat.Bmp:
                    gffFile = "bmp";
                    break;

                case LantavoImageDataFormat.Gif:
                    gffFile = "gif";
                    break;

                case LantavoImageDataFormat.Jpeg:
                    gffFile = "jpg";
                    break;

                case LantavoImageDataFormat.Jpeg2000:
                    gffFile = "j2k";
                    break;

                case LantavoImageDataFormat.Tiff:
                case LantavoImageDataFormat.TiffCal:
                    gffFile = "tif";
                    break;

                case LantavoImageDataFormat.Iff:
                    gffFile = "iff";
                    break;

                case LantavoImageDataFormat.Tga:
                    gffFile = "tga";
                    break;

                case LantavoImageDataFormat.Pcx:
                    gffFile = "pcx";
                    break;

                case LantavoImageDataFormat.Kodak:
                    gffFile = "pcd";
                    break;

                case LantavoImageDataFormat.Png:
                    gffFile = "png";
                    break;

                case LantavoImageDataFormat.Ldf:
                    gffFile = "ldf";
                    break;

                default:
                    throw new ArgumentException(
                        LantavoNewToolsPortable.ExceptionFormat(
                            "Filetype {0} not translatable for graphics engine",
                            dataFormat),
                        "dataFormat");
            }

            return gffFile;
        }

        /// <summary>
        /// Format clamp rgb enum as parameter string.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">enum value</param>
        /// <returns>parameter string</returns>
        /// <exception cref="ArgumentException">If parameter name is <c>null</c> or empty string.</exception>
        private static string CreateParameterString(string name, LantavoClampRgb value)
        {
            // Unknown values are logged and give an empty string instead of an exception, so the
            // caller's concatenation simply has no clamp_rgb_mode parameter.
            string val;
            switch (value)
            {
                case LantavoClampRgb.Clip:
                    val = "clip";
                    break;
                case LantavoClampRgb.Scale:
                    val = "scale";
                    break;
                case LantavoClampRgb.Simple:
                    val = "simple";
                    break;
                default:
                    LantavoTracer.TraceError("Invalid LantavoClampRgb {0}", value);
                    return string.Empty;
            }
            return LantavoGraphicsEngineParameterCreator.CreateParameterString(name, val);
        }

        /// <summary>
        /// Format descreen mode as parameter string.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">enum value</param>
        /// <returns>parameter string</returns>
        /// <exception cref="ArgumentException">If parameter name is <c>null</c> or empty string.</exception>
        private static string CreateParameterString(string name, LantavoDescreenMode value)
        {
            // Unlike the clamp mapping, unknown values are logged and fall back to "default". The
            // CMYK, RGB and Lab SnapToGrey modes all map to "mixed", while the steered, soft-mask
            // and solid-grey modes keep separate names per color space.
            string val;
            switch (value)
            {
                case LantavoDescreenMode.CmykLSteered:
                    val = "default";
                    break;
                case LantavoDescreenMode.CmykLSoftMaskSteered:
                    val = "l_steered";
                    break;
                case LantavoDescreenMode.CmykLSoftMask:
                    val = "l_only";
                    break;
                case LantavoDescreenMode.CmykLSnapToGrey:
                    val = "mixed";
                    break;
                case LantavoDescreenMode.CmykLSnapToSolidGrey:
                    val = "snap_to_grey";
                    break;
                case LantavoDescreenMode.RgbLSteered:
                    val = "rgb_l_steered";
                    break;
                case LantavoDescreenMode.RgbLSoftMask:
                    val = "rgb_l_only";
                    break;
                case LantavoDescreenMode.RgbLSnapToGrey:
                    val = "mixed";
                    break;
                case LantavoDescreenMode.RgbLSnapToSolidGrey:
                    val = "rgb_snap_to_grey";
                    break;
                case LantavoDescreenMode.LabLSteered:
                    val = "lab_l_steered";
                    break;
                case LantavoDescreenMode.LabLSoftMask:
                    val = "lab_l_only";
                    break;
                case LantavoDescreenMode.LabLSnapToGrey:
                    val = "mixed";
                    break;
                case LantavoDescreenMode.LabLSnapToSolidGrey:
                    val = "lab_snap_to_grey";
                    break;
                default:
                    val = "default";
                    LantavoTracer.TraceError("Invalid LantavoDescreenMode {0}", value);
                    break;
            }
            return LantavoGraphicsEngineParameterCreator.CreateParameterString(name, val);
        }

        /// <summary>
        /// Calculate the Descreen filter strength for graphics engine from the GravureAllround descreen strength.
        ///
        /// GravureAllround descreening values are -100 - 100
        /// Greaphics Engine descreening values are 0.0 - 40.0
        /// </summary>
        /// <param name="value">GravureAllround descreen value.</param>
        /// <returns>Graphic engine descreen value.</returns>
        private static double DescreenValueToStrength(double value)
        {
            // Linear map of -100..100 onto 0..40: -100 gives 0, 0 gives 20, 50 gives 30 and 100
            // gives 40. Values outside the input range are not clamped.
            return (value + 100) * 0.2;
        }

        /// <summary>
        /// Calculate the Lab Index for a gamma value.
        /// 
        /// GravureAllround Lab Index for Index -2 .. -1 .. 0 .. 1 .. 2
        /// Graphics Engine Gamma for        0.8 .. 0.9 .. 1 .. 1.1 .. 1.2
        /// </summary>
        /// <param name="value">Gamma value.</param>
        /// <returns>Lab Index.</returns>
        private static double LabGammaIndexToValue(double value)
        {
            // The index is scaled by -0.1 before conversion, so index 2 passes -0.2 and index -1
            // passes 0.1 to ModifiedGamma2Gamma.
            return LantavoPrinterGamma.ModifiedGamma2Gamma(0.1 * -value);
        }

        /// <summary>
        /// Calculate the set contrast Index for a contrast value.
        /// 
        /// GravureAllround setcontrast Index for Index -2 .. -1 .. 0 .. 1 .. 2
        /// Contrast for                         0.8 .. 0.9 .. 1 .. 1.1 .. 1.2
        /// </summary>
        /// <param name="value">Gamma value.</param>
        /// <returns>Lab Index.</returns>
        private static double LabSetContrastToIndex(double value)
        {
            // Exponential in the setting: 0 gives 1.0, 10 gives 1.5 and -10 gives about 0.667, so
            // equal steps up and down give reciprocal factors.
            return Math.Pow(1.5, 0.1 * value);
        }

		/// <summary>
		/// Calculate black and white fraction grey value
		/// </summary>
		/// <param name="value1">value one</param>
		/// <param name="value2">value two</param>
		/// <param name="fraction">fraction</param>
		/// <returns>neu value</returns>
		private static short CalculateBlackWhiteFraction(
            short value1,
            short value2,
            double fraction)
        {
            // Linear blend from value1 toward value2 by fraction, rounded to the nearest integer
            // with ties to even (Math.Round's default). 0 and 255 with fraction 0.2 give 51.
            // Fraction 0 returns value1, fraction 1 returns value2, and a fraction outside 0..1
            // extrapolates beyond them.
            return Convert.ToInt16(Math.Round((value1 * (1.0 - fraction)) + (value2 * fraction)));
        }

        /// <summary>
		/// Calculate fractioned rgb color value
		/// </summary>
		/// <param name="colorValue1">value one</param>
		/// <param name="colorValue2">value two</param>
		/// <param name="fraction">fraction</param>
		private static LantavoRgbColorValue CreateFractionedRgbColorValue(
            LantavoRgbColorValue colorValue1,
            LantavoRgbColorValue colorValue2,
            double fraction)
        {
            // Each channel is blended on its own with the same fraction.
            return new LantavoRgbColorValue(
                CalculateBlackWhiteFraction(colorValue1.ValueR, colorValue2.ValueR, fraction),
                CalculateBlackWhiteFraction(colorValue1.ValueG, colorValue2.ValueG, fraction),
                CalculateBlackWhiteFraction(colorValue1.ValueB, colorValue2.ValueB, fraction));
        }

        /// <summary>
        /// Calculate the new black and white point rgb values from the gravure allround black and white rgb colors.
        /// </summary>
        /// <param name="fractionedBlackRgbColorValue">new black color value</param>
        /// <param name="fractionedWhiteRgbColorValue">new white color value</param>
        /// <param name="blackRgbColorQuad">black rgb color</param>
        /// <param name="whiteRgbColorQuad">white rgb color</param>
        /// <param name="blackFraction100based">black value-adding percentage (-100% .. 100%)</param>
        /// <param name="whiteFraction100based">white value-adding percentage (-100% .. 100%)</param>
        /// <param name="defaultBlackRgbColorValue">default black color value (used if colors are not valid)</param>
        /// <param name="defaultWhiteRgbColorValue">default white color value (used if colors are not valid)</param>
        /// <returns>true, if colors are changed</returns>
        private static bool CreateFractionedBlackWhite(
            out LantavoRgbColorValue fractionedBlackRgbColorValue,
            out LantavoRgbColorValue fractionedWhiteRgbColorValue,
            LantavoColorQuad blackRgbColorQuad,
            LantavoColorQuad whiteRgbColorQuad,
            double blackFraction100based,
            double whiteFraction100based,
            LantavoRgbColorValue defaultBlackRgbColorValue,
            LantavoRgbColorValue defaultWhiteRgbColorValue)
        {
            // Quads whose RGB value is not valid are replaced by the supplied defaults before
            // blending.
            var blackRgbColorValue = CreateRgbColorValueFromColorQuad(blackRgbColorQuad, defaultBlackRgbColorValue);
            var whiteRgbColorValue = CreateRgbColorValueFromColorQuad(whiteRgbColorQuad, defaultWhiteRgbColorValue);

            // Each endpoint moves toward the other by its own percentage. With pure endpoints, a
            // black fraction of 20 gives 51 on every channel and a white fraction of 20 gives 204.
            fractionedBlackRgbColorValue = CreateFractionedRgbColorValue(
                blackRgbColorValue,
                whiteRgbColorValue,
                0.01 * blackFraction100based);
            fractionedWhiteRgbColorValue = CreateFractionedRgbColorValue(
                whiteRgbColorValue,
                blackRgbColorValue,
                0.01 * whiteFraction100based);

            // Black is capped at 254 and white is raised to at least black+1 on each channel, so
            // white stays strictly above black. A black fraction of 100 turns black into 255,
            // which is capped to 254, and white stays at 255.
            fractionedBlackRgbColorValue.ValueR = Math.Min((short)254, fractionedBlackRgbColorValue.ValueR);
            fractionedBlackRgbColorValue.ValueG = Math.Min((short)254, fractionedBlackRgbColorValue.ValueG);
            fractionedBlackRgbColorValue.ValueB = Math.Min((short)254, fractionedBlackRgbColorValue.ValueB);
            fractionedWhiteRgbColorValue.ValueR = (short)Math.Max(fractionedBlackRgbColorValue.ValueR + 1, fractionedWhiteRgbColorValue.ValueR);
            fractionedWhiteRgbColorValue.ValueG = (short)Math.Max(fractionedBlackRgbColorValue.ValueG + 1, fractionedWhiteRgbColorValue.ValueG);
            fractionedWhiteRgbColorValue.ValueB = (short)Math.Max(fractionedBlackRgbColorValue.ValueB + 1, fractionedWhiteRgbColorValue.ValueB);

            // Reports a change when either result differs from its default, which lets callers
            // skip writing black/white parameters for a neutral setting.
            return !fractionedBlackRgbColorValue.ValueEquals(defaultBlackRgbColorValue, true)
                || !fractionedWhiteRgbColorValue.ValueEquals(defaultWhiteRgbColorValue, true);
        }

        /// <summary>
        /// Calculate the black and white filter rgb params.
        /// </summary>
        /// <param name="fractionedBlackRgbColorValue">out black color value</param>
        /// <param name="fractionedWhiteRgbColorValue">out white color value</param>
        /// <param name="filterBlackWhitePoint">filter colors</param>
        /// <returns>true, if colors are changed</returns>
        private static bool CreateFractionedBlackWhite(
            out LantavoRgbColorValue fractionedBlackRgbColorValue,
            out LantavoRgbColorValue fractionedWhiteRgbColorValue,
            LantavoFilterBlackWhitePoint filterBlackWhitePoint)
        {
            // Feeds the black/white point filter's quads and percentages into the RGB blend, with
            // pure black and pure white as defaults.
            return CreateFractionedBlackWhite(
                out fractionedBlackRgbColorValue,
                out fractionedWhiteRgbColorValue,
                filterBlackWhitePoint.BlackPoint.Value,
                filterBlackWhitePoint.WhitePoint.Value,
                filterBlackWhitePoint.BlackPoint.Fraction,
                filterBlackWhitePoint.WhitePoint.Fraction,
                pureRgbBlack,
                pureRgbWhite);
        }

        /// <summary>
        /// Set up snap grey value
        /// </summary>
        /// <param name="fractionedBlackRgbColorValue">black rgb color value</param>
        /// <param name="fractionedWhiteRgbColorValue">white rgb color value</param>
        /// <param name="filterSnapBlackWhite">Save Snap grey value</param>
        /// <returns>status</returns>
        private static bool CreateFractionedBlackWhite(
            out LantavoRgbColorValue fractionedBlackRgbColorValue,
            out LantavoRgbColorValue fractionedWhiteRgbColorValue,
            LantavoFilterSnapBlackWhite filterSnapBlackWhite)
        {
            // Same routing for the snap black/white filter, so both filters share one blend and
            // one clamping rule.
            return CreateFractionedBlackWhite(
                out fractionedBlackRgbColorValue,
                out fractionedWhiteRgbColorValue,
                filterSnapBlackWhite.BlackPoint.Value,
                filterSnapBlackWhite.WhitePoint.Value,
                filterSnapBlackWhite.BlackPoint.Fraction,
                filterSnapBlackWhite.WhitePoint.Fraction,
                pureRgbBlack,
                pureRgbWhite);
        }

		/// <summary>
		/// Calulate the new black and white point grey values
		/// </summary>
		/// <param name="fractionedBlackGrayValue">black grey value</param>
		/// <param name="fractionedWhiteGrayValue">white grey value</param>
		/// <param name="blackGrayValue">original black grey value</param>
		/// <param name="whiteGrayValue">original white grey value</param>
		/// <param name="blackFraction100based">black percent value</param>
		/// <param name="whiteFraction100based">white percent value</param>
		/// <param name="defaultBlackGrayValue">default black grey value</param>
		/// <param name="defaultWhiteGrayValue">default white grey value</param>
		private static bool CreateFractionedBlackWhite(
            out short fractionedBlackGrayValue,
            out short fractionedWhiteGrayValue,
            short blackGrayValue,
            short whiteGrayValue,
            double blackFraction100based,
            double whiteFraction100based,
            short defaultBlackGrayValue,
            short defaultWhiteGrayValue)
        {
            // -1 marks an unset grey endpoint and is replaced by the default, which the wrappers
            // below pass as 0 for black and 255 for white.
            var useBlackGrayValue = (blackGrayValue == -1) ? defaultBlackGrayValue : blackGrayValue;
            var useWhiteGrayValue = (whiteGrayValue == -1) ? defaultWhiteGrayValue : whiteGrayValue;

            // Same blend as the RGB path, but there is no 254 cap and no ordering step for the
            // grey values.
            fractionedBlackGrayValue = CalculateBlackWhiteFraction(
                useBlackGrayValue,
                useWhiteGrayValue,
                0.01 * blackFraction100based);
            fractionedWhiteGrayValue = CalculateBlackWhiteFraction(
                useWhiteGrayValue,
                useBlackGrayValue,
                0.01 * whiteFraction100based);

            // Anything other than exactly 0 and 255 counts as changed. The comparison uses the
            // constants, not the passed defaults.
            return !(fractionedBlackGrayValue == pureGreyBlack && fractionedWhiteGrayValue == pureGreyWhite);
        }

		/// <summary>
		/// Carculate the black and white filter grey params
		/// </summary>
		/// <param name="fractionedBlackGrayValue">black grey value</param>
		/// <param name="fractionedWhiteGrayValue">white grey value</param>
		/// <param name="filterBlackWhitePoint">filter color set for black and white point</param>
		private static bool CreateFractionedBlackWhite(
            out short fractionedBlackGrayValue,
            out short fractionedWhiteGrayValue,
            LantavoFilterBlackWhitePoint filterBlackWhitePoint)
        {
            // Only channel 0 of each quad is used as the grey level.
            return CreateFractionedBlackWhite(
                out fractionedBlackGrayValue,
                out fractionedWhiteGrayValue,
                filterBlackWhitePoint.BlackPoint.Value.Value0,
                filterBlackWhitePoint.WhitePoint.Value.Value0,
                filterBlackWhitePoint.BlackPoint.Fraction,
                filterBlackWhitePoint.WhitePoint.Fraction,
                pureGreyBlack,
                pureGreyWhite);
        }

        /// <summary>
        /// Create a snap black and white value. 
        /// </summary>
        /// <param name="fractionedBlackGrayValue">new black color</param>
        /// <param name="fractionedWhiteGrayValue">new white color</param>
        /// <param name="filterSnapBlackWhite">Payload</param>
        /// <returns>status</returns>
        private static bool CreateFractionedBlackWhite(
            out short fractionedBlackGrayValue,
            out short fractionedWhiteGrayValue,
            LantavoFilterSnapBlackWhite filterSnapBlackWhite)
        {
            // Snap black/white uses the same grey blend, again from channel 0 of each quad.
            return CreateFractionedBlackWhite(
                out fractionedBlackGrayValue,
                out fractionedWhiteGrayValue,
                filterSnapBlackWhite.BlackPoint.Value.Value0,
                filterSnapBlackWhite.WhitePoint.Value.Value0,
                filterSnapBlackWhite.BlackPoint.Fraction,
                filterSnapBlackWhite.WhitePoint.Fraction,
                pureGreyBlack,
                pureGreyWhite);
        }

        /// <summary>
        /// Create graphics engine string from despeckle setting.
        /// </summary>
        /// <param name="prefix">Parameter prefix</param>
        /// <param name="options">Despeckle parameter set</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupDespeckle(string prefix, LantavoDespeckleSetting options)
        {
            string gfeSetupString = string.Empty;
            // Inactive settings give an empty string. The prefix names every parameter, so the
            // prefix "fill_hole" yields fill_hole, fill_hole_neighbor_is_8, fill_hole_size and
            // fill_hole_area_size.
            if (options.Active)
            {
                gfeSetupString = LantavoGraphicsEngineParameterCreator.CreateParameterString(prefix, options.Active) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString(prefix + "_neighbor_is_8", options.AllPixelNeighbors) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString(prefix + "_size", (int)options.FilterSize) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString(prefix + "_area_size", (int)options.RelativeAreaSize);
            }
            return gfeSetupString;
        }

        /// <summary>
        /// Create graphics engine parameter for color exchange.
        /// </summary>
        /// <param name="colorExchange">exchange color setting</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupExchange(LantavoColorExchange colorExchange)
        {
            string exchange = string.Empty;
            // Lab colors travel in an RGB value object: L goes into R, and a and b are shifted by
            // 128 into G and B. An a of -20 becomes 108 and a b of 30 becomes 158.
            var sourceColor = new LantavoRgbColorValue();
            sourceColor.ValueR = colorExchange.SourceColor.ValueL;
            sourceColor.ValueG = Convert.ToInt16(colorExchange.SourceColor.ValueA + 128);
            sourceColor.ValueB = Convert.ToInt16(colorExchange.SourceColor.ValueB + 128);

            var targetColor = new LantavoRgbColorValue();
            targetColor.ValueR = colorExchange.TargetColor.ValueL;
            targetColor.ValueG = Convert.ToInt16(colorExchange.TargetColor.ValueA + 128);
            targetColor.ValueB = Convert.ToInt16(colorExchange.TargetColor.ValueB + 128);

            exchange = CreateParameterString("ex_color", sourceColor) +
                CreateParameterString("to_color", targetColor);
            // A radius of zero or below leaves out color_radius.
            if (colorExchange.ExchangeRadius > 0)
            {
                exchange += LantavoGraphicsEngineParameterCreator.CreateParameterString("color_radius", (int)colorExchange.ExchangeRadius);
            }
            // Fixed options end every exchange entry; the trailing space separates it from the
            // next "/entry".
            exchange += " /l_factor=2.55 /mode=shift ";
            return exchange;
        }

        /// <summary>
        /// Create graphics engine string from exchange color setting.
        /// </summary>
        /// <param name="filterColorExchange">filter color exchange</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(LantavoFilterColorExchange filterColorExchange, LantavoFilterChainColorSpace colorSpace)
        {
            string setup = string.Empty;
            string exchange = string.Empty;

            // Color exchange applies only to Lab chains. Any other color space, or an inactive
            // filter, returns an empty string.
            if (colorSpace == LantavoFilterChainColorSpace.Lab && filterColorExchange.Active)
            {
                foreach (var item in filterColorExchange.ColorExchanges)
                {
                    // Each exchange becomes its own /entry. An empty list leaves exchange empty,
                    // and no exchange_color group is written.
                    exchange += "/entry " + GetGraphicsEngineSetupExchange(item);
                }
                if (!string.IsNullOrEmpty(exchange))
                {
                    setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("exchange_color", exchange);
                }
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string from SharpSmooth setting.
        /// </summary>
        /// <param name="filterSharpSmooth">filter SharpSmooth</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(LantavoFilterSharpSmooth filterSharpSmooth, LantavoFilterChainColorSpace colorSpace)
        {
            string setup = string.Empty;
            // Sharpen/smooth is written for RGB, Lab and 8-bit grey only; CMYK and 1-bit chains
            // get an empty string.
            if (colorSpace == LantavoFilterChainColorSpace.Rgb ||
                colorSpace == LantavoFilterChainColorSpace.Lab ||
                colorSpace == LantavoFilterChainColorSpace.G8)
            {
                switch (filterSharpSmooth.Mode)
                {
                    case LantavoSharpSmoothMode.Off:
                        break;
                    case LantavoSharpSmoothMode.FixedSharp:
                        // A zero filter radius selects the simple sharp_new group; a non-zero
                        // radius selects shsm_jane with a Gaussian width.
                        if (filterSharpSmooth.FilterRadius == 0)
                        {
                            // SharpValue is divided by sharp_fudge_factor, so 100 becomes a
                            // strength of 25.
                            setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("sharp_new",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("strength", filterSharpSmooth.SharpValue / sharp_fudge_factor) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("l_only", filterSharpSmooth.LuminosityOnly));
                        }
                        else
                        {
                            // shsm_jane with fixed /smooth_value=0 /sharp_value=1, and both
                            // factors set to SharpValue as a fraction, so 60 becomes 0.6.
                            setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("shsm_jane",
                                "/smooth_value=0 /sharp_value=1 " +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("smooth_factor", filterSharpSmooth.SharpValue * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("sharp_factor", filterSharpSmooth.SharpValue * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("gauss_width_um", filterSharpSmooth.FilterRadius) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("grey_steered", filterSharpSmooth.GreySteered) +
                                CreateParameterString("mode", filterSharpSmooth.DescreenMode) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("simple_grey", filterSharpSmooth.SimpleGrey) +
                                CreateParameterString("clamp_rgb_mode", filterSharpSmooth.RgbClampMode));
                        }
                        break;
                    case LantavoSharpSmoothMode.FixedSmooth:
                        if (filterSharpSmooth.FilterRadius == 0)
                        {
                            // SmoothValue is cast to int, so 2.7 becomes a strength of 2.
                            setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("smooth_new",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("strength", (int)filterSharpSmooth.SmoothValue) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("l_only", filterSharpSmooth.LuminosityOnly));
                        }
                        else
                        {
                            // Smoothing reuses shsm_jane with negated factors, so a SmoothValue of
                            // 50 gives -0.5. The parameter order differs from the sharp branch,
                            // but the set of parameters is the same.
                            setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("shsm_jane",
                                "/smooth_value=0 /sharp_value=1 " +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("smooth_factor", -filterSharpSmooth.SmoothValue * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("sharp_factor", -filterSharpSmooth.SmoothValue * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("gauss_width_um", filterSharpSmooth.FilterRadius) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("grey_steered", filterSharpSmooth.GreySteered) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("simple_grey", filterSharpSmooth.SimpleGrey) +
                                CreateParameterString("clamp_rgb_mode", filterSharpSmooth.RgbClampMode) +
                                CreateParameterString("mode", filterSharpSmooth.DescreenMode));
                        }
                        break;
                    case LantavoSharpSmoothMode.Auto:
                        if (filterSharpSmooth.FilterRadius == 0)
                        {
                            // Adaptive mode without radius: the limits are passed as they are, and
                            // the levels are mapped from -100..100 to 0..40 by
                            // DescreenValueToStrength, so a level of 50 gives 30.
                            setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                                "shsm_new",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("smooth", filterSharpSmooth.AdaptiveSmoothLimit) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("sharp", filterSharpSmooth.AdaptiveSharpLimit) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("strength_smooth", DescreenValueToStrength(filterSharpSmooth.AdaptiveSmoothLevel)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("strength_sharp", DescreenValueToStrength(filterSharpSmooth.AdaptiveSharpLevel)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("l_only", filterSharpSmooth.LuminosityOnly));
                        }
                        else
                        {
                            // With a radius, all four adaptive values are divided by 100, and
                            // transfer factor and primal transfer are added.
                            setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("shsm_jane",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("smooth_value", filterSharpSmooth.AdaptiveSmoothLimit * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("sharp_value", filterSharpSmooth.AdaptiveSharpLimit * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("smooth_factor", filterSharpSmooth.AdaptiveSmoothLevel * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("sharp_factor", filterSharpSmooth.AdaptiveSharpLevel * 0.01) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("gauss_width_um", filterSharpSmooth.FilterRadius) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("grey_steered", filterSharpSmooth.GreySteered) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("transfer_factor", filterSharpSmooth.TransferFactor) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("primal_transfer", filterSharpSmooth.PrimalTransfer) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("simple_grey", filterSharpSmooth.SimpleGrey) +
                                CreateParameterString("clamp_rgb_mode", filterSharpSmooth.RgbClampMode) +
                                CreateParameterString("mode", filterSharpSmooth.DescreenMode));
                        }
                        break;
                }
            }
            return setup;
        }

        /// <summary>
        /// Create graphics engine string from modify monochrome setting.
        /// </summary>
        /// <param name="filterModifyMonochrome">filter modify monochrome</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(LantavoFilterModifyMonochrome filterModifyMonochrome, LantavoFilterChainColorSpace colorSpace)
        {
            var setup = string.Empty;
            // Despeckle and hole filling apply only to 1-bit chains (G4). The invert flag below is
            // added for any color space.
            if (colorSpace == LantavoFilterChainColorSpace.G4)
            {
                var despeckle = GetGraphicsEngineSetupDespeckle("despeckle", filterModifyMonochrome.Despeckle) +
                    GetGraphicsEngineSetupDespeckle("fill_hole", filterModifyMonochrome.HoleFilling);

                // When both despeckle settings are inactive, no modify_bw group is written.
                if (!string.IsNullOrEmpty(despeckle))
                {
                    setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup("modify_bw", despeckle);
                }
            }

            if (filterModifyMonochrome.Invert)
            {
                // Written as a bare flag with a trailing space, outside any group.
                setup += "/invert ";
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string from auto threshold setting.
        /// </summary>
        /// <param name="filterAutoThreshold">filter auto threshold</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(LantavoFilterAutoThreshold filterAutoThreshold, LantavoFilterChainColorSpace colorSpace)
        {
            string setup = string.Empty;
            // Only 8-bit grey chains with an active filter get auto threshold.
            if (colorSpace == LantavoFilterChainColorSpace.G8 &&
                filterAutoThreshold.Active)
            {
                string autoThreshold = string.Empty;
                // RadiusIsPixel only picks the parameter name: radius for pixels, radius_mm for
                // millimeters. The value is the same either way.
                if (filterAutoThreshold.RadiusIsPixel)
                {
                    autoThreshold = LantavoGraphicsEngineParameterCreator.CreateParameterString("radius", filterAutoThreshold.Radius);
                }
                else
                {
                    autoThreshold = LantavoGraphicsEngineParameterCreator.CreateParameterString("radius_mm", filterAutoThreshold.Radius);
                }
                // MinimumWhite is inverted against 255 (200 becomes 55), and Offset is negated
                // before writing.
                autoThreshold +=
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("chop_black", filterAutoThreshold.ChopBlack) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("chop_white", filterAutoThreshold.ChopWhite) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("max_black", filterAutoThreshold.MaximumBlack) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("min_white", (pureGreyWhite - filterAutoThreshold.MinimumWhite)) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("offset", -filterAutoThreshold.Offset) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("contrast", filterAutoThreshold.DifferenceFactor);

                setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("auto_threshold1", autoThreshold);
            }
            return setup;
        }

        /// <summary>
        /// Create graphics engine string from fractioned black and white setting and selected color space and used filters.
        /// </summary>
        /// <param name="filterBlackWhitePoint">filter black and white point</param>
        /// <param name="filterGreyCorrection">filter grey correction</param>
        /// <param name="filterGammaAdjust">filter grey correction</param>
        /// <param name="filterSnapGrey">filter grey correction</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(
            LantavoFilterBlackWhitePoint filterBlackWhitePoint,
            LantavoFilterGreyCorrection filterGreyCorrection,
            LantavoFilterGammaAdjust filterGammaAdjust,
            LantavoFilterSnapGrey filterSnapGrey,
            LantavoFilterChainColorSpace colorSpace)
        {
            // Routes black/white point handling by chain color space: RGB with or without snap
            // grey, Lab together with gamma adjust, and 8-bit grey alone. CMYK and 1-bit chains
            // return empty.
            switch (colorSpace)
            {
                case LantavoFilterChainColorSpace.Rgb:
                    // A null snap grey selects the flt-based RGB builder. A non-null one folds the
                    // black/white point and the grey table into the snap grey shsm_jane group.
                    if (filterSnapGrey == null)
                    {
                        return GetGraphicsEngineSetupFilterRgb(filterBlackWhitePoint, filterGreyCorrection);
                    }
                    else
                    {
                        return GetGraphicsEngineSetupFilterRgb(filterBlackWhitePoint, filterGreyCorrection, filterSnapGrey);
                    }
                case LantavoFilterChainColorSpace.Lab:
                    return GetGraphicsEngineSetupFilterLab(filterBlackWhitePoint, filterGammaAdjust);

                case LantavoFilterChainColorSpace.G8:
                    return GetGraphicsEngineSetupFilterGrey(filterBlackWhitePoint);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Create graphics engine string from fractioned rgb black and white setting and grey correction setting.
        /// </summary>
        /// <param name="filterBlackWhitePoint">filter black and white point</param>
        /// <param name="filterGreyCorrection">filter grey correction</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterRgb(LantavoFilterBlackWhitePoint filterBlackWhitePoint, LantavoFilterGreyCorrection filterGreyCorrection)
        {
            var setup = string.Empty;
            var param = string.Empty;
            // The black/white point contributes only when the blend differs from pure black and
            // white.
            if (CreateFractionedBlackWhite(out LantavoRgbColorValue fractionedBlackRgbColorValue, out LantavoRgbColorValue fractionedWhiteRgbColorValue, filterBlackWhitePoint))
            {
                param +=
                    "/no_clamp_bw_point " +
                    CreateParameterString("black", fractionedBlackRgbColorValue) +
                    CreateParameterString("white", fractionedWhiteRgbColorValue) +
                    "/bw_mode=0 ";
            }

            if (filterGreyCorrection.Active)
            {
                var normMidGrey = string.Empty;
                // Each grey correction entry becomes an rgb group from channels 0..2. The joined
                // list is passed through MaskPercents before it is wrapped in grey_tbl.
                foreach (var item in filterGreyCorrection.GreyCorrections)
                {
                    var rgbColorValue = new LantavoRgbColorValue(item.Value.Value0, item.Value.Value1, item.Value.Value2);
                    normMidGrey += CreateParameterString("rgb", rgbColorValue);
                }

                if (!string.IsNullOrEmpty(normMidGrey))
                {
                    param +=
                        "/grey_tbl=(" + LantavoGraphicsEngineParameterCreator.MaskPercents(normMidGrey.Trim()) + ") " +
                        "/tbl_change=y ";
                }
            }

            // With nothing to write, setup stays empty; otherwise everything is nested as
            // flt=(create=(...)).
            if (!string.IsNullOrEmpty(param))
            {
                setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                    "flt",
                    LantavoGraphicsEngineParameterCreator.CreateParameterGroup("create", param.Trim()));
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string from fractioned rgb black and white setting.
        /// </summary>
        /// <param name="filterBlackWhitePoint">filter black and white point</param>
        /// <param name="filterGreyCorrection">filter grey correction</param>
        /// <param name="filterSnapGrey">filter snap grey</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterRgb(LantavoFilterBlackWhitePoint filterBlackWhitePoint, LantavoFilterGreyCorrection filterGreyCorrection, LantavoFilterSnapGrey filterSnapGrey)
        {
            var setup = string.Empty;
            {
                // Same inputs as the flt builder, but the parameters are named black_in/white_in,
                // have no bw_mode or tbl_change, and are handed to the snap grey group as inner
                // parameters.
                if (CreateFractionedBlackWhite(out LantavoRgbColorValue fractionedBlackRgbColorValue, out LantavoRgbColorValue fractionedWhiteRgbColorValue, filterBlackWhitePoint))
                {
                    setup += CreateParameterString("black_in", fractionedBlackRgbColorValue) + CreateParameterString("white_in", fractionedWhiteRgbColorValue);
                }

                if (filterGreyCorrection.Active)
                {
                    string normMidGrey = string.Empty;
                    foreach (var item in filterGreyCorrection.GreyCorrections)
                    {
                        var rgbColorValue = new LantavoRgbColorValue(item.Value.Value0, item.Value.Value1, item.Value.Value2);
                        normMidGrey += CreateParameterString("rgb", rgbColorValue);
                    }

                    if (!string.IsNullOrEmpty(normMidGrey))
                    {
                        setup += "/grey_tbl=(" + LantavoGraphicsEngineParameterCreator.MaskPercents(normMidGrey.Trim()) + ") ";
                    }
                }

                // For RGB this always yields a snap grey group, even when setup is empty.
                return GetGraphicsEngineSetupFilter(filterSnapGrey, LantavoFilterChainColorSpace.Rgb, setup);
            }
        }

        /// <summary>
        /// Create graphics engine string from filter black and white point setting for greyscale images.
        /// </summary>
        /// <param name="filterBlackWhitePoint">filter black and white point</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterGrey(LantavoFilterBlackWhitePoint filterBlackWhitePoint)
        {
            string setup = string.Empty;
            // Nothing is written unless the grey blend differs from 0 and 255.
            if (CreateFractionedBlackWhite(
                out short fractionedBlackGrayValue,
                out short fractionedWhiteGrayValue,
                filterBlackWhitePoint))
            {
                setup +=
                    LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                        "bw_point",
                        "/no_clamp_bw_point " +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("black_point", fractionedBlackGrayValue) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("white_point", fractionedWhiteGrayValue));
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string from fractioned lab black and white setting.
        /// </summary>
        /// <param name="filterBlackWhitePoint">filter black and white point</param>
        /// <param name="filterGammaAdjust">filter gamma adjust</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterLab(LantavoFilterBlackWhitePoint filterBlackWhitePoint, LantavoFilterGammaAdjust filterGammaAdjust)
        {
            var setup = string.Empty;

            byte blackPoint = 0;
            // A negative channel 0 leaves the black point at 0.
            if (filterBlackWhitePoint.BlackPoint.Value.Value0 >= 0)
            {
                blackPoint = Convert.ToByte(filterBlackWhitePoint.BlackPoint.Value.Value0);
            }

            // White defaults to L 255 with a and b at the 128 offset, which is the value of
            // pureLabWhite.
            byte whitePointL = 255;
            byte whitePointA = 128;
            byte whitePointB = 128;

            if (filterBlackWhitePoint.WhitePoint.Value.Value0 >= 0)
            {
                // a and b are shifted by 128 and clamped to 0..255, so -200 becomes 0 and 30
                // becomes 158. L is converted without clamping.
                whitePointL = Convert.ToByte(filterBlackWhitePoint.WhitePoint.Value.Value0);
                whitePointA = Convert.ToByte(Math.Min(255, Math.Max(0, filterBlackWhitePoint.WhitePoint.Value.Value1 + 128)));
                whitePointB = Convert.ToByte(Math.Min(255, Math.Max(0, filterBlackWhitePoint.WhitePoint.Value.Value2 + 128)));
            }

            var whitePointLab = new LantavoLabColorValue(whitePointL, whitePointA, whitePointB);

            string bwParams = string.Empty;
            // Black/white parameters are written only when the black point is raised or the white
            // point is not neutral.
            if (blackPoint > 0 || !whitePointLab.ValueEquals(pureLabWhite, true))
            {
                bwParams =
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("bw_mode", filterBlackWhitePoint.KeepSaturation) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("black_point", blackPoint) +
                    CreateParameterString("white_point_lab", whitePointLab);
            }

            string gammaParams = CreateFilterGammaAdjustSetup(filterGammaAdjust);

            // A bw_point group is written if either black/white or gamma parameters exist. Gamma
            // alone yields a group without bw_mode.
            if (!string.IsNullOrEmpty(bwParams) || !string.IsNullOrEmpty(gammaParams))
            {
                setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup("bw_point", bwParams + gammaParams);
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string from filter gamma adjust.
        /// </summary>
        /// <param name="filterGammaAdjust">filter gamma adjust</param>
        /// <returns>graphics engine string</returns>
        private static string CreateFilterGammaAdjustSetup(LantavoFilterGammaAdjust filterGammaAdjust)
        {
            string setup = string.Empty;
            // All three values are written together as soon as any one of them fails AlmostNull
            // with tolerance 0.001.
            if (!LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.Brightness, 0.001)
                || !LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.GammaGreenRed, 0.001)
                || !LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.GammaBlueYellow, 0.001))
            {
                setup =
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("adjust_gamma", filterGammaAdjust.Brightness) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("adjust_gr", filterGammaAdjust.GammaGreenRed) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("adjust_by", filterGammaAdjust.GammaBlueYellow);
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string from filter gamma adjust.
        /// </summary>
        /// <param name="filterGammaAdjust">filter gamma adjust</param>
        /// <returns>graphics engine string</returns>
        private static string CreateFilterBrightnessAdjustSetup(LantavoFilterGammaAdjust filterGammaAdjust)
        {
            string setup = string.Empty;
            // Only Brightness is considered here, and it is written under the name gamma.
            if (!LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.Brightness, 0.001))
            {
                setup = LantavoGraphicsEngineParameterCreator.CreateParameterString("gamma", filterGammaAdjust.Brightness);
            }

            return setup;
        }

        /// <summary>
        /// Create graphics engine string for rgb gray adjust setting.
        /// </summary>
        /// <param name="filterGammaAdjust">filter gamma adjust</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterRgbGrayAdjust(LantavoFilterGammaAdjust filterGammaAdjust, LantavoFilterChainColorSpace colorSpace)
        {
            string setup = string.Empty;

            switch (colorSpace)
            {
                case LantavoFilterChainColorSpace.Rgb:

                    var usedGamma = false;
                    var gamma = "/no_clamp_bw_point ";
                    // A gamma other than 1 that all three channels share is written once as all.
                    // Everything else, including 1,1,1, takes the per-channel branch.
                    if (filterGammaAdjust.Gamma.Value0 != 1 && filterGammaAdjust.Gamma.AllSameValue(3))
                    {
                        usedGamma = true;
                        gamma += LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                                   "gamma",
                                   LantavoGraphicsEngineParameterCreator.CreateParameterString("all", filterGammaAdjust.Gamma.Value0));
                    }
                    else
                    {
                        usedGamma = true;
                        gamma += LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                                    "gamma",
                                    LantavoGraphicsEngineParameterCreator.CreateParameterString("r", filterGammaAdjust.Gamma.Value0) +
                                    LantavoGraphicsEngineParameterCreator.CreateParameterString("g", filterGammaAdjust.Gamma.Value1) +
                                    LantavoGraphicsEngineParameterCreator.CreateParameterString("b", filterGammaAdjust.Gamma.Value2));
                    }

                    // Both branches set usedGamma, so for RGB a flt gamma group is written on
                    // every call.
                    if (usedGamma)
                    {
                        gamma += LantavoGraphicsEngineParameterCreator.CreateParameterString("gamma_is_cmy", filterGammaAdjust.GammaIsCmy);
                        setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                                    "flt",
                                    LantavoGraphicsEngineParameterCreator.CreateParameterGroup("create", gamma));
                    }

                    // A second flt group carries brightness and the two color-axis adjustments
                    // when any one of them is outside the 0.001 tolerance.
                    if (!LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.Brightness, 0.001)
                        || !LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.GammaGreenRed, 0.001)
                        || !LantavoNewToolsPortable.AlmostNull(filterGammaAdjust.GammaBlueYellow, 0.001))
                    {
                        string adjustGamma = string.Empty;

                        adjustGamma =
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("adjust_gamma=all", filterGammaAdjust.Brightness) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("adjust_gr", filterGammaAdjust.GammaGreenRed) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("adjust_by", filterGammaAdjust.GammaBlueYellow);

                        setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                                  "flt",
                                  LantavoGraphicsEngineParameterCreator.CreateParameterGroup("create", adjustGamma));
                    }

                    break;

                case LantavoFilterChainColorSpace.G8:

                    // For 8-bit grey only channel 0 of Gamma is considered. A gamma other than 1
                    // takes precedence, and Brightness is then ignored.
                    if (filterGammaAdjust.Gamma.Value0 != 1)
                    {
                        setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup("bw_point", LantavoGraphicsEngineParameterCreator.CreateParameterString("gamma", filterGammaAdjust.Gamma.Value0));
                    }
                    else
                    {
                        // With a neutral gamma, a non-zero Brightness is written as the bw_point
                        // gamma instead.
                        var brightnessSetup = CreateFilterBrightnessAdjustSetup(filterGammaAdjust);
                        if (!string.IsNullOrWhiteSpace(brightnessSetup))
                        {
                            setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup("bw_point", brightnessSetup);
                        }
                    }

                    break;
            }
            return setup;
        }

        /// <summary>
        /// Create graphics engine string for lab adjust setting.
        /// </summary>
        /// <param name="filterGammaAdjust">filter gamma adjust</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterLabAdjust(LantavoFilterGammaAdjust filterGammaAdjust, LantavoFilterChainColorSpace colorSpace)
        {
            string setup = string.Empty;
            // Lab only. All five values are written as soon as any saturation index or the
            // contrast is non-zero.
            if (colorSpace == LantavoFilterChainColorSpace.Lab)
            {
                if (filterGammaAdjust.Saturation.GammaAPlus != 0 ||
                    filterGammaAdjust.Saturation.GammaBPlus != 0 ||
                    filterGammaAdjust.Saturation.GammaAMinus != 0 ||
                    filterGammaAdjust.Saturation.GammaBMinus != 0 ||
                    filterGammaAdjust.Contrast != 0)
                {
                    setup +=
                        LantavoGraphicsEngineParameterCreator.CreateParameterGroup("lab_adjust",
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("a_plus_gamma", LabGammaIndexToValue(filterGammaAdjust.Saturation.GammaAPlus)) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("a_minus_gamma", LabGammaIndexToValue(filterGammaAdjust.Saturation.GammaAMinus)) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("b_plus_gamma", LabGammaIndexToValue(filterGammaAdjust.Saturation.GammaBPlus)) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("b_minus_gamma", LabGammaIndexToValue(filterGammaAdjust.Saturation.GammaBMinus)) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("l_contrast", LabSetContrastToIndex(filterGammaAdjust.Contrast)));
                }
            }
            return setup;
        }

        /// <summary>
        /// Create graphics engine string from snap black and white setting and selected color space.
        /// </summary>
        /// <param name="filterSnapBlackWhite">filter snap black and white point</param>
        /// <param name="colorSpace">output color space</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(LantavoFilterSnapBlackWhite filterSnapBlackWhite, LantavoFilterChainColorSpace colorSpace)
        {
            // Snap black/white applies to RGB and 8-bit grey; other color spaces return empty.
            switch (colorSpace)
            {
                case LantavoFilterChainColorSpace.Rgb:
                    return GetGraphicsEngineSetupFilterRgb(filterSnapBlackWhite);

                case LantavoFilterChainColorSpace.G8:
                    return GetGraphicsEngineSetupFilterGrey(filterSnapBlackWhite);

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Create graphics engine string from fractioned rgb snap black and white setting.
        /// </summary>
        /// <param name="filterSnapBlackWhite">filter snap black and white point</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterRgb(LantavoFilterSnapBlackWhite filterSnapBlackWhite)
        {
            var setup = string.Empty;
            {
                // rgb_cut is written only when the blended endpoints differ from pure black and
                // white.
                if (CreateFractionedBlackWhite(out LantavoRgbColorValue fractionedBlackRgbColorValue, out LantavoRgbColorValue fractionedWhiteRgbColorValue, filterSnapBlackWhite))
                {
                    setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup("rgb_cut",
                        CreateParameterString("black", fractionedBlackRgbColorValue) +
                        CreateParameterString("white", fractionedWhiteRgbColorValue));
                }
            }
            return setup;
        }

        /// <summary>
        /// Create graphics engine string from filter snap black and white setting for grey images.
        /// </summary>
        /// <param name="filterSnapBlackWhite">filter snap black and white point</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilterGrey(LantavoFilterSnapBlackWhite filterSnapBlackWhite)
        {
            string setup = string.Empty;
            {
                // The grey cut uses channel 0 and is written only when the blend is not exactly 0
                // and 255.
                if (CreateFractionedBlackWhite(
                    out short fractionedBlackGrayValue,
                    out short fractionedWhiteGrayValue,
                    filterSnapBlackWhite))
                {
                    setup +=
                        LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                            "bw_point",
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("black_cut", fractionedBlackGrayValue) +
                            LantavoGraphicsEngineParameterCreator.CreateParameterString("white_cut", fractionedWhiteGrayValue));
                }
            }
            return setup;
        }

        /// <summary>
        /// Create graphics engine string from snap grey setting.
        /// </summary>
        /// <param name="filterSnapGrey">filter snap grey</param>
        /// <param name="colorSpace">output color space</param>
        /// <param name="innerParams">external parameters</param>
        /// <returns>graphics engine string</returns>
        private static string GetGraphicsEngineSetupFilter(
            LantavoFilterSnapGrey filterSnapGrey, 
            LantavoFilterChainColorSpace colorSpace,
            string innerParams)
        {
            string setup = string.Empty;

            // Snap grey applies to RGB only. For other color spaces innerParams is dropped as well
            // and the result is empty.
            if (colorSpace == LantavoFilterChainColorSpace.Rgb)
            {
                var saturationOutputMaximum = filterSnapGrey.OutputSaturationMaximum;
                var saturationInputLow = filterSnapGrey.InputSaturationLow;
                var saturationInputHigh = filterSnapGrey.InputSaturationHigh;
                var saturationOutputLow = filterSnapGrey.OutputSaturationLow;
                var saturationOutputHigh = filterSnapGrey.OutputSaturationHigh;

				// InputSaturationHigh is derived from the low value instead of taken from the
				// filter: 40 gives 50, a value of 0 or less gives 255, and a low value within 10
				// of 255 also gives 255.
				if ((saturationInputLow > 0.0) && ((saturationInputLow + 10.0) < 255.0))
				{
					saturationInputHigh = saturationInputLow + 10.0;
				}
				else if ((saturationInputLow > 0.0) && (Math.Round(saturationInputLow * 2.0) < 255.0))
				{
					saturationInputHigh = Math.Round(saturationInputLow * 2.0);
				}
				else
				{
					saturationInputHigh = 255.0;
				}
				// The output high point follows the derived input high point, not the filter's
				// OutputSaturationHigh.
				saturationOutputHigh = saturationInputHigh;

                // innerParams comes first inside the group, so the RGB black/white and grey table
                // parameters from GetGraphicsEngineSetupFilterRgb come before the snap parameters.
                setup += LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                    "shsm_jane",
                    innerParams +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("snap_to_grey", true) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("sat_out_max", saturationOutputMaximum) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("sat_in_1", saturationInputLow) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("sat_in_2", saturationInputHigh) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("sat_out_1", saturationOutputLow) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("sat_out_2", saturationOutputHigh) +
                    "/gauss_width_um=0");
            }

            return setup;
        }

        /// <summary>
        /// Format rgb color value as parameter group.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">rgb color value</param>
        /// <returns>parameter string</returns>
        /// <exception cref="ArgumentNullException">If value is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">If parameter name is <c>null</c> or empty string.</exception>
        public static string CreateParameterString(string name, LantavoRgbColorValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Empty string", "name");
            }

            string colorString;
            // Equal channels collapse into a single all entry, so (128,128,128) writes all=128;
            // otherwise r, g and b are written separately. Numbers use the invariant culture so
            // the decimal format does not depend on the machine.
            if (value.ValueR == value.ValueG && value.ValueR == value.ValueB)
            {
                colorString = LantavoGraphicsEngineParameterCreator.CreateParameterString("all", value.ValueR.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                colorString =
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("r", value.ValueR.ToString(CultureInfo.InvariantCulture)) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("g", value.ValueG.ToString(CultureInfo.InvariantCulture)) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("b", value.ValueB.ToString(CultureInfo.InvariantCulture));
            }
            return LantavoGraphicsEngineParameterCreator.CreateParameterGroup(name, colorString);
        }

        /// <summary>
        /// Format lab color value as parameter group.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">lab color value</param>
        /// <returns>parameter string</returns>
        /// <exception cref="ArgumentNullException">If value is <c>null</c>.</exception>
        /// <exception cref="ArgumentException">If parameter name is <c>null</c> or empty string.</exception>
        public static string CreateParameterString(string name, LantavoLabColorValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Empty string", "name");
            }

            // Lab values are always written as three entries L, a and b, with no collapsing.
            string colorString =
                LantavoGraphicsEngineParameterCreator.CreateParameterString("L", value.ValueL.ToString(CultureInfo.InvariantCulture)) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("a", value.ValueA.ToString(CultureInfo.InvariantCulture)) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("b", value.ValueB.ToString(CultureInfo.InvariantCulture));
            return LantavoGraphicsEngineParameterCreator.CreateParameterGroup(name, colorString);
        }

        /// <summary>
        /// Format rendering intent as parameter string.
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">rendering intent</param>
        /// <returns>parameter string</returns>
        /// <exception cref="ArgumentException">If the rendering intent is invalid.</exception>
        public static string CreateParameterString(string name, LantavoRenderingIntent value)
        {
            string val = string.Empty;
            // Unlike the clamp and descreen mappings, an unknown intent throws ArgumentException.
            switch (value)
            {
                case LantavoRenderingIntent.AbsoluteColorimetric:
                    val = "absolute";
                    break;
                case LantavoRenderingIntent.Perceptual:
                    val = "perceptual";
                    break;
                case LantavoRenderingIntent.RelativeColorimetric:
                    val = "relative";
                    break;
                case LantavoRenderingIntent.Saturation:
                    val = "saturation";
                    break;
                default:
                    throw new ArgumentException(
                        LantavoNewToolsPortable.ExceptionFormat("Invalid rendering intent {0}", value),
                        "value");
            }
            return LantavoGraphicsEngineParameterCreator.CreateParameterString(name, val);
        }

        /// <summary>
        /// Convert a millimeter size to a pixel size.
        /// </summary>
        /// <param name="size">millimeter size</param>
        /// <param name="resolution">resolution</param>
        /// <returns>pixel size</returns>
        public static LantavoPixelSize ConvertMillimeterToPixel(LantavoMillimeterSize size, LantavoResolution resolution)
        {
            if (size == null)
            {
                throw new ArgumentNullException("size");
            }
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            // Width uses the horizontal resolution and height the vertical one.
            return new LantavoPixelSize(
                ConvertMillimeterToPixel(size.Width, resolution.HorizontalDpi),
                ConvertMillimeterToPixel(size.Height, resolution.VerticalDpi));
        }

        /// <summary>
        /// Convert a millimeter rectangle to a pixel rectangle.
        /// </summary>
        /// <param name="rectangle">millimeter rectangle</param>
        /// <param name="resolution">resolution</param>
        /// <returns>pixel rectangle</returns>
        public static LantavoPixelRectangle ConvertMillimeterToPixel(LantavoMillimeterRectangle rectangle, LantavoResolution resolution)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            return new LantavoPixelRectangle(
                ConvertMillimeterToPixel(rectangle.Position, resolution),
                ConvertMillimeterToPixel(rectangle.Size, resolution));
        }

        /// <summary>
        /// Convert a millimeter border to a pixel border.
        /// </summary>
        /// <param name="border">millimeter border</param>
        /// <param name="resolution">resolution</param>
        /// <returns>pixel border</returns>
        public static LantavoPixelBorder ConvertMillimeterToPixel(LantavoMillimeterBorder border, LantavoResolution resolution)
        {
            if (border == null)
            {
                throw new ArgumentNullException("border");
            }
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            // Top and bottom use the vertical dpi, left and right the horizontal dpi.
            return new LantavoPixelBorder(
                ConvertMillimeterToPixel(border.Top, resolution.VerticalDpi),
                ConvertMillimeterToPixel(border.Left, resolution.HorizontalDpi),
                ConvertMillimeterToPixel(border.Bottom, resolution.VerticalDpi),
                ConvertMillimeterToPixel(border.Right, resolution.HorizontalDpi));
        }

        /// <summary>
        /// Convert millimeter to pixel.
        /// </summary>
        /// <param name="millimeter">value in millimeter</param>
        /// <param name="resolution">resolution in dpi</param>
        /// <returns>value in pixel</returns>
        public static long ConvertMillimeterToPixel(double millimeter, double resolution)
        {
            // Every millimeter-to-pixel conversion in this class goes through this one helper, so
            // rounding is decided there.
            return LantavoJobDefinitionExtensions.FromMillimeterToPixel(millimeter, resolution);
        }

        /// <summary>
        /// Convert a millimeter position to a pixel position.
        /// </summary>
        /// <param name="position">millimeter position</param>
        /// <param name="resolution">resolution</param>
        /// <returns>pixel position</returns>
        public static LantavoPixelPosition ConvertMillimeterToPixel(LantavoMillimeterPosition position, LantavoResolution resolution)
        {
            if (position == null)
            {
                throw new ArgumentNullException("position");
            }
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            // Left uses the horizontal dpi and top the vertical dpi.
            return new LantavoPixelPosition(
                ConvertMillimeterToPixel(position.Left, resolution.HorizontalDpi),
                ConvertMillimeterToPixel(position.Top, resolution.VerticalDpi));
        }

        /// <summary>
        /// Convert color mode to render bits.
        /// </summary>
        /// <param name="color">color mode</param>
        /// <param name="colorSpace">color space</param>
        /// <returns>render bits</returns>
        public static int ConvertColorModeToRenderBits(LantavoColorMode color, LantavoColorManagementColorSpace colorSpace)
        {
            int bits;
            switch (color)
            {
                case LantavoColorMode.FlaggedCmyk:
                    // FlaggedCmyk renders 32 bits only for the CMYK output spaces; RGB and Lab
                    // output render 24. Any mode not listed, such as Color, throws.
                    if (colorSpace == LantavoColorManagementColorSpace.Cmyk || colorSpace == LantavoColorManagementColorSpace.CmykGcr)
                    {
                        bits = 32;
                    }
                    else
                    {
                        bits = 24;
                    }
                    break;
                case LantavoColorMode.Grayscale:
                    bits = 8;
                    break;
                case LantavoColorMode.BlackWhite:
                    bits = 1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("color", color, "Invalid color value");
            }
            return bits;
        }

        #region GetGraphicsEngineSetup

        /// <summary>
        /// Create the rectangle parameter string from milimeter object. Without outer parameter group!
        /// </summary>
        /// <param name="rectangle">milimeter rectangle</param>
        /// <param name="resolution">resolution</param>
        /// <returns>gff parameter string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupRectangleInnerString(LantavoMillimeterRectangle rectangle, LantavoResolution resolution)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            string gfeSetupString = string.Empty;

            // A rectangle with zero area means no crop; an empty string is returned before the
            // resolution is checked.
            if (rectangle.Area > 0.0)
            {
                // Zero dpi on either axis cannot map millimeters to pixels, so this throws, but
                // only when cropping is requested.
                if (resolution.HorizontalDpi == 0 ||
                    resolution.VerticalDpi == 0)
                {
                    throw new ArgumentException("Cannot calculate area of interest with zero resolution");
                }

                long left = ConvertMillimeterToPixel(rectangle.Position.Left, resolution.HorizontalDpi);
                long top = ConvertMillimeterToPixel(rectangle.Position.Top, resolution.VerticalDpi);
                long width = ConvertMillimeterToPixel(rectangle.Size.Width, resolution.HorizontalDpi);
                long height = ConvertMillimeterToPixel(rectangle.Size.Height, resolution.VerticalDpi);

                // cut_len is the width and cut_lin the height, both in pixels.
                gfeSetupString =
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("cut_x", left) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("cut_y", top) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("cut_len", width) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("cut_lin", height);
            }

            return gfeSetupString;
        }

        /// <summary>
        /// Create the resolution string for x and y in pixels.
        /// </summary>
        /// <param name="resolution">resolution</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupResolutionString(LantavoResolution resolution)
        {
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            string gfeSetupString = string.Empty;

            // Only the horizontal dpi is tested. A zero horizontal dpi writes no config line, and
            // AddFilterSetupLine turns the empty string into nothing.
            if (resolution.HorizontalDpi != 0)
            {
                gfeSetupString = LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                    "config",
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("x_dpi", resolution.HorizontalDpi) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("y_dpi", resolution.VerticalDpi));
            }

            return AddFilterSetupLine(gfeSetupString);
        }

        /// <summary>
        /// Create the border string.
        /// </summary>
        /// <param name="border">border</param>
        /// <param name="resolution">resolution</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupBorderString(LantavoMillimeterBorder border, LantavoResolution resolution)
        {
            if (border == null)
            {
                throw new ArgumentNullException("border");
            }

            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }

            string gfeSetupString = string.Empty;

            // Same rule as the resolution line: the border is written only when the horizontal dpi
            // is non-zero.
            if (resolution.HorizontalDpi != 0)
            {
                var pixels = ConvertMillimeterToPixel(border, resolution);
                gfeSetupString = LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                    "border",
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("t", pixels.Top) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("l", pixels.Left) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("r", pixels.Right) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("b", pixels.Bottom));
            }

            return AddFilterSetupLine(gfeSetupString);
        }
        /// <summary>
        /// Create setup line.
        /// </summary>
        /// <param name="hpglSetting">hpgl setup</param>
        /// <param name="color">color mode</param>
        /// <param name="isInkedArea">inked area only</param>
        /// <returns>set up string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupHpglSettingInnerString(LantavoHpglSetting hpglSetting, LantavoColorMode color, bool isInkedArea)
        {
            if (hpglSetting == null)
            {
                throw new ArgumentNullException("hpglSetting");
            }

            string gfeSetupString = string.Empty;

            if (hpglSetting != null)
            {
                string vectorString = string.Empty;
                int vectorParam = -1;

                // The line raster mode maps to a dither mode number; any other value leaves
                // vectorString empty.
                switch (hpglSetting.LineRasterMode)
                {
                    case LantavoHpglLineRasterMode.Raster:
                        vectorParam = 4;
                        break;

                    case LantavoHpglLineRasterMode.Vector:
                        vectorParam = 0;
                        break;
                }

                // The same vectorString is used below for both the line and the fill dither
                // options.
                if (vectorParam != -1)
                {
                    vectorString = "mode=" + vectorParam.ToString(CultureInfo.InvariantCulture);
                }

                string rasterString = string.Empty;
                int rasterParam = -1;
                // The RTL raster mode maps to a number for the raster dither options; unlisted
                // modes leave rasterString empty.
                switch (hpglSetting.RtlRasterMode)
                {
                    case LantavoHpglRtlRasterMode.Error:
                        rasterParam = 8;
                        break;

                    case LantavoHpglRtlRasterMode.Ignore:
                        rasterParam = 6;
                        break;

                    case LantavoHpglRtlRasterMode.Fill:
                        rasterParam = 4;
                        break;
                }

                if (rasterParam != -1)
                {
                    rasterString = "mode=" + rasterParam.ToString(CultureInfo.InvariantCulture);
                }

                string isMonoMode = string.Empty;
                string isGrayscale = string.Empty;
                string hpcBits = string.Empty;
                // The color mode sets three related values: black/white is mono, greyscale and 1
                // hpc bit; greyscale is not mono, greyscale and 24 bits; all other modes are color
                // with 24 bits.
                switch (color)
                {
                    case LantavoColorMode.BlackWhite:
                        isMonoMode = LantavoGraphicsEngineParameterCreator.CreateParameterString("is_mono", true);
                        isGrayscale = LantavoGraphicsEngineParameterCreator.CreateParameterString("do_grayscale", true);
                        hpcBits = LantavoGraphicsEngineParameterCreator.CreateParameterString("hpc_bits", 1);
                        break;
                    case LantavoColorMode.Grayscale:
                        isMonoMode = LantavoGraphicsEngineParameterCreator.CreateParameterString("is_mono", false);
                        isGrayscale = LantavoGraphicsEngineParameterCreator.CreateParameterString("do_grayscale", true);
                        hpcBits = LantavoGraphicsEngineParameterCreator.CreateParameterString("hpc_bits", 24);
                        break;
                    default: // LantavoColorMode.FlaggedCmyk, LantavoColorMode.Color
                        isMonoMode = LantavoGraphicsEngineParameterCreator.CreateParameterString("is_mono", false);
                        isGrayscale = LantavoGraphicsEngineParameterCreator.CreateParameterString("do_grayscale", false);
                        hpcBits = LantavoGraphicsEngineParameterCreator.CreateParameterString("hpc_bits", 24);
                        break;
                }

                string mergeString = string.Empty;

                // Merge sets both merge flags together, and an unset merge writes both as false.
                if (hpglSetting.Merge)
                {
                    mergeString =
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("do_merge", true) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("do_merge_override", true);
                }
                else
                {
                    mergeString =
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("do_merge", false) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("do_merge_override", false);
                }

                string penString = string.Empty;
                string additionalParameters = string.Empty;

                // penString and additionalParameters are still empty here. Pen groups and KIP
                // options are appended after this base block, so their parameters come later in
                // the string.
                gfeSetupString = mergeString +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("do_snap_to_solid", hpglSetting.SnapToSolid) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("do_photo_raster_mode", hpglSetting.UsePhotoRasterMode) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("ignore_ps", isInkedArea) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("do_round_end_cappings", hpglSetting.UseRoundEndCappings) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("raster_density", hpglSetting.RasterDensity) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("line_width_offset_px", hpglSetting.LineWidthCompensation) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("color_lock", !hpglSetting.PenColorByFile) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("width_lock", !hpglSetting.PenWidthByFile) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("dither_options_line", vectorString) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("dither_options_fill", vectorString) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("dither_options_raster", rasterString) +
                    isMonoMode +
                    isGrayscale +
                    hpcBits +
                    penString +
                    additionalParameters;

                // Pen entries are written only when color or width is locked, that is, taken from
                // the settings instead of the file. Width lock alone gives /do_pen=(/nr=3
                // /w=0.35); with both locks the width comes first, then a space, then /r /g /b.
                if (!hpglSetting.PenColorByFile || !hpglSetting.PenWidthByFile)
                {
                    foreach (var pen in hpglSetting.HpglPens)
                    {
                        string penDetail = string.Empty;
                        if (!hpglSetting.PenWidthByFile)
                        {
                            penDetail = "/w=" + pen.Width.ToString(CultureInfo.InvariantCulture);
                        }
                        if (!hpglSetting.PenColorByFile)
                        {
                            // The separating space is needed only when a width already precedes
                            // the color.
                            if (!hpglSetting.PenWidthByFile)
                                penDetail += ' ';
                            penDetail +=
                                "/r=" + pen.Color.ValueR.ToString(CultureInfo.InvariantCulture) +
                                " /g=" + pen.Color.ValueG.ToString(CultureInfo.InvariantCulture) +
                                " /b=" + pen.Color.ValueB.ToString(CultureInfo.InvariantCulture);
                        }
                        gfeSetupString += "/do_pen=(/nr=" + pen.PenNumber.ToString(CultureInfo.InvariantCulture) + ' ' + penDetail + ") ";
                    }
                }
                //Done separately because this is not a static function...
                LantavoKipOptionParser optionParser = new LantavoKipOptionParser();
                // The additional parameter string is parsed as KIP options last, so its output
                // follows the pen table and may repeat parameters set above; -a, for example,
                // writes do_merge again.
                penString = optionParser.ParseString(hpglSetting.AdditionalParameter);

                gfeSetupString += penString;
            }

            return gfeSetupString;
        }

        /// <summary>
        /// Create setup to read hpgl/2 file.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="color">Exported Color Depth</param>
        /// <param name="resolution">Exported resolution</param>
        /// <param name="hpglSetting">Hpgl setup</param>
        /// <param name="rectangle">Exported area</param>
        /// <param name="rotation">desired rotation</param>
        /// <param name="minimumLineWidth">in mm</param>
        /// <param name="minimumGrayscale">halftone percentage if filled as solid 0.000%</param>
        /// <param name="minimumDitheredLineWidth"> in mm line widths below this value are rendered dithered, above rendered as solid</param>
        /// <param name="isInkedArea">only true if a mask is being generated from a proof</param>
        /// <returns>Setupstring</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFileReadHpglString(
            string fileName,
            int pageIndex,
            LantavoColorMode color,
            LantavoResolution resolution,
            LantavoHpglSetting hpglSetting,
            LantavoMillimeterRectangle rectangle,
            LantavoRotation rotation,
            double minimumLineWidth,
            double minimumGrayscale, 
            double minimumDitheredLineWidth,
            bool isInkedArea)
        {
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }
            if (hpglSetting == null)
            {
                throw new ArgumentNullException("hpglSetting");
            }
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }
            string colorString = string.Empty;
            // Each color mode picks its bit depth text; a mode outside the four cases leaves
            // colorString empty.
            switch (color)
            {
                case LantavoColorMode.Color:
                case LantavoColorMode.FlaggedCmyk:
                    colorString = "/bits=25 /rgb_24=Y ";
                    break;
                case LantavoColorMode.Grayscale:
                    colorString = "/gray /bits=8 /rgb_24=Y ";
                    break;
                case LantavoColorMode.BlackWhite:
                    colorString = "/bits=1 ";
                    break;
            }

            string cutString = string.Empty;

            // The viewport is written only for a rectangle with positive area. Offsets and sizes
            // use the same millimeter-to-pixel helper as the crop strings.
            if (rectangle != null && rectangle.Area > 0.0)
            {
                long left = ConvertMillimeterToPixel(rectangle.Position.Left, resolution.HorizontalDpi);
                long top = ConvertMillimeterToPixel(rectangle.Position.Top, resolution.VerticalDpi);
                long width = ConvertMillimeterToPixel(rectangle.Size.Width, resolution.HorizontalDpi);
                long height = ConvertMillimeterToPixel(rectangle.Size.Height, resolution.VerticalDpi);

                cutString = LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                        "viewport_hpgl",
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("xoffs", left) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("yoffs", top) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("xsize", width) +
                        LantavoGraphicsEngineParameterCreator.CreateParameterString("ysize", height));
            }

            // Only the horizontal dpi is passed, as dpi. The rotation is converted with
            // RotationToGffAngle, which throws for rotations other than the four fixed ones.
            string gfeSetupString =
                LantavoGraphicsEngineParameterCreator.CreateParameterString("in", fileName) +
                colorString +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("min_width_pt", minimumLineWidth) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("line_snap_threshold_width_pt", minimumDitheredLineWidth) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("min_halftone", minimumGrayscale) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("dpi", resolution.HorizontalDpi) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("index", pageIndex) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("rotate", RotationToGffAngle(rotation)) + cutString;

            if (hpglSetting != null)
            {
                gfeSetupString += GetGraphicsEngineSetupHpglSettingInnerString(hpglSetting, color, isInkedArea);
            }

            // Everything is wrapped in one hg group and ended as a single setup line.
            return AddFilterSetupLine(LantavoGraphicsEngineParameterCreator.CreateParameterGroup("hg", gfeSetupString));
        }

        /// <summary>
        /// Reads an HPGL file with a fresh default HPGL setting, zero minimum widths and grey
        /// levels, and isInkedArea false.
        /// </summary>
        public static string ConvertSetupFileReadHpgl(string fileName, int pageIndex, LantavoColorMode color,
                LantavoResolution resolution, LantavoMillimeterRectangle rectangle, LantavoRotation rotation)
        {
            LantavoHpglSetting hpglSetting = new LantavoHpglSetting();
            return GetGraphicsEngineSetupFileReadHpglString(fileName, pageIndex, color, resolution, hpglSetting , rectangle, rotation, 0, 0, 0, false);
        }
        /// <summary>
        /// Create setup to read postscript file.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="color">Exported Color Depth</param>
        /// <param name="colorSpace">Color space</param>
        /// <param name="resolution">Exported resolution</param>
        /// <param name="rectangle">Exported area</param>
        /// <param name="additionalParameter">Additional parameters in gfx format</param>
        /// <returns>Setupstring</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFileReadPostscriptString(
            string fileName,
            int pageIndex,
            LantavoColorMode color,
            LantavoColorManagementColorSpace colorSpace,
            LantavoResolution resolution,
            LantavoMillimeterRectangle rectangle,
            string additionalParameter)
        {
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            // Bits come from the mode and color space pair and throw for unsupported modes. The
            // area string is empty for a zero-area rectangle.
            var bits = ConvertColorModeToRenderBits(color, colorSpace);
            string area = GetGraphicsEngineSetupRectangleInnerString(rectangle, resolution);

            // additionalParameter is appended raw after /rip=Y, so it must already be in engine
            // parameter syntax.
            string gfeSetupString =
                LantavoGraphicsEngineParameterCreator.CreateParameterString("in", fileName) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("bits", bits) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("index", pageIndex) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("x_dpi", resolution.HorizontalDpi) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("y_dpi", resolution.VerticalDpi) +
                area +
                " " + LantavoGraphicsEngineParameterCreator.CreateParameterString("rip", "Y") + " " +
                additionalParameter;

            return AddFilterSetupLine(LantavoGraphicsEngineParameterCreator.CreateParameterGroup("gs", gfeSetupString));
        }

        /// <summary>
        /// Create setup to read postscript file, each page to single file.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="outPathAndName">destination path and name</param>
        /// <param name="color">Exported Color Depth</param>
        /// <param name="colorSpace">Color space</param>
        /// <param name="resolution">Exported resolution</param>
        /// <param name="rectangle">Exported area</param>
        /// <param name="iccParameter">ICC file(s) to be used to convert the color of the input</param>
        /// <returns>Setupstring</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFileSeparatePostscriptMultipageString(
            string fileName,
            string outPathAndName,
            LantavoColorMode color,
            LantavoColorManagementColorSpace colorSpace,
            LantavoResolution resolution,
            LantavoMillimeterRectangle rectangle,
            string iccParameter)
        {
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            var bits = ConvertColorModeToRenderBits(color, colorSpace);

            var gfeSetupString = string.Empty;
            // All pages are rendered. n_out_prototype names the output for each page, and the ICC
            // text is appended raw at the end.
            gfeSetupString =
                LantavoGraphicsEngineParameterCreator.CreateParameterString("in", fileName) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("bits", bits) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("pages", "all") +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("f_page_finished_stdcall", "{0}") +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("n_out_prototype", outPathAndName) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("x_dpi", resolution.HorizontalDpi) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("y_dpi", resolution.VerticalDpi) +
                " " + "/rip=Y" + " " + iccParameter;

            return AddFilterSetupLine(LantavoGraphicsEngineParameterCreator.CreateParameterGroup("gs", gfeSetupString));
        }

        /// <summary>
        /// Create the black and white enhance string.
        /// </summary>
        /// <param name="psSetting">Postscript setting</param>
        /// <param name="scaling">scaling percentage</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupEnhanceBlackWhiteString(LantavoPsSetting psSetting, double scaling)
        {
            if (psSetting == null)
            {
                throw new ArgumentNullException("psSetting");
            }

            string gfeSetupString = string.Empty;
            int minFeatureSize = 0;

            switch (psSetting.MinFeatureSize)
            {
                case LantavoPostscriptMinFeatureSize.Small:
                    minFeatureSize = 1; break;
                case LantavoPostscriptMinFeatureSize.Medium:
                    minFeatureSize = 2; break;
                case LantavoPostscriptMinFeatureSize.Large:
                    minFeatureSize = 3; break;
                case LantavoPostscriptMinFeatureSize.Off:
                default:
                    minFeatureSize = 0; break;
            }

            // The feature size level is scaled, rounded with Convert.ToInt32 (ties to even) and
            // clamped to 0..3. Medium (2) at 0.7 gives 1, Large (3) at 2.0 gives 3, and Small (1)
            // at 0.5 gives 0, which writes nothing.
            var adjustedSize = Math.Max(0, Math.Min(3, Convert.ToInt32(minFeatureSize * scaling)));

            if (adjustedSize > 0)
            {
                string psOptions = LantavoGraphicsEngineParameterCreator.CreateParameterString("size", adjustedSize) +
                                   LantavoGraphicsEngineParameterCreator.CreateParameterString("method", 0);

                gfeSetupString = AddFilterSetupLine(LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                        "enhance_bw",
                        psOptions));
            }
            return gfeSetupString;
        }

        /// <summary>
        /// Create setup to read postscript file with default settings.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="color">Exported Color Depth</param>
        /// <param name="colorSpace">Color space</param>
        /// <param name="resolution">Exported resolution</param>
        /// <param name="rectangle">Exported area</param>
        /// <returns>Setupstring</returns>
        public static string GetGraphicsEngineSetupFileReadPostscriptString(
            string fileName,
            int pageIndex,
            LantavoColorMode color,
            LantavoColorManagementColorSpace colorSpace,
            LantavoResolution resolution,
            LantavoMillimeterRectangle rectangle)
        {
            // Same as the full overload with no additional parameters.
            return GetGraphicsEngineSetupFileReadPostscriptString(fileName, pageIndex, color, colorSpace, resolution, rectangle, string.Empty);
        }

        /// <summary>
        /// Create setup to read DWF file.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="color">Exported Color Depth</param>
        /// <param name="colorSpace">Color space</param>
        /// <param name="resolution">Exported resolution</param>
        /// <param name="minimumLineWeight">min drawing line weight</param>
        /// <param name="rectangle">Exported area</param>
        /// <returns>Setupstring</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFileReadDwfString(
            string fileName,
            int pageIndex,
            LantavoColorMode color,
            LantavoColorManagementColorSpace colorSpace,
            LantavoResolution resolution,
            int minimumLineWeight,
            LantavoMillimeterRectangle rectangle)
        {
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            string area = GetGraphicsEngineSetupRectangleInnerString(rectangle, resolution);

            // The input name and the DWF reader options are two groups separated by a line break,
            // returned together as one setup block.
            return AddFilterSetupLine(
                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("in", LantavoGraphicsEngineParameterCreator.CreateParameterString("name", fileName)) +
                Environment.NewLine +
                LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                    "reader",
                    "/type=dwf " +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("index", pageIndex) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("render_dpi", resolution.HorizontalDpi) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("render_bits", ConvertColorModeToRenderBits(color, colorSpace)) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("min_line_weight", minimumLineWeight) +
                    area));
        }

        /// <summary>
        /// Create setup to read raster file.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="imageDataFormat">Data format</param>
        /// <param name="resolution">Exported resolution</param>
        /// <param name="rectangle">Exported area</param>
        /// <param name="exportIccFileName">file name for icc profile file export</param>
        /// <returns>Setupstring</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFileReadRasterString(
            string fileName,
            int pageIndex,
            LantavoImageDataFormat imageDataFormat,
            LantavoResolution resolution,
            LantavoMillimeterRectangle rectangle,
            string exportIccFileName)
        {
            if (resolution == null)
            {
                throw new ArgumentNullException("resolution");
            }
            if (rectangle == null)
            {
                throw new ArgumentNullException("rectangle");
            }

            string area = GetGraphicsEngineSetupRectangleInnerString(rectangle, resolution);

            // The in group ends with a line break so the reader group follows on its own line.
            string inParams = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("in", LantavoGraphicsEngineParameterCreator.CreateParameterString("name", fileName)) + Environment.NewLine;
            // GetParamsFromFiletype throws for formats it cannot name, so an unsupported format
            // fails here.
            string gfeSetupString = LantavoGraphicsEngineParameterCreator.CreateParameterString("type", GetParamsFromFiletype(imageDataFormat)) + LantavoGraphicsEngineParameterCreator.CreateParameterString("index", pageIndex) + area;

            if (!string.IsNullOrEmpty(exportIccFileName))
            {
                gfeSetupString += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc", exportIccFileName);
            }

            // Unpack errors are ignored for every raster read.
            gfeSetupString += " /ignore_unpack_errors";


            return AddFilterSetupLine(inParams + LantavoGraphicsEngineParameterCreator.CreateParameterGroup("reader", gfeSetupString));
        }

        /// <summary>
        /// Maps the setting to a small integer. NotSet and unknown values give 0, which later
        /// leaves out the minimum line width parameter.
        /// </summary>
        private static int PostscriptMinimumLineWidthToInt32(LantavoPostscriptMinLineWidth postscriptMinimumLineWidth)
        {
            int intVal = 0;
            switch (postscriptMinimumLineWidth)
            {
                case LantavoPostscriptMinLineWidth.Min33:
                    intVal = 1;
                    break;
                case LantavoPostscriptMinLineWidth.Min50:
                    intVal = 2;
                    break;
                case LantavoPostscriptMinLineWidth.Min100:
                    intVal = 3;
                    break;
                case LantavoPostscriptMinLineWidth.NotSet:
                default:
                    intVal = 0;
                    break;
            }
            return intVal;
        }
        /// <summary>
        /// The integer from PostscriptMinimumLineWidthToInt32 is divided by the dpi and multiplied
        /// by 25.4, so Min50 (2) at 600 dpi gives about 0.0847 mm. A resolution of zero or below
        /// returns 0.
        /// </summary>
        [LantavoTraceEntryExit]
        private static double PostscriptMinimumLineWidthToDouble(LantavoPostscriptMinLineWidth postscriptMinimumLineWidth, double resolution)
        {
            double retVal;
            if (resolution > 0)
            {
                retVal = PostscriptMinimumLineWidthToInt32(postscriptMinimumLineWidth) / resolution * _mmPerInch;
            }
            else
            {
                retVal = 0;
            }

            return retVal;
        }

        /// <summary>
        /// Builds extra PostScript reader options from the job's color mode, PostScript setting and
        /// rendering resolution; the result is appended raw to the gs group.
        /// </summary>
        public static string GetAdditionalParameterForPostscriptImport(LantavoColorMode colorMode, LantavoPsSetting psSetting, LantavoResolution renderingDpi)
        {
            if (psSetting == null)
            {
                throw new ArgumentNullException("psSetting");
            }
            if (renderingDpi == null)
            {
                throw new ArgumentNullException("renderingDpi");
            }

            string retVal = string.Empty;
            // Dot form, screen frequency, transparency and do_icc are written only for black/white
            // output.
            if (colorMode == LantavoColorMode.BlackWhite)
            {
                string dotFormParameter = string.Empty;
                // Classic, Spot and unknown modes leave dotFormParameter empty, so no kip_bw_mode
                // is written.
                switch (psSetting.DitherMode)
                {
                    case LantavoPostscriptDitherModeEx.ClassicMachineSupport:
                        dotFormParameter = "lmkip";
                        break;
                    case LantavoPostscriptDitherModeEx.GravurePlus_128partial_128:
                        dotFormParameter = "pekip";
                        break;
                    case LantavoPostscriptDitherModeEx.GravurePlus_Staggered:
                        dotFormParameter = "lekip";
                        break;
                    case LantavoPostscriptDitherModeEx.Direct4Print_Staggered:
                        dotFormParameter = "wtkip";
                        break;
                    case LantavoPostscriptDitherModeEx.Direct4Print_Round:
                        dotFormParameter = "smkip";
                        break;
                    case LantavoPostscriptDitherModeEx.Direct4Print_Square:
                        dotFormParameter = "ddkip";
                        break;
                    case LantavoPostscriptDitherModeEx.GravurePlus_64partial_192:
                        dotFormParameter = "fbkipnew";
                        break;
                    case LantavoPostscriptDitherModeEx.Classic: // not set, the engine selects the best mode if not specified
                    case LantavoPostscriptDitherModeEx.Spot: // not set, the engine selects the best mode if not specified
                    default:
                        break;
                }

                if (!string.IsNullOrEmpty(dotFormParameter))
                {
                    retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("kip_bw_mode", dotFormParameter);
                }

                // A zero or negative frequency leaves out lpi.
                if (psSetting.ScreenFrequency > 0)
                {
                    retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("lpi", psSetting.ScreenFrequency);
                }

                retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("apply_transparency", psSetting.ApplyTransparency);

                retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("do_icc", "Y");
            }

            // Interpolation is written only when it is not disabled; there is no explicit N value.
            if (!psSetting.NoInterpolation)
            {
                retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("do_interpolation", "Y");
            }

            // Uses the horizontal dpi. A result of 0 (NotSet, or no usable resolution) leaves out
            // min_line_width_mm.
            double minLineWidth = PostscriptMinimumLineWidthToDouble(psSetting.MinLineWidth, renderingDpi.HorizontalDpi);

            // These two values and the alpha-bits settings are read from static members of
            // LantavoPsSetting, not from psSetting, so they are the same for every call.
            retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("suppress_delaybind", LantavoPsSetting.SuppressDelayBind);
            retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("min_line_width_method", LantavoPsSetting.MinimumLineWidthMode);

            if (minLineWidth > 0)
            {
                retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("min_line_width_mm", minLineWidth);
            }

            // Anti-aliasing options are passed as extra command-line arguments, for example
            // -dTextAlphaBits=4 when the enum's numeric value is 4. Quick writes nothing.
            if (LantavoPsSetting.TextAlphaBits != LantavoPostscriptAntiAliasingMode.Quick)
            {
                retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("arg_extra", string.Format("-dTextAlphaBits={0}", Convert.ToByte(LantavoPsSetting.TextAlphaBits)));
            }

            if (LantavoPsSetting.GraphicsAlphaBits != LantavoPostscriptAntiAliasingMode.Quick)
            {
                retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("arg_extra", string.Format("-dGraphicsAlphaBits={0}", Convert.ToByte(LantavoPsSetting.GraphicsAlphaBits)));
            }

            // AlignToPixels is always passed, as its numeric byte value.
            retVal += LantavoGraphicsEngineParameterCreator.CreateParameterString("arg_extra", string.Format("-dAlignToPixels={0}", Convert.ToByte(LantavoPsSetting.AlignToPixels)));

            return retVal;
        }

        /// <summary>
        /// Convert the gff command parameter object to graphics engine setup (for file read).
        /// </summary>
        /// <param name="commandParameterExtended">Command parameter object</param>
        /// <returns>GFE Setup</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFileReadString(LantavoGffCommandParameterExtended commandParameterExtended)
        {
            if (commandParameterExtended == null)
            {
                throw new ArgumentNullException("commandParameterExtended");
            }

            string fileReadSetup = string.Empty;

            // Dispatches on file type to one of the reader builders; unsupported types throw
            // ArgumentException.
            switch (commandParameterExtended.FileType)
            {
                case LantavoFileType.Raster:
                case LantavoFileType.CalRaster:
                    // Raster and calibrated raster reads use the same builder and export no ICC
                    // profile.
                    fileReadSetup = GetGraphicsEngineSetupFileReadRasterString(
                        commandParameterExtended.InputFile,
                        commandParameterExtended.PageIndex,
                        commandParameterExtended.ImageDataFormat,
                        commandParameterExtended.Resolution,
                        commandParameterExtended.Rectangle,
                        string.Empty);
                    break;
                case LantavoFileType.Dwf:
                    int minimumLineWeight = 0;
                    LantavoColorMode colorMode = commandParameterExtended.ColorMode;
                    if (colorMode == LantavoColorMode.BlackWhite)
                    {
                        // Dwf reader does not know BlackWhite --> Threshold in Filter
                        colorMode = LantavoColorMode.Grayscale;
                    }

                    // Without file format settings, the DWF minimum line weight stays 0.
                    if (commandParameterExtended.FileFormatSetting != null)
                    {
                        minimumLineWeight = commandParameterExtended.FileFormatSetting.DwfMinimumLineWeight;
                    }

                    fileReadSetup = GetGraphicsEngineSetupFileReadDwfString(
                        commandParameterExtended.InputFile,
                        commandParameterExtended.PageIndex,
                        colorMode,
                        default(LantavoColorManagementColorSpace),
                        commandParameterExtended.Resolution,
                        minimumLineWeight,
                        commandParameterExtended.Rectangle);
                    break;
                case LantavoFileType.EngineeringDocument:
                case LantavoFileType.Pdf:
                    // PDF and engineering documents both go through the PostScript reader.
                    int pageIndex = commandParameterExtended.PageIndex;
                    LantavoPsSetting psSetting = commandParameterExtended.PsSetting;
                    string additionalParameter = string.Empty;

                    // Additional parameters are built in a fixed order: ICC text first, then the
                    // scan pass cache, then the PostScript settings.
                    if (commandParameterExtended?.IccString != null)
                        additionalParameter += commandParameterExtended.IccString;

                    // A scan pass cache turns size scanning off with get_sizes=N and names the
                    // cache.
                    if (!string.IsNullOrEmpty(commandParameterExtended.ScanPassCache))
                    {
                        additionalParameter += LantavoGraphicsEngineParameterCreator.CreateParameterString("get_sizes", "N");
                        additionalParameter += LantavoGraphicsEngineParameterCreator.CreateParameterString("scan_pass_cache", commandParameterExtended.ScanPassCache);
                    }

                    if (psSetting != null)
                    {
                        additionalParameter += GetAdditionalParameterForPostscriptImport(commandParameterExtended.ColorMode, psSetting, commandParameterExtended.Resolution);
                    }

                    // The reader is always asked for FlaggedCmyk, so bits depend only on the color
                    // space: 32 for CMYK and 24 otherwise. The job's own color mode affects only
                    // the PostScript extra parameters.
                    fileReadSetup = GetGraphicsEngineSetupFileReadPostscriptString(
                        commandParameterExtended.InputFile,
                        pageIndex,
                        LantavoColorMode.FlaggedCmyk,
                        commandParameterExtended.ColorSpace,
                        commandParameterExtended.Resolution,
                        commandParameterExtended.Rectangle,
                        additionalParameter);
                    break;
                case LantavoFileType.Hpgl2:
                    // HPGL limits default to 0 when no file format settings are given.
                    double minimumLineWidth = 0.0;
                    double minimumGrayscale = 0.0;
                    double minimumDitheredLineWidth = 0.0;
                    if (commandParameterExtended.FileFormatSetting != null)
                    {
                        minimumLineWidth = commandParameterExtended.FileFormatSetting.HpglMinimumLineWidth;
                        minimumGrayscale = commandParameterExtended.FileFormatSetting.HpglMinimumGrayscale;
                        minimumDitheredLineWidth = commandParameterExtended.FileFormatSetting.HpglMinimumDitheredLineWidth;
                    }
                    
                    LantavoHpglSetting hpglSetting = commandParameterExtended.HpglSetting;
                    // A missing HPGL setting is replaced by a default one instead of being
                    // rejected.
                    if (hpglSetting == null)
                    {
                        hpglSetting = new LantavoHpglSetting();
                    }
                    // Rotation90 maps to an angle of 0 in RotationToGffAngle, so the HPGL file is
                    // read without rotation.
                    fileReadSetup = GetGraphicsEngineSetupFileReadHpglString(
                        commandParameterExtended.InputFile,
                        commandParameterExtended.PageIndex,
                        commandParameterExtended.ColorMode,
                        commandParameterExtended.Resolution,
                        hpglSetting,
                        commandParameterExtended.Rectangle,
                        LantavoRotation.Rotation90,
                        minimumLineWidth, minimumGrayscale, minimumDitheredLineWidth,
                        false);
                    break;
                default:
                    throw new ArgumentException(
                        LantavoNewToolsPortable.ExceptionFormat("Filetype {0} not supported", commandParameterExtended.FileType));
            }

            return fileReadSetup;
        }

        /// <summary>
        /// Create ICC parameter for white and black ramp images.
        /// </summary>
        /// <param name="colorSpace">Color space</param>
        /// <param name="iccSetting">ICC Settings</param>
        /// <param name="compensateGrey">ICC Grey Comensation</param>
        /// <param name="findDarkestBlack">ICC Black Correction</param>
        /// <param name="outputProfile">Output color profile for graphics engine.</param>
        /// <param name="fallbackOutputColorSpace">Color space of output must be this if no valid outp ut color profile is provided.</param>
        /// <param name="colorProfileProvider">provider for color profiles</param>
        /// <returns>GFE setup string</returns>
        public static string GetIccParameterForPostscript(LantavoColorManagementColorSpace colorSpace, 
            LantavoIccSetting iccSetting, 
            bool compensateGrey, 
            bool findDarkestBlack, 
            string outputProfile, 
            LantavoColorManagementColorSpace fallbackOutputColorSpace,
            ILantavoColorProfileProvider colorProfileProvider)
        {
            if (iccSetting == null)
            {
                throw new ArgumentNullException("iccSetting");
            }
            if (colorProfileProvider == null)
            {
                throw new ArgumentNullException("colorProfileProvider");
            }

            string transUnit = string.Empty;
            string iccCmyk = string.Empty;
            string iccRgb = string.Empty;

            if (colorProfileProvider != null)
            {
                // Profiles are looked up by id. An id without an entry leaves the file name empty,
                // and the empty name is still written as icc_cmyk or icc_rgb.
                var profile = colorProfileProvider.FindActiveListEntryById(iccSetting.CmykInputProfileId);
                if (profile != null)
                    iccCmyk = profile.FileName;

                profile = colorProfileProvider.FindActiveListEntryById(iccSetting.RgbInputProfileId);
                if (profile != null)
                    iccRgb = profile.FileName;
            }

			string outputColorSpace = string.Empty;
            // The fallback color space becomes an output keyword; unsupported values are logged
            // and treated as rgb.
            switch (fallbackOutputColorSpace)
            {
                case LantavoColorManagementColorSpace.Rgb:
                    outputColorSpace = "rgb";
                    break;
                case LantavoColorManagementColorSpace.Cmyk:
                    outputColorSpace = "cmyk";
                    break;
                case LantavoColorManagementColorSpace.Lab:
                    outputColorSpace = "lab";
                    break;
                default:
                    outputColorSpace = "rgb";
                    LantavoTracer.TraceError("Unsupported fallback color space {0}", fallbackOutputColorSpace);
                    break;
            }
            switch (colorSpace)
            {
                // Lab: both input profiles, the intent and the compensation flags, with lab.icm as
                // output profile and labu output.
                case LantavoColorManagementColorSpace.Lab:
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk", iccCmyk);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_rgb", iccRgb);
                    transUnit += CreateParameterString("intent", iccSetting.RenderingIntent);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("find_darkest_black", findDarkestBlack);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("compensate_grey", compensateGrey);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_out", _iccProfileLab);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("do_icc", true);
                    transUnit += "/output=labu ";

                    // Embedded profiles are honored when the flag is set (icc_embedded_or_file);
                    // otherwise the configured file is always used.
                    if (iccSetting.RgbUseEmbeddedProfile)
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_override", "icc_embedded_or_file");
                    }
                    else
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_override", "icc_file_always");
                    }

                    if (iccSetting.CmykUseEmbeddedProfile)
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk_override", "icc_embedded_or_file");
                    }
                    else
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk_override", "icc_file_always");
                    }

                    break;
                // RGB output switches ICC off entirely.
                case LantavoColorManagementColorSpace.Rgb:
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("do_icc", false);
                    break;

                // CmykGcr switches ICC off but still names the output color space keyword.
                case LantavoColorManagementColorSpace.CmykGcr:
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("do_icc", false);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("output", outputColorSpace);
                    break;

                case LantavoColorManagementColorSpace.Cmyk:

                    // With a CMYK fallback, the caller's outputProfile is used as the default
                    // CMYK, post-render and output profile; otherwise the CMYK input profile takes
                    // all three roles. Either way the output is cmyk, because outputColorSpace is
                    // "cmyk" in this branch.
                    if (fallbackOutputColorSpace == LantavoColorManagementColorSpace.Cmyk)
                    {
                        // When device CMYK is not color managed, the profile is passed as a raw
                        // extra argument instead of as icc_cmyk.
                        if (iccSetting.DisableColorManagementForDeviceCmyk)
                        {
                            transUnit += "/arg_extra=\"-sDefaultCMYKProfile=" + outputProfile + "\"";
                        }
                        else
                        {
                            transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk", iccCmyk);
                        }

                        // With UseX3Profile the profile is applied after rendering through extra
                        // arguments and the PDF/X-3 profile is turned off; otherwise it is written
                        // as icc_out.
                        if (iccSetting.UseX3Profile)
                        {
                            transUnit += "/arg_extra=\"-sPostRenderProfile=" + outputProfile + "\"";
                            transUnit += "/arg_extra=\"-dUsePDFX3Profile=0\"";
                        }
                        else
                        {
                            transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_out", outputProfile);
                        }

                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("output", outputColorSpace);
                    }
                    else
                    {
                        if (iccSetting.DisableColorManagementForDeviceCmyk)
                        {
                            transUnit += "/arg_extra=\"-sDefaultCMYKProfile=" + iccCmyk + "\"";
                        }
                        else
                        {
                            transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk", iccCmyk);
                        }

                        if (iccSetting.UseX3Profile)
                        {
                            transUnit += "/arg_extra=\"-sPostRenderProfile=" + iccCmyk + "\"";
                            transUnit += "/arg_extra=\"-dUsePDFX3Profile=0\"";
                        }
                        else
                        {
                            transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_out", iccCmyk);
                        }

                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("output", "cmyk");

                    }

                    // Shared tail for both CMYK branches: the RGB input profile, the compensation
                    // flags and ICC switched on.
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_rgb", iccRgb);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("find_darkest_black", findDarkestBlack);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("compensate_grey", compensateGrey);
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("do_icc", true);

                    // special ICM unit settings to prevent color callbacks in order to recover DeviceN colors independent of the output ICM
                    transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("no_color_callbacks", true);
                    // Overprint selects the spot-capable device variant; without it the plain
                    // device is used.
                    if (iccSetting.EnableOverprint)
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("use_kip_spot_device", true);
                    }
                    else
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("use_kip_device", true);
                    }
                    // Fast color is an optional extra argument with no counterpart when it is off.
                    if (iccSetting.UseFastColor)
                    {
                        transUnit += "/arg_extra=\"-dUseFastColor=true\"";
                    }

                    if (iccSetting.RgbUseEmbeddedProfile)
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_override", "icc_embedded_or_file");
                    }
                    else
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_override", "icc_file_always");
                    }

                    if (iccSetting.CmykUseEmbeddedProfile)
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk_override", "icc_embedded_or_file");
                    }
                    else
                    {
                        transUnit += LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk_override", "icc_file_always");
                    }

                    break;

                default:
                    throw new ArgumentException(LantavoNewToolsPortable.ExceptionFormat("ColorManagementColorSpace {0} not supported", colorSpace));
            }


            return transUnit;
        }

        /// <summary>
        /// Create ICC parameter for white and black ramp images.
        /// </summary>
        /// <param name="colorSpace">Color space</param>
        /// <param name="iccSetting">ICC Settings</param>
        /// <param name="compensateGrey">ICC Grey Comensation</param>
        /// <param name="findDarkestBlack">ICC Black Correction</param>
        /// <param name="colorProfileProvider">provider for color profiles</param>
        /// <returns>GFE setup string</returns>
        public static string GetIccParameterForRaster(LantavoColorManagementColorSpace colorSpace, LantavoIccSetting iccSetting, bool compensateGrey, bool findDarkestBlack, ILantavoColorProfileProvider colorProfileProvider)
        {
            if (iccSetting == null)
            {
                throw new ArgumentNullException("iccSetting");
            }
            if (colorProfileProvider == null)
            {
                throw new ArgumentNullException("colorProfileProvider");
            }

            string iccCmyk = string.Empty;
            string iccRgb = string.Empty;

            if (colorProfileProvider != null)
            {
                // Same profile lookup as the PostScript variant; a missing entry leaves the name
                // empty.
                var profile = colorProfileProvider.FindActiveListEntryById(iccSetting.CmykInputProfileId);
                if (profile != null)
                    iccCmyk = profile.FileName;

                profile = colorProfileProvider.FindActiveListEntryById(iccSetting.RgbInputProfileId);
                if (profile != null)
                    iccRgb = profile.FileName;
            }

			string gfeIccSetupString = string.Empty;
            // Only Lab and CMYK get an ICC group, and both convert to labu through lab.icm. Other
            // color spaces return an empty string. The intent is mapped like in the PostScript
            // variant.
            if (colorSpace == LantavoColorManagementColorSpace.Lab || colorSpace == LantavoColorManagementColorSpace.Cmyk)
            {
				gfeIccSetupString +=
					LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_cmyk", iccCmyk) +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_rgb", iccRgb) +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_lab", _iccProfileLab) +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("output", "labu") +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("icc_out", _iccProfileLab) +
					CreateParameterString("intent", iccSetting.RenderingIntent) +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("find_darkest_black", findDarkestBlack) +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("compensate_grey", compensateGrey) +
					LantavoGraphicsEngineParameterCreator.CreateParameterString("render_intent_by_icm", "Y") + // If "render_intent_by_icm=Y" the later defined "intent=..." are taken
					" " + "/ignore_missing"; // due to some files vith special names from printworkstation for mask generation

				// Wrapped in an icc group only when Lab or CMYK filled it; other color spaces
				// return the empty string unchanged.
				gfeIccSetupString = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("icc", gfeIccSetupString);
			}

            return gfeIccSetupString;
        }

        /// <summary>
        /// Create string for mirror setup (output raster).
        /// This string must only be used with fixed mirror parameters.
        /// Rotation must be relativ to the direction of mirroring.
        /// </summary>
        /// <param name="mirror">Mirror mode</param>
        /// <param name="rotation">Rotation (used to determine if to vert or hor mirror if both mode selected.</param>
        /// <returns>setup</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupMirror(LantavoMirroring mirror, LantavoRotation rotation)
        {
            string setup = string.Empty;
            // Auto writes nothing. Mirrored picks the axis from the rotation: 180 and 360 mirror
            // in y, and 90, 270 or any other rotation mirror in x. Any other mirror value throws.
            if (mirror != LantavoMirroring.Auto)
            {
                if (mirror == LantavoMirroring.Mirrored)
                {
                    if (rotation == LantavoRotation.Rotation180 || rotation == LantavoRotation.Rotation360)
                    {
                        setup = "/mirror_y";
                    }
                    else
                    {
                        setup = "/mirror_x";
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException("mirror", mirror, "Only fixed mirror values possible.");
                }
            }
            return AddFilterSetupLine(setup);
        }

        /// <summary>
        /// Create the rotation string.
        /// </summary>
        /// <param name="rotation">Rotation</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupRotate(LantavoRotation rotation)
        {
            string gfeSetupString = string.Empty;

            // RotationToGffAngle throws for rotations other than the four fixed ones.
            int angle = RotationToGffAngle(rotation);

            gfeSetupString = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("rotate", LantavoGraphicsEngineParameterCreator.CreateParameterString("angle", angle));

            return AddFilterSetupLine(gfeSetupString);
        }

        /// <summary>
        /// Maps a rotation to an engine angle by taking a base angle and reversing its direction:
        /// 90 gives 0, 180 gives 270, 270 gives 180 and 360 gives 90.
        /// </summary>
        private static int RotationToGffAngle(LantavoRotation rotation)
        {
            int angle;
            switch (rotation)
            {
                case LantavoRotation.Rotation90:
                    angle = 0;
                    break;

                case LantavoRotation.Rotation180:
                    angle = 90;
                    break;

                case LantavoRotation.Rotation270:
                    angle = 180;
                    break;

                case LantavoRotation.Rotation360:
                    angle = 270;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("rotation", rotation, "Only fixed rotation values possible.");
            }
            // The modulo keeps a base angle of 0 at 0 instead of 360.
            return (360 - angle) % 360;
        }

        /// <summary>
        /// Create the scale setup with factor.
        /// </summary>
        /// <param name="factor">scale factor</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupScaleByFactor(double factor)
        {
            // Uniform scale: both axes get the same factor.
            return GetGraphicsEngineSetupScaleByFactor(factor, factor);
        }

        /// <summary>
        /// Create the scale setup with factor.
        /// </summary>
        /// <param name="horizontalFactor">horizontal scale factor</param>
        /// <param name="verticalFactor">vertical scale factor</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupScaleByFactor(double horizontalFactor, double verticalFactor)
        {
            // Scaling always uses the median method.
            return AddFilterSetupLine(LantavoGraphicsEngineParameterCreator.CreateParameterGroup(
                "scale",
                LantavoGraphicsEngineParameterCreator.CreateParameterString("x_factor", horizontalFactor) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("y_factor", verticalFactor) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("scale_method", "median")));
        }

        /// <summary>
        /// Create the PGF write setup.
        /// </summary>
        /// <param name="imageFileName">file to write</param>
        /// <param name="iccFileName">file name for icc profile file export</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupPgfWrite(string imageFileName, string iccFileName)
        {
            if (string.IsNullOrEmpty(imageFileName))
            {
                throw new ArgumentException("Invalid file name", "imageFileName");
            }

            // PGF is written with maximum lossy packing at quality 90 and the color space
            // preserved, always to a new file rather than appended.
            string pgfOptions = "/entry=\"PGF\"" +
                " /pack=max_lossy " +
                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("pack_opt",
                LantavoGraphicsEngineParameterCreator.CreateParameterString("quality", _pgfQuality) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("preserve_color_space", "Y"));

            return GetGraphicsEngineSetupWriteFile(imageFileName, "pgf", pgfOptions, false, iccFileName);
        }

        /// <summary>
        /// Create the input setup for reading a dithered file.
        /// </summary>
        /// <param name="fileName">file to write</param>
        /// <param name="rectangle">rectangle</param>
        /// <param name="resolution">resolution</param>
        /// <param name="exportIccFileName">file name for icc profile file export</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupReadDitheredFile(string fileName, LantavoMillimeterRectangle rectangle, LantavoResolution resolution, string exportIccFileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("Invalid file name", "fileName");
            }

            // The reader type is the extension without its dot, so page.tif gives tif. A name
            // without an extension makes Remove(0, 1) throw ArgumentOutOfRangeException.
            string fileType = Path.GetExtension(fileName).Remove(0, 1);

            string cropSetup = string.Empty;
            // A null rectangle reads the whole image. With a rectangle, resolution must not be
            // null, or GetGraphicsEngineSetupRectangleInnerString throws.
            if (rectangle != null)
            {
                cropSetup = GetGraphicsEngineSetupRectangleInnerString(rectangle, resolution);
            }

            string iccSetup = string.Empty;
            // Whitespace-only ICC names count as absent.
            if (!string.IsNullOrWhiteSpace(exportIccFileName))
            {
                iccSetup = LantavoGraphicsEngineParameterCreator.CreateParameterString("icc", exportIccFileName);
            }

            string inParams = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("in",
                LantavoGraphicsEngineParameterCreator.CreateParameterString("name", fileName)) + Environment.NewLine;

            return AddFilterSetupLine(
                inParams +
                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("reader",
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("type", fileType) +
                    "/use_first_index " +
                    cropSetup +
                    iccSetup));
        }

        /// <summary>
        /// Create the input setup for reading a dithered file.
        /// </summary>
        /// <param name="fileName">file to write</param>
        /// <param name="exportIccFileName">file name for icc profile file export</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupReadDitheredFile(string fileName, string exportIccFileName)
        {
            // Reads the whole file: both rectangle and resolution are null, so no crop is written.
            return GetGraphicsEngineSetupReadDitheredFile(fileName, null, null, exportIccFileName);
        }

        /// <summary>
        /// Create the write file setup.
        /// </summary>
        /// <param name="fileName">file to write</param>
        /// <param name="fileType">file type</param>
        /// <param name="fileTypeParameter">file type parameter</param>
        /// <param name="doMultipage">manipage</param>
        /// <param name="iccFileName">file name for icc profile file export</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupWriteFile(string fileName, string fileType, string fileTypeParameter, bool doMultipage, string iccFileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException("Invalid file name", "fileName");
            }
            if (string.IsNullOrEmpty(fileType))
            {
                throw new ArgumentException("Invalid file type", "fileType");
            }

            string iccSetup = string.Empty;
            // Whitespace-only ICC names count as absent, so no icc parameter is added.
            if (!string.IsNullOrWhiteSpace(iccFileName))
            {
                iccSetup = " " + LantavoGraphicsEngineParameterCreator.CreateParameterString("icc", iccFileName);
            }


            string writerSetup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("writer",
                LantavoGraphicsEngineParameterCreator.CreateParameterString("type", fileType) +
                fileTypeParameter + iccSetup) + Environment.NewLine;

            // Multipage output appends to an existing file; otherwise the file is created.
            string mode = doMultipage ? "append" : "create";

            // The writer group comes before the out group, separated by a line break, in one setup
            // block.
            return AddFilterSetupLine(
                writerSetup +
                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("out",
                LantavoGraphicsEngineParameterCreator.CreateParameterString("name", fileName) +
                LantavoGraphicsEngineParameterCreator.CreateParameterString("mode", mode)));
        }

        /// <summary>
        /// Create the evaluation stamp setup (Print Quality Filters).
        /// </summary>
        /// <param name="resolution">source resolution</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetEvaluationStampGraphicsEngineSetup(double resolution)
        {
            // Stamp text size is a third of the resolution, so 300 gives 100. The result does not
            // go through AddFilterSetupLine, so it ends without a line break.
            return LantavoGraphicsEngineParameterCreator.CreateParameterGroup("stamp",
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("angle", 45) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("text", evaluationLabelText) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("size", resolution / 3.0) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("rel_distance", 0.3) +
                    LantavoGraphicsEngineParameterCreator.CreateParameterString("xalign", "center"));
        }

        /// <summary>
        /// Create area and stamp setup for stamping.
        /// </summary>
        /// <param name="stampSetting">stamp setting</param>
        /// <param name="fullArea">full area mm</param>
        /// <param name="scale">scale factor</param>
        /// <param name="rotation">rotation</param>
        /// <param name="colorDepth">colorDepth</param>
        /// <param name="stampPositionCorrection">image position correction</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupStamping(LantavoStampSetting stampSetting, LantavoMillimeterRectangle fullArea, double scale, LantavoRotation rotation, LantavoColorMode colorDepth, LantavoRelativeSize stampPositionCorrection)
        {
            if (stampSetting == null)
            {
                throw new ArgumentNullException("stampSetting");
            }
            if (fullArea == null)
            {
                throw new ArgumentNullException("fullArea");
            }

            // ScaleWithImage scales text, image and spacing sizes; ScalePositionWithImage scales
            // the border distances. An unset flag uses a factor of 1.
            double scaleTextHeight = (stampSetting.ScaleWithImage) ? scale : 1;
            double positionScale = (stampSetting.ScalePositionWithImage) ? scale : 1;
            // The stamp's own angle and the page rotation are added together.
            double angle = stampSetting.Angle + LantavoNewToolsPortable.ToAngle(rotation);

            // The anchor is shifted by the same page rotation through AddRotation before it is
            // turned into a relative position.
            LantavoAnchorPage anchorPage = LantavoNewToolsPortable.AddRotation(stampSetting.Anchor, rotation);
            double opacity = stampSetting.Opacity;

            string grayShade = string.Empty;

            // For 1-bit output a partial opacity becomes a shade pattern for coverage 1 - opacity,
            // so an opacity of 0.25 asks for 0.75. Opacity 0 and 1 need no pattern.
            if (colorDepth == LantavoColorMode.BlackWhite && opacity != 1 && opacity != 0)
            {
                LantavoPrintPatternGenerator generator = new LantavoPrintPatternGenerator();
                string pattern = generator.GetPrintBWPatternAsString(1.0 - opacity);

                grayShade =
                    "/shade=Y " +
                    "/shade_pattern=$" + pattern;
            }

            // calculate x and y rel. positions
            double posX = 0.5;
            double posY = 0.5;

            // Borders are remapped to the rotated page. For Rotation90 each side keeps its own
            // value; for Rotation180 top takes the left border, right the top, bottom the right
            // and left the bottom. A rotation outside the four cases gives all borders 0.
            double borderTop = ((rotation == LantavoRotation.Rotation90) ? stampSetting.Border.Top : 0)
                    + ((rotation == LantavoRotation.Rotation180) ? stampSetting.Border.Left : 0)
                    + ((rotation == LantavoRotation.Rotation270) ? stampSetting.Border.Bottom : 0)
                    + ((rotation == LantavoRotation.Rotation360) ? stampSetting.Border.Right : 0);
            double borderRight = ((rotation == LantavoRotation.Rotation90) ? stampSetting.Border.Right : 0)
                    + ((rotation == LantavoRotation.Rotation180) ? stampSetting.Border.Top : 0)
                    + ((rotation == LantavoRotation.Rotation270) ? stampSetting.Border.Left : 0)
                    + ((rotation == LantavoRotation.Rotation360) ? stampSetting.Border.Bottom : 0);
            double borderBottom = ((rotation == LantavoRotation.Rotation90) ? stampSetting.Border.Bottom : 0)
                    + ((rotation == LantavoRotation.Rotation180) ? stampSetting.Border.Right : 0)
                    + ((rotation == LantavoRotation.Rotation270) ? stampSetting.Border.Top : 0)
                    + ((rotation == LantavoRotation.Rotation360) ? stampSetting.Border.Left : 0);
            double borderLeft = ((rotation == LantavoRotation.Rotation90) ? stampSetting.Border.Left : 0)
                    + ((rotation == LantavoRotation.Rotation180) ? stampSetting.Border.Bottom : 0)
                    + ((rotation == LantavoRotation.Rotation270) ? stampSetting.Border.Right : 0)
                    + ((rotation == LantavoRotation.Rotation360) ? stampSetting.Border.Top : 0);

            // Anchor rows set posY: top 0, bottom 1, and middle stays at 0.5. Anchor columns below
            // set posX the same way: left 0, right 1, and center stays at 0.5.
            switch (anchorPage)
            {
                case LantavoAnchorPage.BottomLeft:
                case LantavoAnchorPage.BottomCenter:
                case LantavoAnchorPage.BottomRight:

                    posY = 1.0;

                    break;
                case LantavoAnchorPage.TopLeft:
                case LantavoAnchorPage.TopCenter:
                case LantavoAnchorPage.TopRight:

                    posY = 0.0;

                    break;
            }
            if (anchorPage == LantavoAnchorPage.TopLeft || anchorPage == LantavoAnchorPage.MiddleLeft || anchorPage == LantavoAnchorPage.BottomLeft)
            {
                posX = 0.0;
            }
            else if (anchorPage == LantavoAnchorPage.TopRight || anchorPage == LantavoAnchorPage.MiddleRight || anchorPage == LantavoAnchorPage.BottomRight)
            {
                posX = 1.0;
            }

            // The position correction is subtracted, so BottomRight with a correction width of 0.1
            // gives a posX of 0.9.
            posX -= stampPositionCorrection.Width;
            posY -= stampPositionCorrection.Height;

            // generate setup
            string setup = string.Empty;
            // No stamp is written without text or image path, at zero or negative opacity, or when
            // the corrected position leaves 0..1 on either axis.
            if ((!string.IsNullOrEmpty(stampSetting.TextContent) || !string.IsNullOrEmpty(stampSetting.ImagePath))
                && (opacity > 0 && posX >= 0.0 && posX <= 1.0 && posY >= 0.0 && posY <= 1.0)) // no setup if opacity is 0 or outside borders
            {
                // Style is a bit set: bold 1, italic 2, underline 4, so bold plus underline gives
                // 5.
                int style = 0;
                if (stampSetting.TextFontIsBold)
                {
                    style += 1;
                }
                if (stampSetting.TextFontIsItalic)
                {
                    style += 2;
                }
                if (stampSetting.TextFontIsUnderline)
                {
                    style += 4;
                }

                string mergingMethod;
                bool rotateTransparent;
                // Only OverlayWhiteAsTransparent uses store_transparent_white with non-transparent
                // rotation; every other method stores with transparent rotation.
                switch (stampSetting.MergingMethod)
                {
                    case LantavoStampMergingMethod.MergeTransparent:
                        mergingMethod = "store";
                        rotateTransparent = true;
                        break;
                    case LantavoStampMergingMethod.OverlayWhiteAsTransparent:
                        mergingMethod = "store_transparent_white";
                        rotateTransparent = false;
                        break;

                    default:
                        mergingMethod = "store";
                        rotateTransparent = true;
                        break;
                }

                string imagePlacement;
                string imageVerticalAlignment;
                // Placement gives the image's side relative to the text; unknown values fall back
                // to the image left of the text.
                switch (stampSetting.TextImagePlacement)
                {
                    case LantavoTextImagePlacement.ImageBelowText:
                        imagePlacement = "center";
                        imageVerticalAlignment = "top";
                        break;
                    case LantavoTextImagePlacement.ImageRightToText:
                        imagePlacement = "right";
                        imageVerticalAlignment = "center";
                        break;
                    case LantavoTextImagePlacement.ImageAboveText:
                        imagePlacement = "center";
                        imageVerticalAlignment = "bottom";
                        break;
                    case LantavoTextImagePlacement.ImageCenteredOverText:
                        imagePlacement = "center";
                        imageVerticalAlignment = "center";
                        break;
                    default: // ImageLeftToText:
                        imagePlacement = "left";
                        imageVerticalAlignment = "center";
                        break;
                }

                // A blank font family becomes null.
                string font = !string.IsNullOrWhiteSpace(stampSetting.TextFontFamily) ? stampSetting.TextFontFamily : null;

                // processed by gfx writer xml

                string text = (stampSetting.TextContent ?? string.Empty).Trim();
                text = text.Replace("\t", " ");
                text = text.Replace("\r\n", "\u0001");
                text = text.Replace("\n", "\u0001");
                text = text.Replace("\r", "\u0001");
                // end gfx xml

                string imagePath = !string.IsNullOrWhiteSpace(stampSetting.ImagePath)
                                    ? File.Exists(stampSetting.ImagePath)
                                        ? stampSetting.ImagePath
                                        : string.Empty
                                    : string.Empty;

                // The combined angle is negated and then normalized by NormalizeAngle.
                double angleInternal = LantavoNewToolsPortable.NormalizeAngle(-angle);

                // Checked again after trimming and the file existence test: text that was only
                // whitespace and an image path to a missing file both count as empty here.
                if (!string.IsNullOrEmpty(text) || !string.IsNullOrEmpty(imagePath))
                {
                    string additionalTransitionParameter = string.Empty;

                    // Spacing depends on placement: vertical spacing for above/below, horizontal
                    // for left/right, and both offsets when the image is centered over the text.
                    // All of them scale with the text.
                    switch (stampSetting.TextImagePlacement)
                    {
                        case LantavoTextImagePlacement.ImageAboveText:
                        case LantavoTextImagePlacement.ImageBelowText:

                            additionalTransitionParameter = LantavoGraphicsEngineParameterCreator.CreateParameterString("distance_mm", stampSetting.TextImageVerticalSpacing * scaleTextHeight); break;
                        case LantavoTextImagePlacement.ImageLeftToText:
                        case LantavoTextImagePlacement.ImageRightToText:
                            additionalTransitionParameter = LantavoGraphicsEngineParameterCreator.CreateParameterString("distance_mm", stampSetting.TextImageHorizontalSpacing * scaleTextHeight);
                            break;
                        case LantavoTextImagePlacement.ImageCenteredOverText:

                            additionalTransitionParameter =
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("text_ofs_x_mm", stampSetting.TextImageHorizontalSpacing * scaleTextHeight) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("text_ofs_y_mm", stampSetting.TextImageVerticalSpacing * scaleTextHeight);
                            break;
                    }


                    // The label group combines text options, rotation, image placement and sizes,
                    // relative placement and borders. The label border is a twentieth of the
                    // scaled text height (10 mm text gives 0.5 mm), and the text render size is
                    // capped by MaximumTextRenderSize.
                    setup = LantavoGraphicsEngineParameterCreator.CreateParameterGroup("ng_label",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("text", text) +
                                "/text_auto_cut " +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("text_opt",
                                "/line_break=1 " +
                                "/max_text_len=100 " +
                                "/use_char_height " +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("render_size_limit", LantavoGraphicsEngineParameterConverter.MaximumTextRenderSize) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("style", style) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("font", font) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("color",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("r", stampSetting.TextFontColor.Value0) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("g", stampSetting.TextFontColor.Value1) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("b", stampSetting.TextFontColor.Value2)) +
                                grayShade) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("angle", angleInternal) +
                                "/rotate_opt=smooth=Y " +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("rotate_transparent", rotateTransparent) +
                                additionalTransitionParameter +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("image_rel_to_text", LantavoGraphicsEngineParameterCreator.CreateParameterString("x", imagePlacement) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("y", imageVerticalAlignment)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("n_image", imagePath) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("image_width_mm", stampSetting.ImageWidth * scaleTextHeight) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("image_height_mm", stampSetting.ImageHeight * scaleTextHeight) +
                                "/image_anisotropic=Y " +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("text_height_mm", stampSetting.TextFontHeight * scaleTextHeight) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("lbl_border_mm", LantavoGraphicsEngineParameterCreator.CreateParameterString("all", (stampSetting.TextFontHeight * scaleTextHeight) / 20.0)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("rel_placement",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("x", posX) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("y", posY)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("border_mm",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("l", borderLeft * positionScale) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("t", borderTop * positionScale) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("r", borderRight * positionScale) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("b", borderBottom * positionScale)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterGroup("compose_entry_opt",
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("method", mergingMethod)) +
                                LantavoGraphicsEngineParameterCreator.CreateParameterString("alpha", opacity));
                }
            }

            // An empty setup returns an empty string rather than a blank line.
            return AddFilterSetupLine(setup);
        }

        /// <summary>
        /// Create screening and filter setup.
        /// </summary>
        /// <param name="filterChain">filter chain</param>
        /// <param name="colorSpace">Color space</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFilterChain(LantavoFilterChain filterChain, LantavoFilterChainColorSpace colorSpace)
        {
            return GetGraphicsEngineSetupFilterChain(filterChain, colorSpace, false);
        }

        /// <summary>
        /// Create screening and filter setup.
        /// </summary>
        /// <param name="filterChain">filter chain</param>
        /// <param name="colorSpace">Color space</param>
        /// <param name="overwriteBlackWhiteByGray">overwrite Black and White with Gray</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupFilterChain(LantavoFilterChain filterChain, LantavoFilterChainColorSpace colorSpace, bool overwriteBlackWhiteByGray)
        {
            string setup = string.Empty;
            if (filterChain != null)
            {
                //
                // First combination methods only work done at the input 8bit per color rasters
                //

                if (filterChain.BlackWhitePoint.KeepSaturation) // only applicable for color input, which is NOT the case for grey images!
                {
                    // With KeepSaturation the snap grey filter is handed to the black/white
                    // builder, which for RGB merges both into one snap grey group; Lab and grey
                    // ignore it there, and no separate snap grey line is written.
                    setup += AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.BlackWhitePoint, filterChain.GreyCorrection, filterChain.GammaAdjust, filterChain.SnapGrey, colorSpace));
                }
                else
                {
                    // Otherwise the black/white point and snap grey are written as separate lines.
                    // Snap grey gets null inner parameters, which concatenate as nothing.
                    setup += AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.BlackWhitePoint, filterChain.GreyCorrection, filterChain.GammaAdjust, null, colorSpace)) +
                        AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.SnapGrey, colorSpace, null));
                }

                // When a 1-bit chain is rendered as 8-bit grey, only ModifyMonochrome sees G8,
                // which drops its despeckle and hole filling but keeps invert. All other filters
                // still see G4.
                LantavoFilterChainColorSpace colorSpaceOverwrite = colorSpace == LantavoFilterChainColorSpace.G4 && overwriteBlackWhiteByGray
                                                                ? LantavoFilterChainColorSpace.G8
                                                                : colorSpace;

                // The remaining filters follow in this fixed order, each on its own line when
                // non-empty. The ModifyMonochrome part is appended without AddFilterSetupLine, so
                // it is neither trimmed nor ended with a line break.
                setup +=
                    AddFilterSetupLine(GetGraphicsEngineSetupFilterRgbGrayAdjust(filterChain.GammaAdjust, colorSpace)) +
                    AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.SharpSmooth, colorSpace)) +
                    AddFilterSetupLine(GetGraphicsEngineSetupFilterLabAdjust(filterChain.GammaAdjust, colorSpace)) +
                    AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.ColorExchange, colorSpace)) +
                    AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.AutoThreshold, colorSpace)) +
                    AddFilterSetupLine(GetGraphicsEngineSetupFilter(filterChain.SnapBlackWhite, colorSpace)) +
                    GetGraphicsEngineSetupFilter(filterChain.ModifyMonochrome, colorSpaceOverwrite);
            }

            // The flattened setup is traced even when filterChain is null and the result is empty.
            LantavoTracer.TraceDebug("GetGraphicsEngineSetupFilterChain: {0}", LantavoNewToolsPortable.FlatLine(setup));

            return setup;

        }

        /// <summary>
        /// Create screening and filter setup.
        /// </summary>
        /// <param name="printQualitySetting">print quality setting</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupPrintQualitySetting(LantavoPrintQualitySetting printQualitySetting)
        {
            return GetGraphicsEngineSetupPrintQualitySetting(printQualitySetting, false);
        }

        /// <summary>
        /// Create screening and filter setup.
        /// </summary>
        /// <param name="printQualitySetting">print quality setting</param>
        /// <param name="overwriteBlackWhiteByGray">overwrite Black and White with Gray</param>
        /// <returns>gfx string</returns>
        [LantavoTraceEntryExit]
        public static string GetGraphicsEngineSetupPrintQualitySetting(LantavoPrintQualitySetting printQualitySetting, bool overwriteBlackWhiteByGray)
        {
            if (printQualitySetting == null)
            {
                throw new ArgumentNullException("printQualitySetting");
            }
            // The color mode picks the config prefix and which of the setting's chains is used.
            // For FlaggedCmyk the ColorManagementColorSpace picks CMYK, RGB or Lab; anything else
            // gives an empty string.
            switch (printQualitySetting.ColorMode)
            {
                case LantavoColorMode.BlackWhite:
                    // Rendering black/white as grey switches the config to 8 bits but still uses
                    // the black chain with G4.
                    if (overwriteBlackWhiteByGray)
                        return "/config=(/bits=8 /planes=1) " + GetGraphicsEngineSetupFilterChain(printQualitySetting.FilterChainBlack, LantavoFilterChainColorSpace.G4, overwriteBlackWhiteByGray);
                    else
                        return "/config=(/bits=1 /planes=1) " + GetGraphicsEngineSetupFilterChain(printQualitySetting.FilterChainBlack, LantavoFilterChainColorSpace.G4);

                case LantavoColorMode.Grayscale:
                    return "/config=(/bits=8 /planes=1) " + GetGraphicsEngineSetupFilterChain(printQualitySetting.FilterChainGray, LantavoFilterChainColorSpace.G8);

                case LantavoColorMode.FlaggedCmyk:
                    switch (printQualitySetting.ColorManagementColorSpace)
                    {
                        case LantavoColorManagementColorSpace.CmykGcr:
                        case LantavoColorManagementColorSpace.Cmyk:
                            return "/color_space=output=cmyk " + GetGraphicsEngineSetupFilterChain(printQualitySetting.FilterChainCmyk, LantavoFilterChainColorSpace.Cmyk);

                        case LantavoColorManagementColorSpace.Rgb:
                            return "/color_space=output=rgb /config=(/bits=24 /planes=1) " + GetGraphicsEngineSetupFilterChain(printQualitySetting.FilterChainRgb, LantavoFilterChainColorSpace.Rgb);

                        case LantavoColorManagementColorSpace.Lab:
                            return "/color_space=output=labu /config=(/bits=24 /planes=1) " + GetGraphicsEngineSetupFilterChain(printQualitySetting.FilterChainLab, LantavoFilterChainColorSpace.Lab);

                        default:
                            return String.Empty;
                    }

                default:
                    return String.Empty;
            }
        }


        /// <summary>
        /// create from setup string a string with one setup line.
        /// </summary>
        /// <param name="filterSetupString">filter setup string</param>
        /// <returns>setup string</returns>
        private static string AddFilterSetupLine(string filterSetupString)
        {
            // Whitespace-only input becomes empty, so callers can concatenate optional pieces
            // without producing blank lines. Anything else is trimmed and gets exactly one line
            // break.
            if (!string.IsNullOrWhiteSpace(filterSetupString))
            {
                return filterSetupString.Trim() + Environment.NewLine;
            }
            else
            {
                return string.Empty;
            }

        }

        #endregion

        /// <summary>
        /// Create lantavo rgb color object from lantavo color quad (or supplied default if invalid).
        /// </summary>
        /// <param name="colorQuad">Lantavo color quad</param>
        /// <param name="defaultRgbColorValue">default Lantavo rgb color value</param>
        /// <returns>rgb color</returns>
        private static LantavoRgbColorValue CreateRgbColorValueFromColorQuad(LantavoColorQuad colorQuad, LantavoRgbColorValue defaultRgbColorValue)
        {
            // A null quad or a null default returns null.
            if (colorQuad != null && defaultRgbColorValue != null)
            {
                var rgbColorValue = new LantavoRgbColorValue(
                    colorQuad.Value0,
                    colorQuad.Value1,
                    colorQuad.Value2);

                // When IsValid fails, the variable is pointed at the default object itself, which
                // is then returned.
                if (!rgbColorValue.IsValid())
                {
                    rgbColorValue = defaultRgbColorValue;
                }

                return rgbColorValue;
            }

            return null;
        }
    }
}
