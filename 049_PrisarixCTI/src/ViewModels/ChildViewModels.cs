using Prisarix.CTI.Interface;
using Prisarix.CTI.Main;
using Prisarix.CTI.Models;
using Reactive.Bindings;
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace Prisarix.CTI.ViewModels
{
    /// <summary>
    /// 着信履歴画面
    /// </summary>
    public class IncomingViewModel
    {
        public ObservableCollection<IncomingCall> IncomingCallList { get; }

        public IncomingViewModel(IIncomingCallManager incomingCallManager, MainViewManager model)
        {
            IncomingCallList = incomingCallManager.IncomingCallList;
            // 着信は回線のスレッド（シリアルポート、パイプ、TCP）で追加されるため、画面の一覧へはロックを通して渡す
            BindingOperations.EnableCollectionSynchronization(IncomingCallList, IncomingCallList);
        }
    }

    /// <summary>
    /// 迷惑電話画面
    /// </summary>
    public class NuisanceViewModel
    {
        public ObservableCollection<NuisanceTel> NuisanceTelList { get; }

        /// <summary>
        /// 追加する番号と名称
        /// </summary>
        public ReactivePropertySlim<string> TelNumber { get; } = new ReactivePropertySlim<string>("");
        public ReactivePropertySlim<string> Name { get; } = new ReactivePropertySlim<string>("");

        public ReactiveCommand AddCommand { get; } = new ReactiveCommand();
        public ReactiveCommand<NuisanceTel> RemoveCommand { get; } = new ReactiveCommand<NuisanceTel>();
        public ReactiveCommand ClearCommand { get; } = new ReactiveCommand();

        public NuisanceViewModel(INuisanceManager nuisanceManager, MainViewManager model)
        {
            NuisanceTelList = nuisanceManager.NuisanceTelList;
            AddCommand.Subscribe(_ => nuisanceManager.AddRecord(new NuisanceTel { TelNumber = TelNumber.Value, Name = Name.Value }));
            RemoveCommand.Subscribe(x => nuisanceManager.RemoveRecord(x));
            ClearCommand.Subscribe(_ => nuisanceManager.ClearRecords());
        }
    }

    /// <summary>
    /// 回線の編集画面
    /// </summary>
    public class CTIItemEditViewModel
    {
        public CTIItemEdit Model { get; }

        public ObservableCollection<CTIItem> CTIItemList { get; }

        public ReactiveCommand AddCommand { get; } = new ReactiveCommand();
        public ReactiveCommand RemoveCommand { get; } = new ReactiveCommand();

        public CTIItemEditViewModel(CTIItemEdit model)
        {
            Model = model;
            CTIItemList = model.CTIItemList;
            AddCommand.Subscribe(_ => model.AddNewRecord());
            RemoveCommand.Subscribe(_ => model.RemoveRecord(model.SelectedCTIItem));
        }
    }

    /// <summary>
    /// 受信側電話の編集画面
    /// </summary>
    public class ReceiverEditViewModel
    {
        public ReceiverEdit Model { get; }

        public ObservableCollection<ReceiverTel> ReceiverTelList { get; }

        public ReactiveCommand AddCommand { get; } = new ReactiveCommand();
        public ReactiveCommand RemoveCommand { get; } = new ReactiveCommand();

        public ReceiverEditViewModel(ReceiverEdit model)
        {
            Model = model;
            ReceiverTelList = model.ReceiverTelList;
            AddCommand.Subscribe(_ => model.AddNewRecord());
            RemoveCommand.Subscribe(_ => model.RemoveRecord(model.SelectedReceiverTel));
        }
    }
}
