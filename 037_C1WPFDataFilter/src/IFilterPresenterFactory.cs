/*
 * Builds presenters for a Filter or a ConditionalFilter; the two type parameters fix the returned
 * presenter types.
 */
namespace C1.WPF.DataFilter
{
	internal interface IFilterPresenterFactory<TFilterPresenter, TConditionalFilterItemPresenter>
	{
		TFilterPresenter CreateFilterPresenter(Filter filter, params object[] args);
		TConditionalFilterItemPresenter CreateConditionalFilterItemPresenter(ConditionalFilter filter, params object[] args);
	}
}
