/*
 * Holds one parse expression as bindable data: an ID, an order, a title, a description and the
 * expression content. Each value is kept in a backing field and written through SetField inherited
 * from NotifyBase. It is the element type of TextParseSetting's list, and it is the item the list
 * view model hands on to TextParseMain.ShowSetting. It owns a CompositeDisposable, which Dispose
 * releases.
 */
using Prisarix.Core;
using System;
using System.Reactive.Disposables;

namespace Prisarix.Import.TextParse
{
    /// <summary>
    /// 解析式
    /// </summary>
    public class TextParseExpression : NotifyBase, IDisposable
    {
        public void Dispose()
        {
            // Disposing a CompositeDisposable also disposes every item already added to it, and
            // any item added afterwards is disposed at once.
            Disposable.Dispose();
        }

        private CompositeDisposable Disposable { get; } = new CompositeDisposable();

        private int _id;
        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            get
            {
                return this._id;
            }
            set
            {
                this.SetField<int>(ref this._id, value);
            }
        }

        private int _order;
        /// <summary>
        /// 順番
        /// </summary>
        public int Order
        {
            get
            {
                return this._order;
            }
            set
            {
                this.SetField<int>(ref this._order, value);
            }
        }

        private string _title;
        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                this.SetField<string>(ref this._title, value);
            }
        }

        private string _description;
        /// <summary>
        /// 説明
        /// </summary>
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this.SetField<string>(ref this._description, value);
            }
        }

        private string _content;
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            get
            {
                return this._content;
            }
            // No check comes before SetField, so an empty or null string is stored as given.
            set
            {
                this.SetField<string>(ref this._content, value);
            }
        }
    }
}
