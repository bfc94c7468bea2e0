/*
 * Text renderer that adds nothing to TextControlRenderer.
 */
using ConvertHTML.Controls;

namespace HtmlWriters
{
    class TextRenderer : TextControlRenderer
    {
        public TextRenderer(IControl control)
            : base(control)
        { }
    }

}
