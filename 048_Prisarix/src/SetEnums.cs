/*
 * Holds display, layout, term, account and list enums, plus two one-way WCF service contracts.
 * IHost passes CTICallBackData to the host and names ICallback as its callback contract, through
 * which string messages can be pushed back to the client.
 */
using System.ServiceModel;
using Prisarix.CTI;

namespace Prisarix {
    public enum 表示するPage {
        Home = 0,

        GroupList = 1,

        GroupDetail = 2,

        PersonList = 3,

        InfoA = 4,

        InfoB = 5,
    }

    /// <summary>
    /// The layout enums share 自動 = 1 and 固定 = 100, so code that tests one of them can test the
    /// others the same way; only the later ones add a third member at 9999.
    /// </summary>
    public enum 団体履歴表示レイアウト {
        自動 = 1,

        固定 = 100
    }

    public enum 個人表示レイアウト {
        自動 = 1,

        固定 = 100,

        開発用 = 9999,
    }

    public enum 情報A表示レイアウト {
        自動 = 1,

        固定 = 100,

        拡大 = 9999,
    }

    public enum 情報B表示レイアウト {
        自動 = 1,

        固定 = 100,

        拡大 = 9999,
    }

    /// <summary>
    /// The values are not contiguous: they start at 2 and then jump to 10 and 20, so they cannot
    /// index an array directly.
    /// </summary>
    public enum Term種類 {
        団体用語 = 2,

        団体履歴用語 = 3,

        個人用語 = 4,

        情報A用語 = 5,

        情報B用語 = 6,

        基本項目 = 10,

        特有項目 = 20
    }

    public enum HistItem順番の表示書式 {
        数値 = 1,

        チェック = 2,

        日付 = 3,
    }

    public enum SortTarget {
        Group = 0,

        Memo,

        Person,

        InfoA,

        InfoB
    }

    public enum AccountType {
        管理者 = 1,
        入力 = 2,
        閲覧 = 3
    }

    public enum List表示 {
        標準 = 1,
        全て,
        カスタム
    }

    public enum DataGridSetting対象 {
        GroupList標準,
        GroupList表示全て,
        PersonList標準,
        PersonList表示全て,
        InfoAList標準,
        InfoAList表示全て,
        InfoBList標準,
        InfoBList表示全て,
        Group_PersonList標準,
        Group_GroupMemoList標準,
        Group_InfoAList標準,
        Group_InfoBList標準
    }

    /// <summary>
    /// SendHost is one-way, so the caller does not wait for the host to process the message and
    /// gets no reply or service fault back from the call.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICallback))]
    internal interface IHost {
        [OperationContract(IsOneWay = true)]
        void SendHost(CTICallBackData message);
    }

    [ServiceContract]
    internal interface ICallback {
        [OperationContract(IsOneWay = true)]
        void SendClient(string message);
    }

    public enum Move方向 {
        First,
        Previous,
        Next,
        Last,
        Reload
    }
}
