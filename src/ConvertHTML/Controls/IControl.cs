/*
 * Declares the contract for a parsed form control in a tree. Each node knows its parent, children,
 * depth and path, its id, name and type, its geometry and scale, and typed attribute lookups. It
 * produces HTML, CSS and script through an IRenderInfo renderer. LoadProperties reads the
 * control's settings from a text stream, starting at a given line.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ConvertHTML.Controls;

namespace ConvertHTML.Controls
{
    interface IControl
    {
        IControl GetParent();
        void SetParent(IControl parent);
        string GetPath();

        void SetTypeName(string typeName);
        string GetId();
        void SetId(string id);
        string GetName();
        void SetName(string name);

        ControlTypes.ControlType GetControlType();
        void SetControlType(ControlTypes.ControlType type);
        int GetDepth();
        void SetScale(int scale);
        int GetScale();

        void LoadProperties(StreamReader sr, string line);
        List<IControl> GetChildren();
        void AddChild(IControl parent, IControl child);
        RenderContracts.IRenderInfo GetRenderer();
        int GetWidth();
        int GetHeight();
        int GetTop();
        int GetLeft();
        bool IsVisible();
        string GetText();
        string GetHtml();
        string GetCss();
        string GetScript();

        PropertyContracts.IPropertyReader GetFont();
        IControl GetLabel();
        string GetStringAttribute(string key);
        int GetIntAttribute(string key);
        int GetPixelAttribute(string key);
        bool GetBoolAttribute(string key);
        object GetObjectAttribute(string key);
        void SetAttribute(string key, object value);
    }
}
