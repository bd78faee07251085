/*
 * Defines the string names of add-in hooks. Each of Group, Person, Memo, InfoA and InfoB is paired
 * with a creation, Loaded, Closed, Updating, Removing and ButtonClicked event, followed by
 * list-level hooks and two setting hooks. Every value spells out exactly its own identifier, so
 * the name seen in code is the string that is passed around.
 */
namespace Prisarix.Addin {
    /// <summary>
    /// Because these are const fields, any assembly that references them compiles the string in at
    /// build time, so changing a value means rebuilding those callers as well.
    /// </summary>
    public static class AddinMethodName {
        /// <summary>
        /// The Group creation hook ends in Adding, while the Person, Memo, InfoA and InfoB blocks
        /// use Added, so any code that matches on these strings must use the exact spelling.
        /// </summary>
        public const string Group_Adding = "Group_Adding";
        public const string Group_Loaded = "Group_Loaded";
        public const string Group_Closed = "Group_Closed";
        public const string Group_Updating = "Group_Updating";
        public const string Group_Removing = "Group_Removing";
        public const string Group_ButtonClicked = "Group_ButtonClicked";
        public const string Person_Added = "Person_Added";
        public const string Person_Loaded = "Person_Loaded";
        public const string Person_Closed = "Person_Closed";
        public const string Person_Updating = "Person_Updating";
        public const string Person_Removing = "Person_Removing";
        public const string Person_ButtonClicked = "Person_ButtonClicked";
        public const string Memo_Added = "Memo_Added";
        public const string Memo_Loaded = "Memo_Loaded";
        public const string Memo_Closed = "Memo_Closed";
        public const string Memo_Updating = "Memo_Updating";
        public const string Memo_Removing = "Memo_Removing";
        public const string Memo_ButtonClicked = "Memo_ButtonClicked";
        public const string InfoA_Added = "InfoA_Added";
        public const string InfoA_Loaded = "InfoA_Loaded";
        public const string InfoA_Closed = "InfoA_Closed";
        public const string InfoA_Updating = "InfoA_Updating";
        public const string InfoA_Removing = "InfoA_Removing";
        public const string InfoA_ButtonClicked = "InfoA_ButtonClicked";
        public const string InfoB_Added = "InfoB_Added";
        public const string InfoB_Loaded = "InfoB_Loaded";
        public const string InfoB_Closed = "InfoB_Closed";
        public const string InfoB_Updating = "InfoB_Updating";
        public const string InfoB_Removing = "InfoB_Removing";
        public const string InfoB_ButtonClicked = "InfoB_ButtonClicked";
        /// <summary>
        /// Each list kind has Process, Adding and Removing hooks, except MemoList, which has Adding
        /// only.
        /// </summary>
        public const string GroupList_Process = "GroupList_Process";
        public const string GroupList_Adding = "GroupList_Adding";
        public const string GroupList_Removing = "GroupList_Removing";
        public const string PersonList_Process = "PersonList_Process";
        public const string PersonList_Adding = "PersonList_Adding";
        public const string PersonList_Removing = "PersonList_Removing";
        public const string MemoList_Adding = "MemoList_Adding";
        public const string InfoAList_Process = "InfoAList_Process";
        public const string InfoAList_Adding = "InfoAList_Adding";
        public const string InfoAList_Removing = "InfoAList_Removing";
        public const string InfoBList_Process = "InfoBList_Process";
        public const string InfoBList_Adding = "InfoBList_Adding";
        public const string InfoBList_Removing = "InfoBList_Removing";
        /// <summary>
        /// These two are the only constants with no target prefix.
        /// </summary>
        public const string LoadSetting = "LoadSetting";
        public const string ShowSetting = "ShowSetting";
    }
}
