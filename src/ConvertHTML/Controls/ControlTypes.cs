namespace ConvertHTML.Controls
{
    class ControlTypes
    {
        public enum ControlType
        {
            Panel,
            Frame,
            Group,
            Label,
            MultilineText,
            CheckInput,
            ListBox,
            ImageButton,
            RadioInput,
            FieldSet,
            TabStrip,
            Grid,
            TextInput,
            NumberInput,
            DateInput,
            PasswordInput,
            FileInput,
            ResetInput,
            DropDown,
            DataTable,
            SummaryTable,
            ExtensionA,
            ExtensionB,
            ExtensionC,
            ExtensionD
        }
    }
}
