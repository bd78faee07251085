#pragma warning disable 1591

namespace C1.Report
{
#if ASPNETCORE || WPF || NETCORE || MAUI || WINUI || DOC_INTERNAL
    /// <summary>
    /// Font data collection which contains TTF file data and the embedding setting of the Font.
    /// </summary>
#endif
    public class FontDataCollection : Document.NotifyCollection<FontData>, Document.Serialization.IC1SerializableCollection
    {
        private FlexReport _report;

        internal FontDataCollection(FlexReport flexReport)
        {
            _report = flexReport;
        }

        internal bool ShouldSerialize()
        {
            return Count > 0;
        }

        internal void ReleaseItems()
        {
            foreach (var fontData in this)
            {
                fontData.ResetData();
            }

            Clear();
        }

        internal virtual void CopyFrom(Document.NotifyCollection<FontData> src)
        {
            Clear();
            foreach (var item in src)
            {
                var newItem = new FontData(item.Clone(), FontEmbedType.None)
                {
                    Embed = item.Embed,
                    Data = item.Data,
                    UnicodeRanges = item.UnicodeRanges,
                };
                newItem.PropertyChanged += PropertyChanged;
                Add(newItem);
            }
        }

        /// <summary>
        /// Find font object by name and/or properties.
        /// </summary>
        /// <param name="fontName">The name of font to find.</param>
        /// <param name="bold">Value that indicates if the font should be bold.</param>
        /// <param name="italic">Value that indicates if the font should be italic.</param>
        public FontData FindFont(string fontName, bool bold, bool italic)
        {
            if (string.IsNullOrEmpty(fontName))
            {
                return null;
            }

            FontData found = null;
            foreach (var fontData in Items)
            {
                if (fontData.Font.Name.Equals(fontName))
                {
                    if (fontData.Font.Bold == bold && fontData.Font.Italic == italic)
                    {
                        return fontData;
                    }
                    found = fontData;
                }
            }
            return found;
        }

        /// <summary>
        /// Find font object by name and/or properties.
        /// </summary>
        /// <param name="font">The font to save into the collection.</param>
        /// <param name="strictly">Value indicating whether to strictly compare the font name with the font name in the collection. If true, search for a font with exact name match. If false, search for a font that contains the specified font name. </param>
        [System.CLSCompliant(false)]
        public FontData FindFont(C1.Util.Font font, bool strictly = false)
        {
            if (font == null && this.Count > 0)
            {
                return this[0];
            }
            FontData found = null;
            foreach (var fontData in Items)
            {
                if (fontData.Font == font)
                {
                    return fontData;
                }
                if (fontData.Font.Name.Equals(font.Name))
                {
                    if (fontData.Font.Bold == font.Bold && fontData.Font.Italic == font.Italic)
                    {
                        return fontData;
                    }
                    if (!strictly)
                    {
                        found = fontData;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// The report that the font data collection belongs to.
        /// </summary>
        public FlexReport Report
        {
            get { return _report; }
        }

#if ASPNETCORE || WPF || NETCORE || MAUI || WINUI || DOC_INTERNAL
        /// <summary>
        /// Gets or sets the default font data. The default font data is always the first one in the collection.
        /// </summary>
#endif
        public FontHolder Default
        {
            get
            {
                if (this.Count == 0)
                {
                    this.Add(new FontData(new FontHolder((FontHolder)null), FontEmbedType.None));
                }
                return this[0];
            }
        }

#region Overrides of NotifyCollection<FontData>

        /// <summary>Handles the event that is caused by the Clear operation.</summary>
        protected override void ClearItems()
        {
            foreach (var fontData in this)
            {
                fontData.PropertyChanged -= OnItemPropertyChanged;
                fontData.Reset();
            }
            base.ClearItems();
        }

        /// <summary>Handles the event that is caused by the Insert operation.</summary>
        /// <param name="index">The index where to insert.</param>
        /// <param name="item">The font data to insert.</param>
        protected override void InsertItem(int index, FontData item)
        {
            item.PropertyChanged += OnItemPropertyChanged;
            base.InsertItem(index, item);
        }

        /// <summary>Handles the event that is caused by the RemoveAt operation.</summary>
        /// <param name="index">The index of the font data to remove.</param>
        protected override void RemoveItem(int index)
        {
            if (index >= 0 && index < this.Count)
            {
                this[index].PropertyChanged -= OnItemPropertyChanged;
            }
            base.RemoveItem(index);
        }

        /// <summary>Handles the event that is caused by the set item setter.</summary>
        /// <param name="index">The index of the font data to set.</param>
        /// <param name="item">The font data to set.</param>
        protected override void SetItem(int index, FontData item)
        {
            if (index >= 0 && index < this.Count)
            {
                this[index].PropertyChanged -= OnItemPropertyChanged;
            }
            item.PropertyChanged += OnItemPropertyChanged;
            base.SetItem(index, item);
        }
#endregion

        /// <summary>
        /// Event that is raised when a property in any item in the collection changes.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void OnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(sender, e);
        }

        void Document.Serialization.IC1SerializableCollection.Add(object item)
        {
            FontData fontData = item as FontData;
            if (!Contains(fontData))
            {
                Add(fontData);
            }
        }
    }
}
