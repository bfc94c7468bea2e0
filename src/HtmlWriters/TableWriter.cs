using System.Text;
using ConvertHTML.Controls;

namespace HtmlWriters
{
    class TableWriter : TableRenderer
    {
        public TableWriter(IControl parent) : base(parent) { }

        protected override string Content()
        {
            StringBuilder sb = new StringBuilder();
            int Cols = Control.GetIntAttribute("Cols");
            if (Cols == 0) Cols = 2;
            sb.Append(thead(Cols));
            sb.Append(tbody(Cols));
            return sb.ToString();
        }

        private string thead(int Cols)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<thead>");
            sb.Append(LineBreak);
            sb.Append("<tr>");
            sb.Append(LineBreak);
            for (int i = 0; i < Cols; i++)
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

        private string tbody(int Cols)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<tbody>");
            sb.Append(LineBreak);
            sb.Append("<tr>");
            sb.Append(LineBreak);
            for (int i = 0; i < Cols; i++)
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
