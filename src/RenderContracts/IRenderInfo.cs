namespace RenderContracts
{
    interface IRenderInfo
    {
        string GetTitle();
        string GetKind();
        string GetSource();
        ConvertHTML.Controls.IControl GetControl();
    }
}
