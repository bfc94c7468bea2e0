/*
 * Renders a table's content as one header row and one body row, each with as many
 * non-breaking-space cells as the Cols attribute gives.
 */
using System.Text;
using ConvertHTML.Controls;

namespace HtmlWriters
{
    class TableWriter : TableRenderer
    {
        public TableWriter(IControl parent) : base(parent) { }

        /// <summary>
        /// The result holds only the thead and tbody sections, with no table tag.
        /// </summary>
        protected override string Content()
        {
            StringBuilder sb = new StringBuilder();
            int cols = Control.GetIntAttribute("Cols");
            // A Cols value of 0 falls back to two columns; a negative value leaves both rows
            // without cells.
            if (cols == 0) cols = 2;
            sb.Append(BuildHeader(cols));
            sb.Append(BuildBody(cols));
            return sb.ToString();
        }

        /// <summary>
        /// Header cells use td rather than th, so the head row matches the placeholder body cells.
        /// </summary>
        private string BuildHeader(int cols)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<thead>");
            sb.Append(LineBreak);
            sb.Append("<tr>");
            sb.Append(LineBreak);
            for (int i = 0; i < cols; i++)
            {
                string ctrlSpace = "&nbsp;";
                sb.Append("<td>");
                sb.Append(ctrlSpace);
                sb.Append("</td>");
                sb.Append(LineBreak);
            }
            sb.Append("</tr>");
            sb.Append(LineBreak);
            sb.Append("</thead>");
            sb.Append(LineBreak);
            return sb.ToString();
        }

        /// <summary>
        /// Cell content is always a placeholder; nothing here reads the control's children.
        /// </summary>
        private string BuildBody(int cols)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<tbody>");
            sb.Append(LineBreak);
            sb.Append("<tr>");
            sb.Append(LineBreak);
            for (int i = 0; i < cols; i++)
            {
                string ctrlSpace = "&nbsp;";
                sb.Append("<td>");
                sb.Append(ctrlSpace);
                sb.Append("</td>");
                sb.Append(LineBreak);
            }
            sb.Append("</tr>");
            sb.Append(LineBreak);
            sb.Append("</tbody>");
            sb.Append(LineBreak);
            return sb.ToString();
        }
    }
}
