namespace C1.Report
{
    using System;
    using System.ComponentModel;
    using C1.Document.Serialization;
    using C1.Report.Legacy;

    /// <summary>
    /// Represents the report document info.
    /// </summary>
    public class ReportInfo :
        IC1Serializable,
        INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Fields start as empty strings, so a new instance reports false from ShouldSerialize and
        /// shows the placeholder from ToString; the setters can still store null.
        /// </summary>
        private string author = String.Empty;
        private string title = String.Empty;
        private string subject = String.Empty;
        private string keywords = String.Empty;
        private string creator = String.Empty;

        #endregion

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportInfo"/> class.
        /// </summary>
        public ReportInfo()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the document author.
        /// </summary>
        /// <value>
        /// The document author.
        /// </value>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Author
        {
            get { return author; }
            set
            {
                // This is a string value comparison, so assigning the same text again raises no
                // event; for example, setting Author to "A" twice fires PropertyChanged only once.
                if (author == value)
                    return;
                author = value;
                OnPropertyChanged("Author");
            }
        }

        /// <summary>
        /// Gets or sets the document title.
        /// </summary>
        /// <value>
        /// The document title.
        /// </value>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Title
        {
            get { return title; }
            set
            {
                if (title == value)
                    return;
                title = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Gets or sets the document subject.
        /// </summary>
        /// <value>
        /// The document subject.
        /// </value>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Subject
        {
            get { return subject; }
            set
            {
                if (subject == value)
                    return;
                subject = value;
                OnPropertyChanged("Subject");
            }
        }

        /// <summary>
        /// Gets or sets the document keywords.
        /// </summary>
        /// <value>The document keywords.</value>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Keywords
        {
            get { return keywords; }
            set
            {
                if (keywords == value)
                    return;
                keywords = value;
                OnPropertyChanged("Keywords");
            }
        }

        /// <summary>
        /// Gets or sets the document creator.
        /// </summary>
        /// <value>
        /// The document creator.
        /// </value>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Creator
        {
            get { return creator; }
            set
            {
                if (creator == value)
                    return;
                creator = value;
                OnPropertyChanged("Creator");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when any property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods
        /// <summary>
        /// Returns readable string representation of the object.
        /// </summary>
        /// <returns>Readable string.</returns>
        public override string ToString()
        {
            // A null or empty Title falls back to the bracketed placeholder text from Strings.
            if (!string.IsNullOrEmpty(this.Title))
                return Title;
            else
                return Strings.GetNoneInBrackets();                
        }

        #endregion

        #region Implementation

        /// <summary>
        /// Overwrites all five fields, and a value missing from the node becomes an empty string;
        /// because the fields are set directly, PropertyChanged is not raised.
        /// </summary>
        internal void ImportLegacyProps(XmlNodeWrapperBase node)
        {
            author = Legacy.Utils.ReadString(node, "Author", String.Empty);
            title = Legacy.Utils.ReadString(node, "Title", String.Empty);
            subject = Legacy.Utils.ReadString(node, "Subject", String.Empty);
            keywords = Legacy.Utils.ReadString(node, "Keywords", String.Empty);
            creator = Legacy.Utils.ReadString(node, "Creator", String.Empty);
        }

        /// <summary>
        /// Returns true if at least one of the five fields is non-empty; for example, with only
        /// keywords set to "x" the result is true.
        /// </summary>
        internal bool ShouldSerialize()
        {
            return !String.IsNullOrEmpty(author) ||
                   !String.IsNullOrEmpty(title) ||
                   !String.IsNullOrEmpty(subject) ||
                   !String.IsNullOrEmpty(keywords) ||
                   !String.IsNullOrEmpty(creator);
        }

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        internal C1.Document.DocumentInfo ToDocumentInfo()
        {
            // Keywords are left out of the initializer and handed over afterwards through
            // SetKeywordsAsText, so DocumentInfo receives them as plain text.
            var result = new C1.Document.DocumentInfo()
            {
                Author = this.Author,
                Title = this.Title,
                Subject = this.Subject,

                Creator = this.Creator,
            };

            result.SetKeywordsAsText(this.Keywords);

            return result;
        }

        #endregion Implementation

        #region Props

        /// <summary>
        /// Maps each key to a writer lambda and a reader lambda; the readers assign the private
        /// fields directly, so deserializing raises no PropertyChanged.
        /// </summary>
        private class ReportInfoPropsTable : C1PropsTable<ReportInfo>
        {
            internal const string AuthorKey = "Author";
            internal const string TitleKey = "Title";
            internal const string SubjectKey = "Subject";
            internal const string KeywordsKey = "Keywords";
            internal const string CreatorKey = "Creator";

            public ReportInfoPropsTable()
            {
                RegisterProp(AuthorKey, (w, o) => w.WriteIfNotNullOrEmpty(AuthorKey, o.author), (r, o) => o.author = r.ReadString());
                RegisterProp(TitleKey, (w, o) => w.WriteIfNotNullOrEmpty(TitleKey, o.title), (r, o) => o.title = r.ReadString());
                RegisterProp(SubjectKey, (w, o) => w.WriteIfNotNullOrEmpty(SubjectKey, o.subject), (r, o) => o.subject = r.ReadString());
                RegisterProp(KeywordsKey, (w, o) => w.WriteIfNotNullOrEmpty(KeywordsKey, o.keywords), (r, o) => o.keywords = r.ReadString());
                RegisterProp(CreatorKey, (w, o) => w.WriteIfNotNullOrEmpty(CreatorKey, o.creator), (r, o) => o.creator = r.ReadString());
            }
        }

        /// <summary>
        /// A single table is shared by every ReportInfo instance and is built once when the type is
        /// initialized.
        /// </summary>
        private static readonly ReportInfoPropsTable propsTable = new ReportInfoPropsTable();

        /// <summary>
        /// Explicit interface members pass this instance to the shared table, which handles both
        /// writing and reading.
        /// </summary>
        void IC1Serializable.Serialize(C1WriterBase a)
        {
            propsTable.Serialize(a, this);
        }

        void IC1Serializable.Deserialize(C1ReaderBase a)
        {
            propsTable.Deserialize(a, this);
        }

        /// <summary>
        /// Left empty, because per-property reading is done by the reader lambdas registered in the
        /// props table.
        /// </summary>
        void IC1Serializable.ReadProp(C1ReaderBase a)
        {
        }

        #endregion Props

        /// <summary>
        /// Assigns the report information members from the given ReportInfo.
        /// </summary>
        public void AssignFrom(ReportInfo source)
        {
            // Copies the fields directly without raising PropertyChanged; a null source throws
            // NullReferenceException on the first access.
            this.author = source.author;
            this.title = source.title;
            this.subject = source.subject;
            this.keywords = source.keywords;
            this.creator = source.creator;
        }

        /// <summary>
        /// Clears the report information.
        /// </summary>
        public void Clear()
        {
            // Resets every field to empty, which makes ShouldSerialize return false, and raises no
            // PropertyChanged.
            this.author = string.Empty;
            this.title = string.Empty;
            this.subject = string.Empty;
            this.keywords = string.Empty;
            this.creator = string.Empty;
        }

        /// <summary>
        /// Make a copy of this instance.
        /// </summary>
        /// <returns>Cloned object</returns>
        public ReportInfo Clone()
        {
            // Makes a shallow copy: the strings are immutable, so the copy's values are
            // independent, but the PropertyChanged delegate field is copied too, so the clone
            // starts with the same subscribers.
            return (ReportInfo)MemberwiseClone();
        }
    }
}
