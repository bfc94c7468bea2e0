/*
 * Contract for reading font settings from a stream and reporting name, size, weight and the
 * underline, italic and strikethrough flags.
 */
using ConvertHTML.Controls;
using RenderContracts;

namespace PropertyContracts
{
    interface IPropertyReader
    {
        void ReadProperties(System.IO.StreamReader sr, string name);
        string GetName();
        string GetSize();
        string GetWeight();
        bool IsUnderline();
        bool IsItalic();
        bool IsStrikethrough();
    }
}
