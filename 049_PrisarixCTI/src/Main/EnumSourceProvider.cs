/*
 * Supplies XAML with enum choices and their display text. The generic markup extension returns
 * itself, and its Source pairs each value of T with its Description text as Value and DisplayName.
 * The three subclasses fix T to specific enums so that markup can use them.
 */
using Prisarix.CTIComunication;
using Prisarix.CTI.Models;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Markup;

namespace Prisarix.CTI.Main
{
    public class ExternalPushTimingSourceProvider : EnumSourceProvider<ExternalPushTimings>
    {
    }

    public class UnRegisteredTelSourceProvider : EnumSourceProvider<Prisarix.CTIComunication.TitleClickMethods>
    {
    }

    public class SecureSocketTypeSourceProvider : EnumSourceProvider<SecureSocketType>
    {
    }

    /// <summary>
    /// 利用画面表示の名称を持つEnum設定のMarkup Extension
    /// </summary>
    public class EnumSourceProvider<T> : MarkupExtension
    {
        /// <summary>
        /// 画面表示名を取得する
        /// </summary>
        /// <param name="value">Enum値</param>
        /// <returns>Descriptionに設定された文字列</returns>
        private static string DisplayName(T value) => value.GetType()
            .GetField(value.ToString())
            .GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false)
            .OfType<System.ComponentModel.DescriptionAttribute>()
            .FirstOrDefault().Description;

        /// <summary>
        /// Returning the extension itself lets a binding in XAML reach its Source property.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider) => this;

        /// <summary>
        /// The query is deferred, so DisplayName runs each time Source is enumerated; an enum
        /// member without a Description attribute throws at that point.
        /// </summary>
        public IEnumerable Source { get; } = typeof(T)
            .GetEnumValues()
            .Cast<T>()
            .Select(value => new { Value = value, DisplayName = DisplayName(value) });
    }
}
