/*
 * Wraps the custom MessageBoxEx dialog in static helpers that each fix a button set and icon for
 * one purpose: information, yes/no and yes/no/cancel questions, OK/cancel questions, warning and
 * error. They return the dialog's Result. Most families chain short overloads, which fill
 * appendedMessage and help with empty strings, into one full overload that builds the dialog,
 * shows it and reads Result. Overloads taking a Window pass it as owner, dim it to 0.7 opacity
 * while the dialog is up, then set it to 1, while the rest pass null as owner. Caption variants
 * set button captions through object initializers, and ShowMessageBoxEx applies named properties
 * through the reflection-based SetValue extension.
 */
using System;
using System.Windows;
using System.Reflection;
using System.Windows.Media;
using System.Collections.Generic;

namespace Prisarix.Utilities
{
    /// <summary>
    /// Holds no state of its own: every helper builds a fresh MessageBoxEx per call, so nothing
    /// carries over between calls except the opacity written onto an owner window.
    /// </summary>
    public static class MessageEx
    {
        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformation(string message) => ShowInformation(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformation(string message, string appendedMessage) => ShowInformation(message, appendedMessage, "");

        /// <summary>
        /// Full overload of the non-modal information family. It uses the OK button and Information
        /// icon with no owner, and calls Show where the Dialog-named helpers call ShowDialog.
        /// </summary>
        public static MessageBoxResult ShowInformation(string message, string appendedMessage, string help)
        {
            // Null goes in as owner, so no window is dimmed. The empty object initializer sets
            // nothing, leaving every caption as the constructor set it.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Information,
                null)
            { };
            // This Show path is shared only with the Brush-taking Show overload further down;
            // every other helper in the class goes through ShowDialog.
            dialog.Show();
            // Reads Result as soon as Show returns, with no owner opacity to restore first.
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformationDialog(string message) => ShowInformationDialog(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformationDialog(string message, string appendedMessage) => ShowInformationDialog(message, appendedMessage, "");

        /// <summary>
        /// Same arguments, button set and icon as ShowInformation, but the dialog is opened through
        /// ShowDialog, and Result is read only after that call returns.
        /// </summary>
        public static MessageBoxResult ShowInformationDialog(string message, string appendedMessage, string help)
        {
            // Identical construction to the non-modal version; only the show call below differs,
            // so a change to the OK/Information setup must be made in both places.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Information,
                null)
            { };
            // ShowDialog comes before the Result read; swapping the two lines would read Result
            // before the dialog had been shown.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformationDialog(string message, Window owner) => ShowInformationDialog(message, "", "", owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowInformationDialog(string message, string appendedMessage, Window owner) => ShowInformationDialog(message, appendedMessage, "", owner);

        /// <summary>
        /// Precondition: owner must be non-null, because its Opacity is written before the dialog
        /// exists, so a null owner throws NullReferenceException and no dialog appears. A null
        /// literal as the second argument of the two-argument overloads matches both the string and
        /// the Window versions and does not compile.
        /// </summary>
        public static MessageBoxResult ShowInformationDialog(string message, string appendedMessage, string help, Window owner)
        {
            // Dims the owner to 70 percent opacity before the dialog is constructed, so it stays
            // dimmed for the whole time the dialog is up.
            owner.Opacity = 0.7;

            // Unlike the ownerless overloads, the owner is passed into the constructor as well as
            // being dimmed.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Information,
                owner)
            { };
            // The opacity reset below runs only once this call has returned.
            dialog.ShowDialog();

            // Writes a fixed 1 rather than the opacity the owner held before, so an owner that was
            // at 0.9 ends at 1 after the message closes.
            owner.Opacity = 1;

            // Result is read after the owner has been restored, so the caller gets the answer with
            // the window already back at full opacity.
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoDialog(string message) => ShowQuestionYesNoDialog(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoDialog(string message, string appendedMessage) => ShowQuestionYesNoDialog(message, appendedMessage, "");

        /// <summary>
        /// Full overload of the ownerless yes/no question: YesNo buttons with the Question icon, so
        /// Result is meant to tell Yes from No.
        /// </summary>
        public static MessageBoxResult ShowQuestionYesNoDialog(string message, string appendedMessage, string help)
        {
            // Only the button set and icon differ from the ownerless information dialog; message,
            // appendedMessage and help pass through in the same order.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question,
                null)
            { };
            // Opened through ShowDialog, so the answer is read only after the dialog has been
            // dealt with.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoDialog(string message, Window owner) => ShowQuestionYesNoDialog(message, "", "", owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoDialog(string message, string appendedMessage, Window owner) => ShowQuestionYesNoDialog(message, appendedMessage, "", owner);

        /// <summary>
        /// Owner variant of the yes/no question; the same null-owner precondition applies, since
        /// Opacity is written first.
        /// </summary>
        public static MessageBoxResult ShowQuestionYesNoDialog(string message, string appendedMessage, string help, Window owner)
        {
            // Same 0.7 dimming as every other owner overload; keeping the figure identical across
            // helpers keeps dimmed windows looking alike.
            owner.Opacity = 0.7;

            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question,
                owner)
            { };
            // Modal show with the owner passed in; the restore waits for this to return.
            dialog.ShowDialog();

            // Restores to exactly 1 whichever button was chosen.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelDialog(string message) => ShowQuestionYesNoCancelDialog(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelDialog(string message, string appendedMessage) => ShowQuestionYesNoCancelDialog(message, appendedMessage, "");

        /// <summary>
        /// Full ownerless yes/no/cancel question; YesNoCancel adds a Cancel result to the two the
        /// yes/no helper can give.
        /// </summary>
        public static MessageBoxResult ShowQuestionYesNoCancelDialog(string message, string appendedMessage, string help)
        {
            // Same Question icon as the yes/no helpers; only MessageBoxButton.YesNoCancel differs.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question,
                null)
            { };
            // Shown modally so the three-way answer is ready when Result is read.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelDialog(string message, Window owner) => ShowQuestionYesNoCancelDialog(message, "", "", owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelDialog(string message, string appendedMessage, Window owner) => ShowQuestionYesNoCancelDialog(message, appendedMessage, "", owner);

        /// <summary>
        /// Owner variant of yes/no/cancel; owner must be non-null, as its Opacity is written first.
        /// </summary>
        public static MessageBoxResult ShowQuestionYesNoCancelDialog(string message, string appendedMessage, string help, Window owner)
        {
            // Dims before construction, matching the other owner overloads.
            owner.Opacity = 0.7;

            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question,
                owner)
            { };
            // The owner goes to the constructor and is dimmed while this call is in progress.
            dialog.ShowDialog();

            // Restored to 1 after the dialog returns, whichever of the three buttons was chosen.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="yesCaption"></param>
        /// <param name="noCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialog(string message, string yesCaption, string noCaption, string cancelCaption) => ShowQuestionYesNoCancelCustomCaptionDialog(message, "", "", yesCaption, noCaption, cancelCaption);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="yesCaption"></param>
        /// <param name="noCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialog(string message, string appendedMessage, string yesCaption, string noCaption, string cancelCaption) => ShowQuestionYesNoCancelCustomCaptionDialog(message, appendedMessage, "", yesCaption, noCaption, cancelCaption);

        /// <summary>
        /// Argument order matters: with six strings the third is help and the last three are
        /// captions. The five-string overload drops help, and the four-string one drops
        /// appendedMessage as well, so an argument in the wrong place lands in the wrong slot
        /// without a compile error.
        /// </summary>
        public static MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialog(string message, string appendedMessage, string help, string yesCaption, string noCaption, string cancelCaption)
        {
            // The constructor runs first with null owner; the initializer that follows then
            // assigns the three captions, so they replace whatever captions the constructor set.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question,
                null)
            {
                YesCaption = yesCaption,
                NoCaption = noCaption,
                CancelCaption = cancelCaption
            };
            // Only the button captions differ from ShowQuestionYesNoCancelDialog; each button
            // still yields the result for its own slot.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="yesCaption"></param>
        /// <param name="noCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialog(string message, string yesCaption, string noCaption, string cancelCaption, Window owner) => ShowQuestionYesNoCancelCustomCaptionDialog(message, "", "", yesCaption, noCaption, cancelCaption, owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="yesCaption"></param>
        /// <param name="noCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialog(string message, string appendedMessage, string yesCaption, string noCaption, string cancelCaption, Window owner) => ShowQuestionYesNoCancelCustomCaptionDialog(message, appendedMessage, "", yesCaption, noCaption, cancelCaption, owner);

        /// <summary>
        /// Owner variant of the custom-caption yes/no/cancel question; owner is last, after the
        /// three caption strings.
        /// </summary>
        public static MessageBoxResult ShowQuestionYesNoCancelCustomCaptionDialog(string message, string appendedMessage, string help, string yesCaption, string noCaption, string cancelCaption, Window owner)
        {
            // Dimming happens before the captions are applied, since both construction and
            // initializer come after this line.
            owner.Opacity = 0.7;

            // Captions are assigned in the initializer after the owner has been passed to the
            // constructor.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.YesNoCancel,
                MessageBoxImage.Question,
                owner)
            {
                YesCaption = yesCaption,
                NoCaption = noCaption,
                CancelCaption = cancelCaption
            };
            // Shows the captioned dialog modally; the owner stays dimmed until this returns.
            dialog.ShowDialog();

            // Restores full opacity before the result is returned.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelDialog(string message) => ShowQuestionOKCancelDialog(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelDialog(string message, string appendedMessage) => ShowQuestionOKCancelDialog(message, appendedMessage, "");

        /// <summary>
        /// Ownerless OK/cancel question: OKCancel buttons with the Question icon, so Result is
        /// meant to tell OK from Cancel.
        /// </summary>
        public static MessageBoxResult ShowQuestionOKCancelDialog(string message, string appendedMessage, string help)
        {
            // Same shape as the yes/no helper with only the button set changed.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OKCancel,
                MessageBoxImage.Question,
                null)
            { };
            // Modal show; Result is read once this returns.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="okCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelCustomCaptionDialog(string message, string okCaption, string cancelCaption) => ShowQuestionOKCancelCustomCaptionDialog(message, "", "", okCaption, cancelCaption);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="okCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelCustomCaptionDialog(string message, string appendedMessage, string okCaption, string cancelCaption) => ShowQuestionOKCancelCustomCaptionDialog(message, appendedMessage, "", okCaption, cancelCaption);

        /// <summary>
        /// Custom-caption OK/cancel: the five-string form is message, appendedMessage, help,
        /// okCaption, cancelCaption, while shorter forms drop help and then appendedMessage from
        /// the front.
        /// </summary>
        public static MessageBoxResult ShowQuestionOKCancelCustomCaptionDialog(string message, string appendedMessage, string help, string okCaption, string cancelCaption)
        {
            // The initializer sets only OKCaption and CancelCaption; YesCaption and NoCaption are
            // left as the constructor set them.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OKCancel,
                MessageBoxImage.Question,
                null)
            {
                OKCaption = okCaption,
                CancelCaption = cancelCaption
            };
            // Shown modally with no owner, so nothing needs restoring afterwards.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelDialog(string message, Window owner) => ShowQuestionOKCancelDialog(message, "", "", owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelDialog(string message, string appendedMessage, Window owner) => ShowQuestionOKCancelDialog(message, appendedMessage, "", owner);

        /// <summary>
        /// Owner variant of the OK/cancel question; a null owner throws at the Opacity write.
        /// </summary>
        public static MessageBoxResult ShowQuestionOKCancelDialog(string message, string appendedMessage, string help, Window owner)
        {
            // Dims the owner before the dialog is created.
            owner.Opacity = 0.7;

            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OKCancel,
                MessageBoxImage.Question,
                owner)
            { };
            // Modal show with the owner passed to the constructor.
            dialog.ShowDialog();

            // Owner brought back to opacity 1 after the dialog returns.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="okCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelCustomCaptionDialog(string message, string okCaption, string cancelCaption, Window owner) => ShowQuestionOKCancelCustomCaptionDialog(message, "", "", okCaption, cancelCaption, owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="okCaption"></param>
        /// <param name="cancelCaption"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowQuestionOKCancelCustomCaptionDialog(string message, string appendedMessage, string okCaption, string cancelCaption, Window owner) => ShowQuestionOKCancelCustomCaptionDialog(message, appendedMessage, "", okCaption, cancelCaption, owner);

        /// <summary>
        /// Owner variant with custom OK and Cancel captions; it combines the dimming pattern with
        /// the two-caption initializer.
        /// </summary>
        public static MessageBoxResult ShowQuestionOKCancelCustomCaptionDialog(string message, string appendedMessage, string help, string okCaption, string cancelCaption, Window owner)
        {
            // Opacity is lowered first, as in every owner overload.
            owner.Opacity = 0.7;

            // Owner goes to the constructor, then the initializer sets the two captions.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OKCancel,
                MessageBoxImage.Question,
                owner)
            {
                OKCaption = okCaption,
                CancelCaption = cancelCaption
            };
            // Blocks the restore below until this call returns.
            dialog.ShowDialog();

            // Restores to 1, not to the owner's earlier opacity.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowWarningDialog(string message) => ShowWarningDialog(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowWarningDialog(string message, string appendedMessage) => ShowWarningDialog(message, appendedMessage, "");

        /// <summary>
        /// Ownerless warning: OK button with the Warning icon. The information dialog differs only
        /// in its icon.
        /// </summary>
        public static MessageBoxResult ShowWarningDialog(string message, string appendedMessage, string help)
        {
            // Warning icon is the only change from ShowInformationDialog's construction.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Warning,
                null)
            { };
            // Shown modally, unlike ShowInformation, which uses Show.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowWarningDialog(string message, Window owner) => ShowWarningDialog(message, "", "", owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowWarningDialog(string message, string appendedMessage, Window owner) => ShowWarningDialog(message, appendedMessage, "", owner);

        /// <summary>
        /// Owner variant of the warning; owner must be non-null.
        /// </summary>
        public static MessageBoxResult ShowWarningDialog(string message, string appendedMessage, string help, Window owner)
        {
            // Dims the owner as long as the warning is up.
            owner.Opacity = 0.7;

            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Warning,
                owner)
            { };
            // Modal show with the owner passed in.
            dialog.ShowDialog();

            // Restores opacity to 1 once the warning is closed.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowErrorDialog(string message) => ShowErrorDialog(message, "", "");

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowErrorDialog(string message, string appendedMessage) => ShowErrorDialog(message, appendedMessage, "");

        /// <summary>
        /// Ownerless error: OK button with the Error icon, the same layout as the warning apart
        /// from its icon.
        /// </summary>
        public static MessageBoxResult ShowErrorDialog(string message, string appendedMessage, string help)
        {
            // Error icon is the only argument that differs from the warning helper's construction.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Error,
                null)
            { };
            // Modal show; Result is read only after it returns.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowErrorDialog(string message, Window owner) => ShowErrorDialog(message, "", "", owner);

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowErrorDialog(string message, string appendedMessage, Window owner) => ShowErrorDialog(message, appendedMessage, "", owner);

        /// <summary>
        /// Owner variant of the error dialog; the dim-show-restore sequence matches the other owner
        /// overloads.
        /// </summary>
        public static MessageBoxResult ShowErrorDialog(string message, string appendedMessage, string help, Window owner)
        {
            // Owner Opacity is set before anything else, so a null owner fails here.
            owner.Opacity = 0.7;

            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                MessageBoxButton.OK,
                MessageBoxImage.Error,
                owner)
            { };
            // Shows the error modally over the dimmed owner.
            dialog.ShowDialog();

            // Sets the owner back to 1 after the error is closed.
            owner.Opacity = 1;

            return dialog.Result;
        }


        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static MessageBoxResult Show(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color) => Show(message, appendedMessage, "", messageBoxButton, messageBoxImage, color);

        /// <summary>
        /// Takes the button set, icon and a Brush from the caller and uses the constructor that
        /// accepts a color. Like ShowInformation, it calls Show rather than ShowDialog.
        /// </summary>
        public static MessageBoxResult Show(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color)
        {
            // The Brush goes in before the owner argument, which here is null; the color-less
            // constructor used elsewhere has no slot for it.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                color,
                null)
            { };
            // One of the two Show calls in the class; the other is in ShowInformation.
            dialog.Show();
            // Returns Result directly, with no owner to restore.
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage) => ShowDialog(message, appendedMessage, "", messageBoxButton, messageBoxImage);

        /// <summary>
        /// General modal helper: the caller supplies the button set and icon instead of relying on
        /// a named family.
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage)
        {
            // Uses the constructor without a color, so the appearance is whatever the constructor
            // sets by default.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                null)
            { };
            // Modal show; Result is read afterwards.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Window owner) => ShowDialog(message, appendedMessage, "", messageBoxButton, messageBoxImage, owner);

        /// <summary>
        /// Owner variant of the general helper; owner is the last argument and must be non-null.
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Window owner)
        {
            // Dims the owner before construction.
            owner.Opacity = 0.7;

            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                owner)
            { };
            // Modal show with owner passed in.
            dialog.ShowDialog();

