namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represents an SVG preserverAspectRatio attribute.
    /// </summary>
    public struct SvgPreserveAspectRatio
    {
        /// <summary>
        /// Only code inside this library can create instances. Defer is stored, but ToString never
        /// writes it.
        /// </summary>
        internal SvgPreserveAspectRatio(bool defer, SvgPreserveAspectRatioAlign align, SvgPreserveAspectRatioMeetOrSlice meetOrSlice)
        {
            this.Defer = defer;
            this.Align = align;
            this.MeetOrSlice = meetOrSlice;
        }

        /// <summary>
        /// Gets a value indicating whether the defer keyword was specified.
        /// </summary>
        public bool Defer { get; }

        /// <summary>
        /// Gets the align property.
        /// </summary>
        public SvgPreserveAspectRatioAlign Align { get; }

        /// <summary>
        /// Gets the meetOrSlice value if specified; otherwise, null.
        /// </summary>
        public SvgPreserveAspectRatioMeetOrSlice? MeetOrSlice { get; }

        /// <summary>
        /// Returns the string representation of the value.
        /// </summary>
        public override string ToString() => SvgPreserveAspectRatioAlignExtensions.ToString(Align) + (MeetOrSlice.HasValue ? " " + MeetOrSlice.ToString().ToLower() : "");

        /// <summary>
        /// Creates a new SvgPreserveAspectRatio with the XMidYMid Meet keywords specified.
        /// </summary>
        public static SvgPreserveAspectRatio XMidYMidMeet { get; internal set; } = new SvgPreserveAspectRatio(defer: false, align: SvgPreserveAspectRatioAlign.XMidYMid, meetOrSlice: SvgPreserveAspectRatioMeetOrSlice.Meet);
    }
}
