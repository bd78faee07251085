/*
 * Holds one summary value for a term shown with an info grid. The constructor copies title, type,
 * format and styles from the Total entity and falls back to global default styles where the entity
 * has none. GetValue uses the total type to pick a helper, passing it the term name and, for most
 * types, the format string. Title, Value, Type, TotalEntity and LabelStyle raise change
 * notifications through SetField.
 */
using System;
using System.Reactive.Disposables;
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.InfoGrid;


namespace Prisarix.InfoTotal
{
    public partial class TotalItem : NotifyBase, IDisposable
    {
        public InfoGridModel InfoGridModel { get; set; }
        private string _value;
        public string Value { get => _value; set => SetField(ref _value, value); }
        private string _title;
        public string Title { get => _title; set => SetField(ref _title, value); }
        private TotalTypes _type;
        public TotalTypes Type { get => _type; set => SetField(ref _type, value); }
        public Term Term { get; set; }

        private Total _totalEntity;
        public Total TotalEntity { get => _totalEntity; set => SetField(ref _totalEntity, value); }
        public string StringFormat { get; set; }
        private TotalProperty _labelStyle;
        public TotalProperty LabelStyle { get => _labelStyle; set => SetField(ref _labelStyle, value); }
        public TotalProperty Style { get; set; }

        private bool disposedValue;

        /// <summary>
        /// Resolved from the container once per instance as a field initializer, so the container
        /// must be set up before any TotalItem is created.
        /// </summary>
        readonly GeneralMain _generalMain = ContainerLocator.Container.Resolve<GeneralMain>();
        private CompositeDisposable Disposable { get; } = [];

        public TotalItem(InfoGridModel infoGridModel, Term term, Total totalEntity)
        {
            InfoGridModel = infoGridModel;
            Term = term;
            TotalEntity = totalEntity;
            // These reads go through TotalEntity, so a null totalEntity throws here.
            Title = TotalEntity.Title;
            Type = TotalEntity.TotalType;
            StringFormat = TotalEntity.StringFormat;

            // A missing label property falls back to the shared default text-block property.
            if (TotalEntity.TotalLabelProperty == null)
            {
                LabelStyle = Globals.DefaultTextBlockProperty;
            }
            else
            {
                LabelStyle = TotalEntity.TotalLabelProperty;
            }
            // A missing text-box property falls back to the shared default text-box property, the
            // same way as the label style.
            if (TotalEntity.TotalTextBoxProperty == null)
            {
                Style = Globals.DefaultTextBoxProperty;
            }
            else
            {
                Style = TotalEntity.TotalTextBoxProperty;
            }
        }

        private string GetValue()
        {
            // Switches on the backing field. None and any undefined enum value both give an empty
            // string. Only Script also passes the entity Id.
            return _type switch
            {
                TotalTypes.None => "",
                TotalTypes.Count => GetCountOnTermName(Term.Name),
                TotalTypes.Sum => GetSumOnTermName(Term.Name, StringFormat),
                TotalTypes.Average => GetAverageOnTermName(Term.Name, StringFormat),
                TotalTypes.Max => GetMaxOnTermName(Term.Name, StringFormat),
                TotalTypes.Min => GetMinOnTermName(Term.Name, StringFormat),
                TotalTypes.Script => GetScriptValueOnTermName(Term.Name, StringFormat, TotalEntity.Id),
                TotalTypes.Median => GetMedianOnTermName(Term.Name, StringFormat),
                _ => "",
            };
        }
    }
}
