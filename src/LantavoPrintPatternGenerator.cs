/*
 * Turns a lightness factor from 0 to 1 into a one-bit 8 by 8 pattern, packed into 8 bytes or a hex
 * string. The factor is scaled to a threshold that is compared with every table cell, so a higher
 * lightness sets fewer bits.
 */
using System;
using De.Lantavo.Common;

namespace De.Lantavo.GraphicsEngine {
	public class LantavoPrintPatternGenerator {
		#region// membervars
		/// <summary>
		/// Row count times column count must be a multiple of 8, or the byte packing below loses
		/// bits.
		/// </summary>
		private byte[][] _thresholdArray = {
			new byte[] {0, 48, 12, 60, 3, 51, 15, 63},
			new byte[] {32, 16, 44, 28, 35, 19, 47, 31},
			new byte[] {8, 56, 4, 52, 11, 59, 7, 55},
			new byte[] {40, 24, 36, 20, 43, 27, 39, 23},
			new byte[] {2, 50, 14, 62, 1, 49, 13, 61},
			new byte[] {34, 18, 46, 30, 33, 17, 45, 29},
			new byte[] {10, 58, 6, 54, 9, 57, 5, 53},
			new byte[] {42, 26, 38, 22, 41, 25, 37, 21}
		};
		#endregion

		private byte[] GetPrintBWPattern(byte valueToCompare) {
			var fileContent = new byte[(_thresholdArray.Length * _thresholdArray[0].Length)/8];
			byte print;
			int wholeIndex;
			for (var i = 0; i < _thresholdArray.Length; i++) {
				for (var j = 0; j < _thresholdArray[0].Length; j++) {
					print = valueToCompare <= _thresholdArray[i][j] ? (byte) 1 : (byte) 0;
					wholeIndex = i * _thresholdArray[0].Length + j;
					// Bits are packed most significant first, so each 8-wide row fills one byte;
					// the first row 0,48,12,60,3,51,15,63 against 32 gives 0x55.
					fileContent[wholeIndex / 8] |= (byte) (print << (7 - wholeIndex % 8));
				}
			}

			return fileContent;
		}

		public byte[] GetPrintBWPattern(double lightnessFactor) {
			if (lightnessFactor < 0) {
				throw new ArgumentException("Value must be greater or equal 0!",LantavoNewToolsPortable.GetMemberName(() => lightnessFactor));
			}
			if (lightnessFactor > 1) {
				throw new ArgumentException("Value must be less or equal 1!", LantavoNewToolsPortable.GetMemberName(() => lightnessFactor));
			}
			// A factor of 0 gives 0 and sets every bit; a factor of 1 gives 64, above every cell,
			// so all bits stay zero.
			var valueToCompare = (byte) Math.Round(lightnessFactor * (_thresholdArray.Length * _thresholdArray[0].Length));
			return GetPrintBWPattern(valueToCompare);
		}

		public string GetPrintBWPatternAsString(double lightnessFactor) {
			// BitConverter yields hyphen-separated hex such as FF-FF, which becomes FF_FF.
			return BitConverter.ToString(GetPrintBWPattern(lightnessFactor)).Replace("-", "_");
		}
	}
}
