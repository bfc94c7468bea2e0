/*
 * Contributes no style.
 */
namespace HtmlWriters
{
    /** PaddingControlのHTML変換クラス */
    class EmptyElement : ControlRenderer
    {
        public EmptyElement(ConvertHTML.Controls.IControl control) : base(control) {        }

        /** Paddingは上下左右に間隔をあける機能なので、スタイルを定義しない */
        protected override string RenderStyleBlock()
        {
            return "";
        }
    }
}
