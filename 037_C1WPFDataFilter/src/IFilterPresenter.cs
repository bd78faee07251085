/*
 * Gives callers one method for tearing down a filter presenter's UI.
 */
namespace C1.WPF.DataFilter
{
	internal interface IFilterPresenter
	{
		void FinalizeUI();
	}
}
