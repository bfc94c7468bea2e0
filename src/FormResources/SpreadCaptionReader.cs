/*
 * Reads the column captions of a spread control from a binary resource file named by a reference
 * of the form "file":hexoffset, which is resolved against the base path. ReadCaptions opens the
 * file, reads the column count and a data length from fixed positions after the offset, and then
 * loads a block of bytes from the start of the file. FindCaptionStart and ParseCaptions scan that
 * block for caption records. The result is a list with one entry per column, in which columns that
 * have no caption record come back as empty strings.
 */
namespace FormResources {
    class SpreadCaptionReader {
        /// <summary>
        /// Byte distances from the reference offset at which the data length and the column count
        /// are read.
        /// </summary>
        private const int DataLengthOffset = 20;
        private const int ColumnCountOffset = 36;
        private string basePath;
        public SpreadCaptionReader(string basePath) {
            this.basePath = basePath;
        }
        /// <summary>
        /// Returns an empty list when the reference has no quote-colon pair or when the file is
        /// missing; read errors are logged and then rethrown.
        /// </summary>
        public System.Collections.Generic.List<string> ReadCaptions(string reference) {
            System.Collections.Generic.List<string> captions = new System.Collections.Generic.List<string>();
            if (reference.IndexOf("\":") < 0) {
                return captions;
            }
            string text = reference;
            string[] parts;
            string filePath;
            int offset;
            System.IO.FileStream stream = null;
            System.IO.BinaryReader reader;
            int columnCount, dataLength;
            byte[] data;
            string[] captionArray;
            char[] separators = new char[] { ':' };
            parts = text.Split(separators);
            // Quotes are removed from the file part and the result is appended directly to the
            // base path, so the base path must already end with a separator.
            filePath = basePath + parts[0].Replace("\"", "");
            if (!System.IO.File.Exists(filePath)) {
                return captions;
            }
            try {
                // The part after the colon is parsed as hexadecimal, so "1A" gives the offset 26.
                offset = System.Convert.ToInt32(parts[1], 16);
                stream = System.IO.File.OpenRead(filePath);
                stream.Seek(offset, System.IO.SeekOrigin.Begin);
                reader = new System.IO.BinaryReader(stream);
                reader.ReadInt32();
                stream.Seek(offset + ColumnCountOffset, System.IO.SeekOrigin.Begin);
                columnCount = reader.ReadInt32();
                // A negative column count, or one over 500, is replaced by 500, which caps the
                // size of the caption array.
                if (columnCount < 0 || columnCount > 500) {
                    columnCount = 500;
                }
                stream.Seek(offset + DataLengthOffset, System.IO.SeekOrigin.Begin);
                dataLength = reader.ReadInt32();
                // The read restarts at the beginning of the file and takes the data length plus 30
                // bytes, limited to the file length.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                long readLength = (long)dataLength + 30;
                if (readLength > stream.Length) {
                    readLength = stream.Length;
                }
                data = reader.ReadBytes((int)readLength);
                captionArray = ParseCaptions(columnCount, data);
                foreach (string caption in captionArray) {
                    captions.Add(caption == null ? "" : caption);
                }
            }
            catch (System.Exception ex) {
                Logging.ErrorLogger.Write("SpreadCaption.Caption", ex, "");
                throw ex;
            }
            finally {
                if (stream != null) {
                    stream.Close();
                }
            }
            return captions;
        }
        /// <summary>
        /// Returns the index of the byte 56 in the first sequence 0, 56, 0 found from index 4
        /// onward, or -1 when there is none.
        /// </summary>
        int FindCaptionStart(byte[] data) {
            byte[] window = new byte[3];
            for (int position = 4; position < data.Length - 7; position++) {
                System.Array.Copy(data, position, window, 0, 3);
                if (window[0] == 0 && window[1] == 56 && window[2] == 0) {
                    return position + 1;
                }
            }
            return -1;
        }
        /// <summary>
        /// The returned array always has columnCount slots; a slot stays null unless a record names
        /// that column.
        /// </summary>
        string[] ParseCaptions(int columnCount, byte[] data) {
            byte[] markerBytes = new byte[2];
            byte[] intBytes = new byte[4];
            int length = data.Length;
            string[] captions = new string[columnCount];
            int start = FindCaptionStart(data);
            if (start == -1) {
                return captions;
            }
            // Each record must begin with a 16-bit value of 56, then hold a column number from 1
            // to columnCount at +6 and a row of 0 at +10. The first record that fails any of these
            // checks ends the scan, and the bound of length minus 14 keeps those fixed reads
            // inside the buffer.
            for (int position = start, lastColumn = 0; position < length - 14 && lastColumn < columnCount; position++) {
                System.Array.Copy(data, position, markerBytes, 0, 2);
                int marker = System.BitConverter.ToInt16(markerBytes, 0);
                if (marker != 56) {
                    break;
                }
                System.Array.Copy(data, position + 6, intBytes, 0, 4);
                int column = System.BitConverter.ToInt32(intBytes, 0);
                if (column < 1 || column > columnCount) {
                    break;
                }
                System.Array.Copy(data, position + 10, intBytes, 0, 4);
                int row = System.BitConverter.ToInt32(intBytes, 0);
                if (row != 0) {
                    break;
                }
                // The caption text begins 14 bytes into the record and runs up to the next zero
                // byte; the loop's position++ then steps past that terminator to the next record.
                position += 14;
                byte[] textBytes = new byte[length];
                int textLength = 0;
                while (position < length && data[position] != 0) {
                    textBytes[textLength] = data[position];
                    position++;
                    textLength++;
                }
                string caption = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(textBytes, 0, textLength);
                // Captions are stored by their column number rather than by order, so column 3
                // lands at index 2 even if column 2 has no record.
                captions[column - 1] = caption;
                lastColumn = column - 1;
            }
            return captions;
        }
    }
}
