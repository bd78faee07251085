namespace Prisarix.Core.ControlProperties {
    /// <summary>
    /// Values are list positions 0–9, not OpenType stretch numbers, and Normal and Medium stay
    /// separate members.
    /// </summary>
    public enum ExFontStretches {
        UltraCondensed,     // 超狭
        ExtraCondensed,     // Extra-Condensed 狭
        Condensed,          // 狭
        SemiCondensed,      // Semi-Condensed やや狭
        Normal,             // 標準
        Medium,             // 標準 ※Normalと同じ
        SemiExpanded,       // Semi-Expanded やや広
        Expanded,           // 広
        ExtraExpanded,      // Extra-Expanded 超広
        UltraExpanded       // 超広
    }
}
