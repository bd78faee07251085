using Prisarix.CTI.Interface;
using Prisarix.CTI.Main;
using Prisarix.CTI.Models;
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

        public NuisanceViewModel(INuisanceManager nuisanceManager, MainViewManager model)
        {
            NuisanceTelList = nuisanceManager.NuisanceTelList;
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
