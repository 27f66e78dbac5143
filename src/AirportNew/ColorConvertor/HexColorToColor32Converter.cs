/*
 * Parses a hex color string such as "#FF8800" or "0xFF8800" into an opaque Color32 after stripping
 * those prefixes; only the first six hex digits are read, so any alpha digits are ignored.
 */
using System.Globalization;
using UnityEngine;

namespace AirportNew.ColorConvertor
{
    public class HexColorToColor32Converter
    {
        public Color32 HexToColor(string hex)
        {
            hex = hex.Replace("0x", string.Empty);
            hex = hex.Replace("#", string.Empty);
            byte a = 255;
            byte r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            return new Color32(r, g, b, a);
        }
    }
}
