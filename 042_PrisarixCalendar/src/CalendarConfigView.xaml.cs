using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Prisarix.Calendar
{
    /// <summary>
    /// Interaction logic for CalendarConfigView.xaml
    /// </summary>
    public partial class CalendarConfigView : Window, IDisposable
    {
        /// <summary>
        /// Owned by this window: Dispose(bool) disposes it, and that is reached from Window_Closed,
        /// so the view model's lifetime ends when the window closes.
        /// </summary>
        private readonly CalendarConfigViewModel vm;
        private bool disposedValue;

        public CalendarConfigView(CalendarConfigViewModel viewModel)
        {
            InitializeComponent();
            vm = viewModel;
            // The window is tagged with the dialog service's WindowGuid, so code that has that
            // GUID can find this window and use it as the owner for error dialogs.
            Tag = vm.Model.DialogService.WindowGuid;
            DataContext = vm;
            // The column data maps are set in the constructor, after InitializeComponent. The grid
            // columns only exist once the XAML has loaded, so the lookups by binding name need
            // that order.
            ColumnDefinitions_Loaded();
        }

        /// <summary>
        /// Gives each grid column a lookup list. The cell stores a TermNames key and shows its
        /// name. The title column gets general item terms and the date column gets date terms.
        /// </summary>
        private void ColumnDefinitions_Loaded()
        {
            var termNameDict = CreateTermNameDictDictionary();

            var enumDateDict = CreateEnumDateDictionary();

            // Columns are found by their binding name. If "TitleTermName" or "DateTermName" is
            // renamed in the XAML, this lookup no longer matches that column.
            CalendarSettingItemListGrid.Columns["TitleTermName"].DataMap = new C1.WPF.Grid.GridDataMap
            {
                ItemsSource = termNameDict,
                SelectedValuePath = "Key",
                DisplayMemberPath = "Value"
            };
            CalendarSettingItemListGrid.Columns["DateTermName"].DataMap = new C1.WPF.Grid.GridDataMap
            {
                ItemsSource = enumDateDict,
                SelectedValuePath = "Key",
                DisplayMemberPath = "Value"
            };
        }

        /// <summary>
        /// Maps every value of any enum to its name. For example, an enum {A, B} gives {A:"A",
        /// B:"B"}. Enum values that share an underlying number would produce a duplicate key, and
        /// ToDictionary throws on a duplicate key.
        /// </summary>
        public static Dictionary<T, string> CreateEnumDictionary<T>() where T : Enum
        {
            return Enum.GetValues(typeof(T))
                       .OfType<T>()
                       .ToDictionary(key => key, value => value.ToString());
        }

        /// <summary>
        /// A fixed list of terms for the title column, and its order is the order the grid offers
        /// them. A TermNames value is only selectable as a title if it is listed here. A key listed
        /// twice makes the collection initializer throw when the dictionary is built.
        /// </summary>
        public static Dictionary<BaseTerm.TermNames , string> CreateTermNameDictDictionary()
        {
            return new Dictionary<BaseTerm.TermNames , string>
            {
                { BaseTerm.TermNames.ProjectName, BaseTerm.TermNames.ProjectName.ToString() },
                { BaseTerm.TermNames.Id, BaseTerm.TermNames.Id.ToString() },
                { BaseTerm.TermNames.AliasId, BaseTerm.TermNames.AliasId.ToString() },
                { BaseTerm.TermNames.Result, BaseTerm.TermNames.Result.ToString() },
                { BaseTerm.TermNames.Distributed, BaseTerm.TermNames.Distributed.ToString() },
                { BaseTerm.TermNames.Delivered, BaseTerm.TermNames.Delivered.ToString() },
                { BaseTerm.TermNames.YearYear, BaseTerm.TermNames.YearYear.ToString() },
                { BaseTerm.TermNames.YearMonth, BaseTerm.TermNames.YearMonth.ToString() },
                { BaseTerm.TermNames.ResultPrefDate, BaseTerm.TermNames.ResultPrefDate.ToString() },
                { BaseTerm.TermNames.CurrentUsersFullName, BaseTerm.TermNames.CurrentUsersFullName.ToString() },
                { BaseTerm.TermNames.Dealing, BaseTerm.TermNames.Dealing.ToString() },
                { BaseTerm.TermNames.DealingUser, BaseTerm.TermNames.DealingUser.ToString() },
                { BaseTerm.TermNames.Location, BaseTerm.TermNames.Location.ToString() },
                { BaseTerm.TermNames.LocationColor, BaseTerm.TermNames.LocationColor.ToString() },
                { BaseTerm.TermNames.RsClass, BaseTerm.TermNames.RsClass.ToString() },
                { BaseTerm.TermNames.RsSlotColor, BaseTerm.TermNames.RsSlotColor.ToString() },
                { BaseTerm.TermNames.RsMachineColor, BaseTerm.TermNames.RsMachineColor.ToString() },
                { BaseTerm.TermNames.RsProcess, BaseTerm.TermNames.RsProcess.ToString() },
                { BaseTerm.TermNames.RsMachine, BaseTerm.TermNames.RsMachine.ToString() },
                { BaseTerm.TermNames.RsPeriod, BaseTerm.TermNames.RsPeriod.ToString() },
                { BaseTerm.TermNames.RsProcessSingle, BaseTerm.TermNames.RsProcessSingle.ToString() },
                { BaseTerm.TermNames.RsMachineSingle, BaseTerm.TermNames.RsMachineSingle.ToString() },
                { BaseTerm.TermNames.RsMachineAssign, BaseTerm.TermNames.RsMachineAssign.ToString() },
                { BaseTerm.TermNames.Maker, BaseTerm.TermNames.Maker.ToString() },
                { BaseTerm.TermNames.MakerCountControl, BaseTerm.TermNames.MakerCountControl.ToString() },
                { BaseTerm.TermNames.ItemType, BaseTerm.TermNames.ItemType.ToString() },
                { BaseTerm.TermNames.Undelivered, BaseTerm.TermNames.Undelivered.ToString() },
                { BaseTerm.TermNames.UnDistributed, BaseTerm.TermNames.UnDistributed.ToString() },
                { BaseTerm.TermNames.UnDelivered, BaseTerm.TermNames.UnDelivered.ToString() },
                { BaseTerm.TermNames.Primary, BaseTerm.TermNames.Primary.ToString() },
                { BaseTerm.TermNames.Secondary, BaseTerm.TermNames.Secondary.ToString() },
                { BaseTerm.TermNames.Tertiary, BaseTerm.TermNames.Tertiary.ToString() },
                { BaseTerm.TermNames.Member, BaseTerm.TermNames.Member.ToString() },
                { BaseTerm.TermNames.UnDeliveredResult, BaseTerm.TermNames.UnDeliveredResult.ToString() },
                { BaseTerm.TermNames.UnDistributedResult, BaseTerm.TermNames.UnDistributedResult.ToString() },
                { BaseTerm.TermNames.KojiYosankinntou, BaseTerm.TermNames.KojiYosankinntou.ToString() },
                { BaseTerm.TermNames.KojiYosanspin, BaseTerm.TermNames.KojiYosanspin.ToString() },
                { BaseTerm.TermNames.KojiYosanbetu, BaseTerm.TermNames.KojiYosanbetu.ToString() },
                { BaseTerm.TermNames.KojiSotikinntou, BaseTerm.TermNames.KojiSotikinntou.ToString() },
                { BaseTerm.TermNames.KojiSotispin, BaseTerm.TermNames.KojiSotispin.ToString() },
                { BaseTerm.TermNames.KojiSotibetu, BaseTerm.TermNames.KojiSotibetu.ToString() },
                { BaseTerm.TermNames.KojiJissikinntou, BaseTerm.TermNames.KojiJissikinntou.ToString() },
                { BaseTerm.TermNames.KojiJissispin, BaseTerm.TermNames.KojiJissispin.ToString() },
                { BaseTerm.TermNames.KojiJissibetu, BaseTerm.TermNames.KojiJissibetu.ToString() },
                { BaseTerm.TermNames.TantousyaCode, BaseTerm.TermNames.TantousyaCode.ToString() },
                { BaseTerm.TermNames.DealingUserShikibetuCode, BaseTerm.TermNames.DealingUserShikibetuCode.ToString() },
                { BaseTerm.TermNames.DealingUserKaitoKengen, BaseTerm.TermNames.DealingUserKaitoKengen.ToString() },
                { BaseTerm.TermNames.DealingUserYoyaKengen, BaseTerm.TermNames.DealingUserYoyaKengen.ToString() },
                { BaseTerm.TermNames.DealingUserYosankeisankiKengen, BaseTerm.TermNames.DealingUserYosankeisankiKengen.ToString() },
                { BaseTerm.TermNames.DealingUserYosancomodoupdate, BaseTerm.TermNames.DealingUserYosancomodoupdate.ToString() },
                { BaseTerm.TermNames.DealingUserYosancaljudge, BaseTerm.TermNames.DealingUserYosancaljudge.ToString() },
                { BaseTerm.TermNames.DealingUserComment, BaseTerm.TermNames.DealingUserComment.ToString() },
                { BaseTerm.TermNames.DealingUserJyutyuKengen, BaseTerm.TermNames.DealingUserJyutyuKengen.ToString() },
                { BaseTerm.TermNames.DealingUserHattyu, BaseTerm.TermNames.DealingUserHattyu.ToString() },
                { BaseTerm.TermNames.DealingUserHacchakubi, BaseTerm.TermNames.DealingUserHacchakubi.ToString() },
                { BaseTerm.TermNames.DealingUserChousei, BaseTerm.TermNames.DealingUserChousei.ToString() },
                { BaseTerm.TermNames.DealingUserKeikaku, BaseTerm.TermNames.DealingUserKeikaku.ToString() },
                { BaseTerm.TermNames.DealingUserSousanKetsugyou, BaseTerm.TermNames.DealingUserSousanKetsugyou.ToString() },
                { BaseTerm.TermNames.DealingUserKetsugyou, BaseTerm.TermNames.DealingUserKetsugyou.ToString() },
                { BaseTerm.TermNames.DealingUserSetsuzoku, BaseTerm.TermNames.DealingUserSetsuzoku.ToString() },
                { BaseTerm.TermNames.DealingUserAuthor, BaseTerm.TermNames.DealingUserAuthor.ToString() },
                { BaseTerm.TermNames.DealingUserTukuKaihatu, BaseTerm.TermNames.DealingUserTukuKaihatu.ToString() },
                { BaseTerm.TermNames.DealingUserHinsitu, BaseTerm.TermNames.DealingUserHinsitu.ToString() },
                { BaseTerm.TermNames.KigouKanzenItemMidasi, BaseTerm.TermNames.KigouKanzenItemMidasi.ToString() },
                { BaseTerm.TermNames.KigouKanzenItemGroupMidasi, BaseTerm.TermNames.KigouKanzenItemGroupMidasi.ToString() },
                { BaseTerm.TermNames.PlanningItemId, BaseTerm.TermNames.PlanningItemId.ToString() },
                { BaseTerm.TermNames.PlanningItemGroupFullName, BaseTerm.TermNames.PlanningItemGroupFullName.ToString() },
                { BaseTerm.TermNames.HinsituItemMidasi, BaseTerm.TermNames.HinsituItemMidasi.ToString() },
                { BaseTerm.TermNames.FixedAssetId, BaseTerm.TermNames.FixedAssetId.ToString() },
                { BaseTerm.TermNames.JisousumNormal, BaseTerm.TermNames.JisousumNormal.ToString() },
                { BaseTerm.TermNames.JisousumOvertime, BaseTerm.TermNames.JisousumOvertime.ToString() },
                { BaseTerm.TermNames.JisousumPerson, BaseTerm.TermNames.JisousumPerson.ToString() },
                { BaseTerm.TermNames.JisousumTanniCode, BaseTerm.TermNames.JisousumTanniCode.ToString() },
                { BaseTerm.TermNames.JisousumProcess, BaseTerm.TermNames.JisousumProcess.ToString() },
                { BaseTerm.TermNames.ProjectCode, BaseTerm.TermNames.ProjectCode.ToString() },
                { BaseTerm.TermNames.ProjectShortName, BaseTerm.TermNames.ProjectShortName.ToString() },
                { BaseTerm.TermNames.Remarks, BaseTerm.TermNames.Remarks.ToString() },
                { BaseTerm.TermNames.Quantity, BaseTerm.TermNames.Quantity.ToString() },
                { BaseTerm.TermNames.UnitPrice, BaseTerm.TermNames.UnitPrice.ToString() },
                { BaseTerm.TermNames.Amount, BaseTerm.TermNames.Amount.ToString() },
                { BaseTerm.TermNames.Unit, BaseTerm.TermNames.Unit.ToString() },
                { BaseTerm.TermNames.Category, BaseTerm.TermNames.Category.ToString() },
                { BaseTerm.TermNames.SubCategory, BaseTerm.TermNames.SubCategory.ToString() },
                { BaseTerm.TermNames.Status, BaseTerm.TermNames.Status.ToString() },
                { BaseTerm.TermNames.Progress, BaseTerm.TermNames.Progress.ToString() },
                { BaseTerm.TermNames.Priority, BaseTerm.TermNames.Priority.ToString() },
                { BaseTerm.TermNames.CreatedUser, BaseTerm.TermNames.CreatedUser.ToString() },
                { BaseTerm.TermNames.UpdatedUser, BaseTerm.TermNames.UpdatedUser.ToString() },
                { BaseTerm.TermNames.Department, BaseTerm.TermNames.Department.ToString() },
                { BaseTerm.TermNames.Section, BaseTerm.TermNames.Section.ToString() },
                { BaseTerm.TermNames.Supplier, BaseTerm.TermNames.Supplier.ToString() },
                { BaseTerm.TermNames.SupplierCode, BaseTerm.TermNames.SupplierCode.ToString() },
                { BaseTerm.TermNames.OrderNumber, BaseTerm.TermNames.OrderNumber.ToString() },
                { BaseTerm.TermNames.ContractNumber, BaseTerm.TermNames.ContractNumber.ToString() },
                { BaseTerm.TermNames.Note, BaseTerm.TermNames.Note.ToString() },
                { BaseTerm.TermNames.Tag, BaseTerm.TermNames.Tag.ToString() },
                { BaseTerm.TermNames.GroupName, BaseTerm.TermNames.GroupName.ToString() },
                { BaseTerm.TermNames.ItemName, BaseTerm.TermNames.ItemName.ToString() },
                { BaseTerm.TermNames.ItemCode, BaseTerm.TermNames.ItemCode.ToString() },
                { BaseTerm.TermNames.Customer, BaseTerm.TermNames.Customer.ToString() },
                { BaseTerm.TermNames.MachineClass, BaseTerm.TermNames.MachineClass.ToString() },
                { BaseTerm.TermNames.MakerJyutyusakiHimodukemishi, BaseTerm.TermNames.MakerJyutyusakiHimodukemishi.ToString() },
                { BaseTerm.TermNames.MakerHattyusakiHimodukemishi, BaseTerm.TermNames.MakerHattyusakiHimodukemishi.ToString() },
                { BaseTerm.TermNames.MakerInchargeUser, BaseTerm.TermNames.MakerInchargeUser.ToString() },
                { BaseTerm.TermNames.MakerHattyu, BaseTerm.TermNames.MakerHattyu.ToString() },
                { BaseTerm.TermNames.InspectionType, BaseTerm.TermNames.InspectionType.ToString() },
                { BaseTerm.TermNames.InspectionKind, BaseTerm.TermNames.InspectionKind.ToString() },
                { BaseTerm.TermNames.Inspection, BaseTerm.TermNames.Inspection.ToString() },
                { BaseTerm.TermNames.ProcessSpotGyo, BaseTerm.TermNames.ProcessSpotGyo.ToString() },
                { BaseTerm.TermNames.ProcessSpotSideGyo, BaseTerm.TermNames.ProcessSpotSideGyo.ToString() },
                { BaseTerm.TermNames.ProcessSpotCol, BaseTerm.TermNames.ProcessSpotCol.ToString() },
                { BaseTerm.TermNames.ProcessSpotComment, BaseTerm.TermNames.ProcessSpotComment.ToString() },
                { BaseTerm.TermNames.SpotUserComment, BaseTerm.TermNames.SpotUserComment.ToString() },
                { BaseTerm.TermNames.ProcessSpotCommentOrigin, BaseTerm.TermNames.ProcessSpotCommentOrigin.ToString() },
                { BaseTerm.TermNames.ProcessSpotInspectionItem, BaseTerm.TermNames.ProcessSpotInspectionItem.ToString() },
                { BaseTerm.TermNames.ProcessSpotDueDate, BaseTerm.TermNames.ProcessSpotDueDate.ToString() },
                { BaseTerm.TermNames.ProcessSpotScheduleSetting, BaseTerm.TermNames.ProcessSpotScheduleSetting.ToString() },
                { BaseTerm.TermNames.ProcessSpotChangeSettingFlag, BaseTerm.TermNames.ProcessSpotChangeSettingFlag.ToString() },
                { BaseTerm.TermNames.ProcessSpotRsGyo, BaseTerm.TermNames.ProcessSpotRsGyo.ToString() },
                { BaseTerm.TermNames.ProcessSpotRsComment, BaseTerm.TermNames.ProcessSpotRsComment.ToString() },
            };
        }

        /// <summary>
        /// A fixed list of terms for the date column, kept apart from the title list so that the
        /// date column can only store these terms. A key listed twice makes the collection
        /// initializer throw.
        /// </summary>
        public static Dictionary<BaseTerm.TermNames , string> CreateEnumDateDictionary()
        {
            return new Dictionary<BaseTerm.TermNames , string>
            {
                { BaseTerm.TermNames.DeliveredSchedule, BaseTerm.TermNames.DeliveredSchedule.ToString() },
                { BaseTerm.TermNames.DeliveredResult, BaseTerm.TermNames.DeliveredResult.ToString() },
                { BaseTerm.TermNames.ResultFinalResponseDate, BaseTerm.TermNames.ResultFinalResponseDate.ToString() },
                { BaseTerm.TermNames.KojiTukuKoujibi, BaseTerm.TermNames.KojiTukuKoujibi.ToString() },
                { BaseTerm.TermNames.KojiTukuJyutyubi, BaseTerm.TermNames.KojiTukuJyutyubi.ToString() },
                { BaseTerm.TermNames.KojiTukuHanniyoteibi, BaseTerm.TermNames.KojiTukuHanniyoteibi.ToString() },
                { BaseTerm.TermNames.KojiTukuHanntei, BaseTerm.TermNames.KojiTukuHanntei.ToString() },
                { BaseTerm.TermNames.KojiTukuHannteite, BaseTerm.TermNames.KojiTukuHannteite.ToString() },
                { BaseTerm.TermNames.KojiNouki, BaseTerm.TermNames.KojiNouki.ToString() },
                { BaseTerm.TermNames.KojiSihaari, BaseTerm.TermNames.KojiSihaari.ToString() },
                { BaseTerm.TermNames.KojiSiharaitukiwake, BaseTerm.TermNames.KojiSiharaitukiwake.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHakoubi, BaseTerm.TermNames.KeiyakuTukuHakoubi.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHankytubi, BaseTerm.TermNames.KeiyakuTukuHankytubi.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHanniyoteibi, BaseTerm.TermNames.KeiyakuTukuHanniyoteibi.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHanntei, BaseTerm.TermNames.KeiyakuTukuHanntei.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHannteite, BaseTerm.TermNames.KeiyakuTukuHannteite.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHattyuubiJissimiteizure, BaseTerm.TermNames.KeiyakuTukuHattyuubiJissimiteizure.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuJyutyubiJissimiteizure, BaseTerm.TermNames.KeiyakuTukuJyutyubiJissimiteizure.ToString() },
                { BaseTerm.TermNames.KeiyakuTukuHanntyumiteizure, BaseTerm.TermNames.KeiyakuTukuHanntyumiteizure.ToString() },
                { BaseTerm.TermNames.ScheduleCompletionDate, BaseTerm.TermNames.ScheduleCompletionDate.ToString() },
            };
        }

        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closed is raised after Closing, so the view model has already run its closing step
        /// before it is disposed here.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// The model's closing step runs while the window is still open. It runs on every close,
        /// whether from the close button or from the title bar.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            vm.Closing();
        }

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            // Any cell still being edited is committed first, so a value typed but not yet
            // committed is included in the save.
            FinishRowEditing();

            vm.Save();
        }

        // 数値などがテキストボックスに入力中の時に、保存ボタンを押したらすぐに保存されない不具合があったため、修正
        private void FinishRowEditing()
        {
            // FinishRowEditing()を「最終カーソル位置を保持する」にして実行
            CalendarSettingItemListGrid.FinishRowEditing(false, true);
        }

        /// <summary>
        /// The disposedValue flag makes repeated calls do nothing. The view model is disposed only
        /// once even if Dispose is called again after Closed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    vm.Dispose();
                    // DataContext is cleared after the view model is disposed, so bindings stop
                    // pointing at the disposed object.
                    DataContext = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            // The class has no finalizer. This call keeps the standard dispose pattern in case a
            // subclass adds one.
            GC.SuppressFinalize(this);
        }
    }
}
