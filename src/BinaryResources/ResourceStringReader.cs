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
            byte[] bBuffer = ResxReader.GetResource(name);
            if (bBuffer == null) return captions;

            foreach (string caption in getSelList(ColumnWidthCalculator.ReadColumnCount(bBuffer), bBuffer))
            {
                captions.Add(caption == null ? "" : caption);
            }
            return captions;
        }

        private int seekOffset(byte[] bBuffer)
        {
            byte[] tmp = new byte[3];
            int size = bBuffer.Length;
            for (int i = 0x04; i < size - 7; i++)
            {
                Array.Copy(bBuffer, i, tmp, 0, 3);

                if (tmp[0] == 0x00 && tmp[1] == 0x38 && tmp[2] == 0x00)
                    return (i + 1);
            }
            return -1;
        }

        private string[] getSelList(int SelectionCount, byte[] bBuffer)
        {
            byte[] word = new byte[2];
            byte[] dword = new byte[4];
            int size = bBuffer.Length;
            string[] sa = new string[SelectionCount];

            int offset = seekOffset(bBuffer);
            if (offset == -1) return sa;

            for (int i = offset, read = 0; i < size - 14 && read < SelectionCount; i++)
            {
                Array.Copy(bBuffer, i, word, 0, 2);
                int iData1 = BitConverter.ToInt16(word, 0);
                if (iData1 != 0x38) break; //"8"

                Array.Copy(bBuffer, i + 6, dword, 0, 4);
                int Idx = BitConverter.ToInt32(dword, 0);
                if (Idx < 1 || Idx > SelectionCount) break;

                Array.Copy(bBuffer, i + 10, dword, 0, 4);
                int iData2 = BitConverter.ToInt32(dword, 0);
                if (iData2 != 0) break;

                // read strings
                i += 14;
                byte[] b = new byte[size];
                int j = 0;
                while (i < size && bBuffer[i] != 0x00)
                {
                    b[j] = bBuffer[i];
                    i++;
                    j++;
                }
                string buff = Encoding.GetEncoding("shift_jis").GetString(b, 0, j);

                sa[Idx - 1] = buff;
                read = Idx - 1;
            }

            return sa;
        }
    }
}
