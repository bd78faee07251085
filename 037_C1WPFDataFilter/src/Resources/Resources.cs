namespace C1.WPF.DataFilter.Resources
{
	using C1.WPF.Core;
	
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	public class Resources : ResourceBase<Resources>
	{
		private static System.Globalization.CultureInfo resourceCulture;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		public static string From
		{
			get { return ResourceManager.GetString("From", resourceCulture); }
		}

		public static string SelectAll
		{
			get { return ResourceManager.GetString("SelectAll", resourceCulture); }
		}

		public static string To
		{
			get { return ResourceManager.GetString("To", resourceCulture); }
		}

		public static string ApplyFilter
		{
			get { return ResourceManager.GetString("ApplyFilter", resourceCulture); }
		}

		public static string ResetFilter
		{
			get { return ResourceManager.GetString("ResetFilter", resourceCulture); }
		}

		public static string AddCombination
		{
			get { return ResourceManager.GetString("AddCombination", resourceCulture); }
		}

		public static string AddMenu
		{
			get { return ResourceManager.GetString("AddMenu", resourceCulture); }
		}

		public static string AddOperation
		{
			get { return ResourceManager.GetString("AddOperation", resourceCulture); }
		}

		public static string And
		{
			get { return ResourceManager.GetString("And", resourceCulture); }
		}

		public static string Or
		{
			get { return ResourceManager.GetString("Or", resourceCulture); }
		}

		public static string Contains
		{
			get { return ResourceManager.GetString("Contains", resourceCulture); }
		}

		public static string EndsWith
		{
			get { return ResourceManager.GetString("EndsWith", resourceCulture); }
		}

		public static string Equal
		{
			get { return ResourceManager.GetString("Equal", resourceCulture); }
		}

		public static string EqualText
		{
			get { return ResourceManager.GetString("EqualText", resourceCulture); }
		}

		public static string GreaterThan
		{
			get { return ResourceManager.GetString("GreaterThan", resourceCulture); }
		}

		public static string GreaterThanOrEqual
		{
			get { return ResourceManager.GetString("GreaterThanOrEqual", resourceCulture); }
		}

		public static string IsOneOf
		{
			get { return ResourceManager.GetString("IsOneOf", resourceCulture); }
		}

		public static string LessThan
		{
			get { return ResourceManager.GetString("LessThan", resourceCulture); }
		}

		public static string LessThanOrEqual
		{
			get { return ResourceManager.GetString("LessThanOrEqual", resourceCulture); }
		}

		public static string NotEqual
		{
			get { return ResourceManager.GetString("NotEqual", resourceCulture); }
		}

		public static string NotEqualText
		{
			get { return ResourceManager.GetString("NotEqualText", resourceCulture); }
		}

		public static string StartsWith
		{
			get { return ResourceManager.GetString("StartsWith", resourceCulture); }
		}

		public static string False
		{
			get { return ResourceManager.GetString("False", resourceCulture); }
		}

		public static string MatchCase
		{
			get { return ResourceManager.GetString("MatchCase", resourceCulture); }
		}

		public static string MatchWholeWord
		{
			get { return ResourceManager.GetString("MatchWholeWord", resourceCulture); }
		}

		public static string FilterPlaceholderText
		{
			get { return ResourceManager.GetString("FilterPlaceholderText", resourceCulture); }
		}

		public static string Null
		{
			get { return ResourceManager.GetString("Null", resourceCulture); }
		}

		public static string True
		{
			get { return ResourceManager.GetString("True", resourceCulture); }
		}
	}
}
