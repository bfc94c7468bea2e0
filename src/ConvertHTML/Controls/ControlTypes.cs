/*
 * Lists the kinds a control can be. The model and both renderer classes switch on these values to
 * choose text sources, size trimming, HTML tags and scripts.
 */
namespace ConvertHTML.Controls
{
    class ControlTypes
    {
        /// <summary>
        /// Kinds not named in a switch fall to that switch's default or empty branch.
        /// </summary>
        public enum ControlType
        {
            Form,
            UserControl,
            PictureBox,
            Label,
            TextBox,
            CommandButton,
            ComboBox,
            CheckBox,
            OptionButton,
            Frame,
            Tab,
            Spread,
            ImText,
            ImNumber,
            ImDate,
            ImMask,
            ImTime,
            ImPostal,
            ListBox,
            DataGrid,
            FlexGrid,
            ListView,
            Link,
            MaskText,
            Page,
            ColumnHeader
        }
    }
}
