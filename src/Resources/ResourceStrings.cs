namespace Resources
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized strings.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class ResourceStrings
    {
        private static System.Resources.ResourceManager resourceManager;

        internal ResourceStrings()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceManager, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("ConvertHTML.Properties.Resources", typeof(ResourceStrings).Assembly);
                    resourceManager = manager;
                }
                return resourceManager;
            }
        }
    }
}
