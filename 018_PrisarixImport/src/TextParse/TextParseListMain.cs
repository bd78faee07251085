/*
 * Backs the expression list window: it resolves the dialog service from the container and forwards
 * each request to open an expression's settings to the TextParseMain it was built with.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.Service;
using Prisarix.InterfaceLibrary;
using Prisarix.Utilities;

namespace Prisarix.Import.TextParse
{
    public class TextParseListMain : NotifyBase
    {
        public IDialogService DialogService { get; set; }

        public TextParseMain TextParseMain { get; }

        public TextParseListMain(TextParseMain textParseMain)
        {
            // IDialogService must already be registered in the container when this constructor
            // runs, or Resolve throws.
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            TextParseMain = textParseMain;
        }

        public void ShowAllocationView(TextParseExpression textParseExpression)
        {
            TextParseMain.ShowSetting(textParseExpression);
        }

        /// <summary>
        /// クロージング処理を行います
        /// </summary>
        public void Closing()
        {
        }
    }
}
