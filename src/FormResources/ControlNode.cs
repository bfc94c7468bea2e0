/*
 * A concrete ControlModel that adds nothing, so control nodes can be created from the abstract
 * base.
 */
using ConvertHTML.Controls;

namespace FormResources
{
    class ControlNode : ControlModel
    {
        public ControlNode(IControl parent,string basePath) : base(parent,basePath)
        {
        }

    }
}
