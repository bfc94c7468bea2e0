using System.Collections.Generic;
using ConvertHTML.Controls;


namespace BinaryResources
{
    /// <summary>
    /// Represents a control that holds a list of items.
    /// </summary>
    class ListControlNode : ControlNode
    {
        /// <summary>
        /// The list items
        /// </summary>
        public List<string> Items = new List<string>();

        /// <summary>
        /// The ListControlNode constructor
        /// </summary>
        /// <param name="parent">The parent parameter</param>
        /// <param name="basePath">The basePath parameter</param>
        public ListControlNode(IControl parent, string basePath)
            : base(parent, basePath)
        {
        }

    }

}
