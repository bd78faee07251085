namespace Prisarix.Core.ControlProperties {
    /// <summary>
    /// Aliases such as Regular and Heavy get their own values within 0–15, so equal weights differ
    /// as enum values.
    /// </summary>
    public enum ExFontWeights {
        Thin,       // [極細 / Thin]
        ExtraLight, // [とても細 / ExtraLight]
        UltraLight, // ExtraLight
        Light,      // [細 / Light]
        Normal,     // [標準 / Regular]
        Regular,    // Normal
        Medium,     // [中字 / Medium]
        DemiBold,   // [中太 / DemiBold]
        SemiBold,   // DemiBold
        Bold,       // [太字 / Bold]
        ExtraBold,  // [とても太字 / ExtraBold]
        UltraBold,  // ExtraBold
        Black,      // [極太 / Black]
        Heavy,      // Black
        ExtraBlack, // [最太 / ExtraBlack]
        UltraBlack  // ExtraBlack
    }
}
