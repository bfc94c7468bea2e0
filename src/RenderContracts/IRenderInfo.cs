/*
 * Contract for a renderer that yields a control's HTML, CSS and tag name, and returns the control
 * it renders.
 */
namespace RenderContracts
{
    interface IRenderInfo
    {
        string GetHtml();
        string GetCss();
        string GetTagName();
        ConvertHTML.Controls.IControl GetControl();
    }
}
