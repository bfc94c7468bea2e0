/*
 * The renderer for a control of a kind that has none of its own: its children, and no style.
 */
namespace HtmlWriters
{
    /** 専用の変換クラスを持たないControlのHTML変換クラス */
    class EmptyElement : ControlRenderer
    {
        public EmptyElement(ConvertHTML.Controls.IControl control) : base(control) {        }

        /** スタイルを定義しない */
        protected override string RenderStyleBlock()
        {
            return "";
        }
    }
}
