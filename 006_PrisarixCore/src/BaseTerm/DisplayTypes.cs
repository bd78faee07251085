namespace Prisarix.Core.BaseTerm {
    // 使用されていない
    public enum DisplayTypes {
        /// <summary>
        /// None is 0, the value an unassigned field of this type holds.
        /// </summary>
        None,//Nothing
        Both,//List & Detail
        DetailOnly,//Detail only
        ListOnly//List only
    }
}
