// Stand-in for the message resources of the suite's document engine (C1.Document.Strings) that
// the report engine formats into its exceptions and the viewer shows (the default print job
// name), in English.
namespace C1.Document
{
    public static class Strings
    {
        public static string DefaultPrintJobName => "Document";
        public static string InvalidString => "Invalid string \"{0}\" for {1}.";
        public static string ItemAlreadyHasOwner => "The item already has an owner.";
        public static string NameAlreadyExists => "A {0} named \"{1}\" already exists.";
        public static string NameCantBeNullOrEmpty => "The name of a {0} cannot be null or empty.";
        public static string Null => "(null)";
        public static string ParameterCanNotBeEmpty => "Parameter \"{0}\" cannot be empty.";
        public static string ParameterCanNotBeNull => "Parameter \"{0}\" cannot be null.";
    }
}
