// Stand-in for C1.WPF.PropertyGrid's strongly typed resource class (the part's Resources.Designer.cs
// and its .resx are missing): the strings that the grid and its editors read, looked up through
// C1.WPF.Core's ResourceBase in Resources.resx beside this file.
namespace C1.WPF.PropertyGrid.Resources
{
    public class Resources : global::C1.WPF.Core.ResourceBase<Resources>
    {
        // Null: the lookup takes the current UI culture.
        private static global::System.Globalization.CultureInfo resourceCulture;


        /// <summary>
        /// Looks up the placeholder of the collection editor.
        /// </summary>
        public static string AdvancedEditor_Collection
        {
            get { return ResourceManager.GetString("AdvancedEditor_Collection", resourceCulture); }
        }

        /// <summary>
        /// Looks up a width or height left to layout, with its measured length.
        /// </summary>
        public static string AutoLength
        {
            get { return ResourceManager.GetString("AutoLength", resourceCulture); }
        }

        /// <summary>
        /// Looks up the message when adding an item fails.
        /// </summary>
        public static string CollectionEditorControl_AddErrorMessage
        {
            get { return ResourceManager.GetString("CollectionEditorControl_AddErrorMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up the message when moving an item fails.
        /// </summary>
        public static string CollectionEditorControl_MoveErrorMessage
        {
            get { return ResourceManager.GetString("CollectionEditorControl_MoveErrorMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up the message when removing an item fails.
        /// </summary>
        public static string CollectionEditorControl_RemoveErrorMessage
        {
            get { return ResourceManager.GetString("CollectionEditorControl_RemoveErrorMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up the text of a nested grid with no properties.
        /// </summary>
        public static string EmptyGridMessage
        {
            get { return ResourceManager.GetString("EmptyGridMessage", resourceCulture); }
        }

        /// <summary>
        /// Looks up the default category name.
        /// </summary>
        public static string Miscellaneous
        {
            get { return ResourceManager.GetString("Miscellaneous", resourceCulture); }
        }

        /// <summary>
        /// Looks up the text of a null value.
        /// </summary>
        public static string NullValue
        {
            get { return ResourceManager.GetString("NullValue", resourceCulture); }
        }
    }
}
