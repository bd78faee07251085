/*
 * Container kinds Border, BorderWithLabel, PopupBox and Expander each have a matching End member.
 */
namespace Prisarix.Core.BaseTerm {
    public enum XAMLControlTypes {
        None,
        XAMLOnly,
        NewLine,
        Button,
        Border,
        BorderEnd,
        BorderWithLabel,
        BorderWithLabelEnd,
        PopupBox,
        PopupBoxEnd,
        Expander,
        ExpanderEnd,
        ButtonShowParent,
        ButtonShowUserFolder,
        ButtonShowParentUserFolder
    }
}