            // Restores the owner to opacity 1.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color) => ShowDialog(message, appendedMessage, "", messageBoxButton, messageBoxImage, color);

        /// <summary>
        /// Modal counterpart of the Brush-taking Show: same constructor with a color and null
        /// owner, but opened through ShowDialog.
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color)
        {
            // The color is passed in the slot just before the null owner.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                color,
                null)
            { };
            // ShowDialog here is the only difference from the Show overload above.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <param name="color"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color, Window owner) => ShowDialog(message, appendedMessage, "", messageBoxButton, messageBoxImage, color, owner);

        /// <summary>
        /// Most general fixed-argument helper: caller-chosen buttons, icon and color plus an owner
        /// that gets dimmed.
        /// </summary>
        public static MessageBoxResult ShowDialog(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color, Window owner)
        {
            // Owner dimmed to 0.7 before the colored dialog is created.
            owner.Opacity = 0.7;

            // Color and owner both go to the constructor, in that order.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                color,
                owner)
            { };
            // Shown modally over the dimmed owner.
            dialog.ShowDialog();

            // Restores opacity to 1 after the dialog returns.
            owner.Opacity = 1;

            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessageBoxEx(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color, Dictionary<string, object> properties)
        {
            // Built without an initializer because the extra values arrive as a runtime dictionary
            // rather than as members known at compile time.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                color,
                null);

