using System.Windows;

namespace Prisarix.InterfaceLibrary
{
    /// <summary>
    /// ダイアログサービス
    /// The ...OnWindow forms show the box over the open window whose Tag equals WindowGuid; the
    /// other forms show it without an owner.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// ダイアログの親ウィンドウのGUID（ウィンドウのTagに設定する）
        /// </summary>
        string WindowGuid { get; set; }

        MessageBoxResult ShowInformationDialog(string message);
        MessageBoxResult ShowWarningDialog(string message);
        MessageBoxResult ShowErrorDialog(string message, string appendedMessage = "");

        MessageBoxResult ShowInformationDialogOnWindow(string message);
        MessageBoxResult ShowWarningDialogOnWindow(string message, string appendedMessage = "", string help = "");
        MessageBoxResult ShowErrorDialogOnWindow(string message, string appendedMessage = "", string help = "");
        MessageBoxResult ShowQuestionYesNoDialogOnWindow(string message);
        MessageBoxResult ShowQuestionOKCancelDialogOnWindow(string message, string appendedMessage = "", string help = "");
        MessageBoxResult ShowQuestionOKCancelCustomCaptionDialogOnWindow(string message, string okCaption, string cancelCaption);
        MessageBoxResult ShowQuestionOKCancelCustomCaptionDialogOnWindow(string message, string appendedMessage, string okCaption, string cancelCaption);
        MessageBoxResult ShowQuestionOKCancelCustomCaptionDialogOnWindow(string message, string appendedMessage, string help, string okCaption, string cancelCaption);
        MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialogOnWindow(string message, string yesCaption, string noCaption, string cancelCaption);
        MessageBoxResult ShowDialogOnWindow(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage);
    }
}
