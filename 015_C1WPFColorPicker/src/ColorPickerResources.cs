using C1.WPF.Core;
using C1.WPF.ColorPicker.Resources;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;


namespace C1.WPF.ColorPicker
{
    /// <exclude/>
	/// <summary>
	/// Creates a new <see cref="T:ResourceDictionary"/> instance.
	/// </summary>
	/// <remarks>
	/// <para>The C1 ColorPicker controls (<see cref="C1ColorPicker"/>, <see cref="C1ColorPickerButton"/>, and 
	/// <see cref="C1ColorPanelComboBox"/>) all store their resources in a common <see cref="T:ResourceDictionary"/> and will 
	/// share any keys that have the same name. This allows you to override the C1 ColorPicker control's look and feel by 
	/// replacing only the keys you want to customize while leaving the rest of the control's appearance intact.</para>
	/// <para>The following example demonstrates how to change the colors of the background and foreground of a <see cref="C1ColorPickerButton"/>.</para>
	/// <para>XAML Code:</para>
	/// <code>
	/// &lt;Application.Resources&gt;
	/// 
	///     &lt;SolidColorBrush x:Key=&quot;Brown80&quot; Color=&quot;#FFB08F19&quot;/&gt;&lt;!-- background--&gt;
	///     &lt;SolidColorBrush x:Key=&quot;Brown90&quot; Color=&quot;#FFFEE7B0&quot;/&gt;&lt;!-- foreground--&gt;
	/// &lt;/Application.Resources&gt;
	/// </code>
	/// </remarks>
	/// <example>
	/// <code lang="C#">
	/// <![CDATA[
	/// protected override void OnStartup(StartupEventArgs e)
	/// {
	///     base.OnStartup(e);
	///     
	///     // set resources
	///     ColorPickerResources res = new ColorPickerResources();
	///     res["Brown80"] = new SolidColorBrush(Color.FromArgb(0xFF, 0xB0, 0x8F, 0x19));
	///     res["Brown90"] = new SolidColorBrush(Color.FromArgb(0xFF, 0xFE, 0xE7, 0xB0));
	///     Application.Current.Resources.MergedDictionaries.Add(res);
	/// }
	/// ]]>
	/// </code>
	/// <code lang="Visual Basic">
	/// Protected Overrides Sub OnStartup(e As StartupEventArgs)
	///     MyBase.OnStartup(e)
	/// 
	///     ' set resources
	///     Dim res As New ColorPickerResources()
	///     res("Brown80") = New SolidColorBrush(Color.FromArgb(&amp;HFF, &amp;HB0, &amp;H8F, &amp;H19))
	///     res("Brown90") = New SolidColorBrush(Color.FromArgb(&amp;HFF, &amp;HFE, &amp;HE7, &amp;HB0))
	///     Application.Current.Resources.MergedDictionaries.Add(res)
	/// End Sub
	/// </code>
	/// </example>
	public class ColorPickerResources : global::C1.WPF.ColorPicker.Resources.Resources
	{
        /// <summary>
        /// Creates a new instance of the <see cref="ColorPickerResources"/> class.
        /// </summary>
		public ColorPickerResources()
		{
		}
	}
}