            // Each entry goes through SetValue after the constructor has run, in the dictionary's
            // enumeration order. So {"YesCaption", "Save"} replaces the constructor's Yes caption,
            // unknown keys are skipped, and a null dictionary throws before anything is shown.
            foreach (KeyValuePair<string, object> keyValue in properties)
                dialog.SetValue(keyValue.Key, keyValue.Value);

            // Shown only after every dictionary entry has been applied, so all of them are in
            // place when the dialog opens.
            dialog.ShowDialog();
            return dialog.Result;
        }

        /// <summary>
        /// 結果
        /// </summary>
        /// <param name="message"></param>
        /// <param name="appendedMessage"></param>
        /// <param name="messageBoxButton"></param>
        /// <param name="messageBoxImage"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessageBoxEx(string message, string appendedMessage, string help, MessageBoxButton messageBoxButton, MessageBoxImage messageBoxImage, Brush color, Dictionary<string, object> properties, Window owner)
        {
            // Owner variant of ShowMessageBoxEx; it dims the owner before the dialog is built, so
            // a property that fails to convert leaves the owner at 0.7.
            owner.Opacity = 0.7;

            // Same colored constructor as the ownerless version, with owner in place of null.
            MessageBoxEx dialog = new(
                message,
                appendedMessage,
                help,
                messageBoxButton,
                messageBoxImage,
                color,
                owner);

            // Applies the dictionary after construction, in the same way as the ownerless
            // overload.
            foreach (KeyValuePair<string, object> keyValue in properties)
                dialog.SetValue(keyValue.Key, keyValue.Value);

            // Modal show after all properties have been set.
            dialog.ShowDialog();

            // Restores the owner to 1 once the dialog returns.
            owner.Opacity = 1;

            // Result is read last, after the owner has been restored.
            return dialog.Result;
        }

        /// <summary>
        /// プロパティの型に合わせて自動変換
        /// プロパティが存在しない場合は無視してください。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propertyName">オブジェクトのプロパティ名</param>
        /// <param name="value">変更したい値</param>
        public static void SetValue<T>(this T sender, string propertyName, object value)
        {
            // The ! on sender only silences the nullable warning, so a null sender still throws
            // NullReferenceException at GetType. GetType gives the runtime type, so a derived
            // type's public properties are found even when T is a base type. Lookup by name is
            // case-sensitive and can throw AmbiguousMatchException when a derived class hides a
            // property of the same name.
            PropertyInfo? propertyInfo = sender!.GetType().GetProperty(propertyName);
            // A missing property is skipped silently, so a misspelled key in ShowMessageBoxEx's
            // dictionary changes nothing and raises no error.
            if (propertyInfo is null) return;

            // Unwraps Nullable<T> so conversion targets the underlying type: an int? property
            // gives int, and a non-nullable property keeps its declared type.
            Type propertyType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
            // Checks the declared type, not the unwrapped one, so only non-nullable enum
            // properties take this branch; a nullable enum property goes on to the general
            // conversion below.
            if (propertyInfo.PropertyType.IsEnum)
            {
                // Parses the value's text, so an enum value or its name both work:
                // MessageBoxButton.YesNo or "YesNo" gives YesNo, and a numeric string such as "4"
                // gives the value 4. Name matching is case-sensitive, an unknown name throws
                // ArgumentException, and a null value throws at ToString.
                propertyInfo.SetValue(sender, Enum.Parse(propertyInfo.PropertyType, value.ToString()), null);
                // Returns so the parsed enum is not passed through the general conversion path as
                // well.
                return;
            }

            // Convert.ChangeType targets the unwrapped type, so an int? property given the string
            // "5" receives the int 5. A null value skips conversion and is written as null. The
            // value must already be of the property type or be IConvertible, and string parsing
            // follows the current culture, so "1.5" can convert differently on different machines.
            object? safeValue = (value == null) ? null : propertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, propertyType);

            // Writes through the property setter with no index arguments. A property with no
            // setter throws ArgumentException here, after conversion has already succeeded.
            propertyInfo.SetValue(sender, safeValue, null);
        }
    }
}
