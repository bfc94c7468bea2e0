/*
 * Contract for loading a source by path and returning its current line.
 */
using System.Windows.Forms;
using ConvertHTML.Controls;

namespace FileHandling
{
    interface IContentSource
    {
        void LoadSource(string path);
        string GetCurrentLine();
    }
}
