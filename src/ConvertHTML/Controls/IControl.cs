using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ConvertHTML.Controls;

namespace ConvertHTML.Controls
{
    interface IControl
    {
        IControl GetRoot();
        void SetParent(IControl parent);
        string GetPath();

        void SetPath(string path);
        string GetId();
        void SetId(string id);
        string GetName();
        void SetName(string name);

        ControlTypes.ControlType GetControlType();
        void SetControlType(ControlTypes.ControlType type);
        int GetIndex();
        void SetIndex(int index);
        int GetDepth();

        void LoadProperties(StreamReader sr, string path);
        List<IControl> GetChildren();
        void ReplaceChild(IControl ctl1, IControl ctl2);
        RenderContracts.IRenderInfo GetRenderer();
        int GetLeft();
        int GetTop();
        int GetWidth();
        int GetHeight();
        bool IsVisible();
        string GetTag();
        string GetCaption();
        string GetDefaultText();
        string GetHtml();

        PropertyContracts.IPropertyReader GetPropertyReader();
        IControl GetNext();
        string GetStringAttribute(string key);
        int GetIntAttribute(string key);
        int GetNumericAttribute(string key);
        bool HasAttribute(string key);
        object GetObjectAttribute(string key);
        void SetAttribute(string key, object value);
    }
}
