using ConvertHTML.Controls;
using RenderContracts;

namespace PropertyContracts
{
    interface IPropertyReader
    {
        void ReadProperties(System.IO.StreamReader sr, string name);
        string GetKey();
        string GetText();
        string GetTag();
        bool HasValue();
        bool IsValid();
        bool IsHidden();
    }
}
