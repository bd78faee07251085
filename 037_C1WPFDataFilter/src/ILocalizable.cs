/*
 * Lets a type refill its display strings from localized resources.
 */
namespace C1.WPF.DataFilter
{
	internal interface ILocalizable
	{
		void ImplementLocalization();
	}
}
