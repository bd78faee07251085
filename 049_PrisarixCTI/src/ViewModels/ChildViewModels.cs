using Prisarix.CTI.Interface;
using Prisarix.CTI.Main;
using Prisarix.CTI.Models;
using Reactive.Bindings;
using System;
using System.Collections.ObjectModel;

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
            AddCommand.Subscribe(_ => nuisanceManager.AddRecord(new NuisanceTel { TelNumber = TelNumber.Value, Name = Name.Value ?? "" }));
            RemoveCommand.Subscribe(x => nuisanceManager.RemoveRecord(x));
            ClearCommand.Subscribe(_ => nuisanceManager.ClearRecords());
        }
    }

    /// <summary>
    /// 回線の編集画面
    /// </summary>
    public class CTIItemEditViewModel
    {
        public ObservableCollection<CTIItem> CTIItemList { get; }

        public CTIItemEditViewModel(CTIItemEdit model)
        {
            CTIItemList = model.CTIItemList;
        }
    }

    /// <summary>
    /// 受信側電話の編集画面
    /// </summary>
    public class ReceiverEditViewModel
    {
        public ObservableCollection<ReceiverTel> ReceiverTelList { get; }

        public ReceiverEditViewModel(ReceiverEdit model)
        {
            ReceiverTelList = model.ReceiverTelList;
        }
    }
}
