/*
 * Maps three bound values to a Visibility: a search relation type, a term type and a many-operator
 * type. Only Text, Date and DateRange terms can be Visible.
 */
using Prisarix.Core;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Entity = Prisarix.Core.Entity;

namespace Prisarix.Search
{
    public class NumberVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // A missing element, a null or a wrong type makes these unboxing casts throw. The
                // catch below turns that into Collapsed.
                var searchRelationTypes = (Entity.SearchRelationTypes)values[0];
                var termTypes           = (BaseTerm.TermTypes)values[1];
                var manyOperatorTypes   = (Entity.ManyOperatorTypes)values[2];

                // Non-Conditional with a Text, Date or DateRange term is always Visible, whatever
                // the operator.
                if (searchRelationTypes != Entity.SearchRelationTypes.Conditional)
                {
                    if (termTypes == BaseTerm.TermTypes.Text ||
                        termTypes == BaseTerm.TermTypes.Date ||
                        termTypes == BaseTerm.TermTypes.DateRange)
                    {
                        return Visibility.Visible;
                    }
                }

                if (searchRelationTypes == Entity.SearchRelationTypes.Conditional)
                {
                    if (termTypes == BaseTerm.TermTypes.Text ||
                        termTypes == BaseTerm.TermTypes.Date ||
                        termTypes == BaseTerm.TermTypes.DateRange)
                    {
                        // Conditional plus Date plus DateBetween gives Visible. Conditional plus
                        // Date with any other operator gives Collapsed. Term types outside the
                        // three fall through to Collapsed.
                        if (manyOperatorTypes == Entity.ManyOperatorTypes.Between ||
                            manyOperatorTypes == Entity.ManyOperatorTypes.TimeBetween ||
                            manyOperatorTypes == Entity.ManyOperatorTypes.DateBetween)
                        {
                            return Visibility.Visible;
                        }

                        return Visibility.Collapsed;
                    }
                }
            }
            catch (Exception) { }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion is one-way, so nothing is written back to the three sources.
            return new object[] { Binding.DoNothing, Binding.DoNothing, Binding.DoNothing };
        }
    }
}
