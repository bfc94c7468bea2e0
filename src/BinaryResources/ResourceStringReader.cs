/*
 * Extracts column caption strings from a binary resource. ReadCaptions fetches the bytes by name
 * and asks ColumnWidthCalculator for the column count. ParseCaptions then walks fixed-layout
 * records that start after a scanned marker, each holding a column number, a row and
 * zero-terminated Shift JIS text. Parsing stops at the first record that breaks the layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;


namespace BinaryResources
{
    class ResourceStringReader
    {
        public List<string> ReadCaptions(string name)
        {
            List<string> captions = new List<string>();
            byte[] data = ResxReader.GetResource(name);
            if (data == null) return captions;

            foreach (string caption in ParseCaptions(ColumnWidthCalculator.ReadColumnCount(data), data))
            {
                // Slots no record filled are null in the parsed array and become empty strings
                // here, so a found resource yields exactly one entry per column.
                captions.Add(caption == null ? "" : caption);
            }
            return captions;
        }

        private int FindCaptionStart(byte[] data)
        {
            byte[] window = new byte[3];
            int size = data.Length;
            for (int i = 0x04; i < size - 7; i++)
            {
                Array.Copy(data, i, window, 0, 3);

                // Matches bytes 00 38 00; returning i + 1 skips the leading zero so the offset
                // lands on the 0x38 that ParseCaptions checks as a record marker.
                if (window[0] == 0x00 && window[1] == 0x38 && window[2] == 0x00)
                    return (i + 1);
            }
            return -1;
        }

        private string[] ParseCaptions(int columnCount, byte[] data)
        {
            byte[] markerBytes = new byte[2];
            byte[] intBytes = new byte[4];
            int size = data.Length;
            string[] captions = new string[columnCount];

            int offset = FindCaptionStart(data);
            if (offset == -1) return captions;

            // A record is read only while its 14 header bytes fit; the loop's i++ then steps past
            // the zero byte that ended the previous string.
            for (int i = offset, lastColumn = 0; i < size - 14 && lastColumn < columnCount; i++)
            {
                Array.Copy(data, i, markerBytes, 0, 2);
                int marker = BitConverter.ToInt16(markerBytes, 0);
                // Read as little-endian Int16, so the record must begin with bytes 38 00.
                if (marker != 0x38) break; //"8"

                Array.Copy(data, i + 6, intBytes, 0, 4);
                int column = BitConverter.ToInt32(intBytes, 0);
                // Column at offset 6 is 1-based; with columnCount 2, a column of 3 or 0 ends
                // parsing.
                if (column < 1 || column > columnCount) break;

                Array.Copy(data, i + 10, intBytes, 0, 4);
                int row = BitConverter.ToInt32(intBytes, 0);
                // Only row 0 records are taken as captions.
                if (row != 0) break;

                // read strings
                i += 14;
                byte[] textBytes = new byte[size];
                int textLength = 0;
                while (i < size && data[i] != 0x00)
                {
                    textBytes[textLength] = data[i];
                    i++;
                    textLength++;
                }
                string caption = Encoding.GetEncoding("shift_jis").GetString(textBytes, 0, textLength);

                // A later record for the same column overwrites the earlier caption.
                captions[column - 1] = caption;
                lastColumn = column - 1;
            }

            return captions;
        }
    }
}
