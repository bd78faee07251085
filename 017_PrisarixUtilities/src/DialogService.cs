/*
 * Turns IDialogService calls into MessageEx calls. Every OnWindow method calls GetOwner at the
 * moment it runs, so the owner is whichever matching window is open then, not one captured
 * earlier. It then calls the owner or no-owner MessageEx overload with the same remaining
 * arguments. The plain Show...Dialog methods never do this lookup.
 */
using System.Windows;
using Prisarix.InterfaceLibrary;

namespace Prisarix.Utilities
{
    /// <summary>
    /// ダイアログサービス
    /// Shows the MessageEx boxes. Each instance has its own WindowGuid; a view sets its Tag to it,
    /// and the ...OnWindow forms use the open window with that Tag as owner, or no owner when none
    /// is open.
    /// </summary>
    public class DialogService : IDialogService
    {
        /// <summary>
        /// Compared as text with each window's Tag. If it is set to null or empty, the owner lookup
        /// is skipped and every OnWindow call shows an unowned box. When several open windows carry
        /// the same Tag, the first in Application.Current.Windows wins.
        /// </summary>
        public string WindowGuid { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Tag が WindowGuid と一致する、開いているウィンドウ
        /// </summary>
        private Window? GetOwner()
        {
            // Application.Current is null when no WPF Application object exists; returning null
            // then leads every OnWindow call to its unowned overload.
            if (string.IsNullOrEmpty(WindowGuid) || Application.Current == null) return null;
            // Windows with no Tag are skipped through Tag?.ToString(). A Tag of any type matches
            // if its text equals WindowGuid, so a Guid object set as Tag also matches the default
            // string form.
            return Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.Tag?.ToString() == WindowGuid);
        }

        /// <summary>
        /// The non-OnWindow forms never look up an owner, whatever WindowGuid holds.
        /// </summary>
        public MessageBoxResult ShowInformationDialog(string message) => MessageEx.ShowInformationDialog(message);

        public MessageBoxResult ShowWarningDialog(string message) => MessageEx.ShowWarningDialog(message);

        public MessageBoxResult ShowErrorDialog(string message, string appendedMessage = "") => MessageEx.ShowErrorDialog(message, appendedMessage);

        public MessageBoxResult ShowInformationDialogOnWindow(string message)
        {
            var owner = GetOwner();
            return owner == null ? MessageEx.ShowInformationDialog(message) : MessageEx.ShowInformationDialog(message, owner);
        }

        public MessageBoxResult ShowWarningDialogOnWindow(string message, string appendedMessage = "", string help = "")
        {
            var owner = GetOwner();
            return owner == null ? MessageEx.ShowWarningDialog(message, appendedMessage, help) : MessageEx.ShowWarningDialog(message, appendedMessage, help, owner);
        }

        public MessageBoxResult ShowErrorDialogOnWindow(string message, string appendedMessage = "", string help = "")
        {
            var owner = GetOwner();
            return owner == null ? MessageEx.ShowErrorDialog(message, appendedMessage, help) : MessageEx.ShowErrorDialog(message, appendedMessage, help, owner);
        }

        public MessageBoxResult ShowQuestionYesNoDialogOnWindow(string message)
        {
            var owner = GetOwner();
            return owner == null ? MessageEx.ShowQuestionYesNoDialog(message) : MessageEx.ShowQuestionYesNoDialog(message, owner);
        }

        public MessageBoxResult ShowQuestionOKCancelDialogOnWindow(string message, string appendedMessage = "", string help = "")
        {
            var owner = GetOwner();
            return owner == null ? MessageEx.ShowQuestionOKCancelDialog(message, appendedMessage, help) : MessageEx.ShowQuestionOKCancelDialog(message, appendedMessage, help, owner);
        }

        /// <summary>
        /// The shorter overloads fill the omitted appended message and help with empty strings and
        /// end in the five-argument form below.
        /// </summary>
        public MessageBoxResult ShowQuestionOKCancelCustomCaptionDialogOnWindow(string message, string okCaption, string cancelCaption)
            => ShowQuestionOKCancelCustomCaptionDialogOnWindow(message, "", "", okCaption, cancelCaption);

        public MessageBoxResult ShowQuestionOKCancelCustomCaptionDialogOnWindow(string message, string appendedMessage, string okCaption, string cancelCaption)
            => ShowQuestionOKCancelCustomCaptionDialogOnWindow(message, appendedMessage, "", okCaption, cancelCaption);

        public MessageBoxResult ShowQuestionOKCancelCustomCaptionDialogOnWindow(string message, string appendedMessage, string help, string okCaption, string cancelCaption)
        {
            var owner = GetOwner();
            return owner == null
                ? MessageEx.ShowQuestionOKCancelCustomCaptionDialog(message, appendedMessage, help, okCaption, cancelCaption)
                : MessageEx.ShowQuestionOKCancelCustomCaptionDialog(message, appendedMessage, help, okCaption, cancelCaption, owner);
        }

        public MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialogOnWindow(string message, string yesCaption, string noCaption, string cancelCaption)
        {
            var owner = GetOwner();
            return owner == null
                ? MessageEx.ShowQuestionYesNoCancelCustomCaptionDialog(message, yesCaption, noCaption, cancelCaption)
                : MessageEx.ShowQuestionYesNoCancelCustomCaptionDialog(message, yesCaption, noCaption, cancelCaption, owner);
        }

        /// <summary>
        /// Any button set and icon pass straight through to MessageEx.ShowDialog; this form takes
        /// no help text.
        /// </summary>
        public MessageBoxResult ShowDialogOnWindow(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage)
        {
            var owner = GetOwner();
            return owner == null
                ? MessageEx.ShowDialog(message, appendedMessage, messageBoxButton, messageBoxImage)
                : MessageEx.ShowDialog(message, appendedMessage, messageBoxButton, messageBoxImage, owner);
        }
    }
}
