/*
 * Backs the add-field window. At construction it loads all Term rows from the database once and
 * builds a fixed list of text and image fields from FieldsData. It exposes selection state that
 * AddFieldViewModel binds two-way. SelectTermList filters the cached terms by the selected info
 * type and selection type into TermList. AddDisplayTerm turns a chosen term, the selected relation
 * type and the selected index into an "="-prefixed text box, while AddField inserts a prebuilt
 * text or image field. Both go through the InkCanvasService of the MainManager passed to the
 * constructor.
 */
using DryIoc;
using Prisarix.Core;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Service;
using Prisarix.Core.Utils;
using Prisarix.Core.Entity;
using Prisarix.InterfaceLibrary;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace VeltaZa
{
    /// <summary>
    /// フィールド追加ウィンドウ
    /// </summary>
    public class AddFieldManager : NotifyBase
    {
        /// <summary>
        /// Resolved from the container when the field initializer runs, before the constructor
        /// body; it supplies the selection-type list and the term filter.
        /// </summary>
        private readonly DisplayTermUtils _displayTermUtils = ContainerLocator.Container.Resolve<DisplayTermUtils>();
        private InfoTypes _selectedInfoType;
        private RelationTypes _selectedRelationChildType;
        private int _selectedIndex;
        private TermSelectionTypeItem _selectedTermTypeItem;
        private readonly MainManager _mainManager;
        public InfoTypes SelectedInfoType { get => _selectedInfoType; set => SetField(ref _selectedInfoType, value); }

        public RelationTypes SelectedRelationChildType { get => _selectedRelationChildType; set => SetField(ref _selectedRelationChildType, value); }
        public int SelectedIndex { get => _selectedIndex; set => SetField(ref _selectedIndex, value); }
        public TermSelectionTypeItem SelectedTermSelectionTypeItem { get => _selectedTermTypeItem; set => SetField(ref _selectedTermTypeItem, value); }
        public ObservableCollection<AddFieldItem> AddFieldList { get; set; } = new();
        public ObservableCollection<Term> TermList { get; set; } = new();
        public ObservableCollection<TermSelectionTypeItem> TermSelectionTypeItemList { get; set; } = new();
        public IDialogService DialogService { get; set; }
        /// <summary>
        /// Snapshot of every Term ordered by Id, filled only by SetAllTermList from the
        /// constructor, so terms added to the database later appear only in a newly built manager.
        /// </summary>
        private List<Term> _allTermList = new();

        /// <summary>
        /// The selection-type list and its first item are set before the terms and fields are
        /// loaded, and TermList stays empty until SelectTermList runs.
        /// </summary>
        public AddFieldManager(MainManager mainManager)
        {
            DialogService = ContainerLocator.Container.Resolve<IDialogService>();
            _mainManager = mainManager;
            TermSelectionTypeItemList = _displayTermUtils.GetTotalTypeList();
            // First throws if GetTotalTypeList returns an empty list, so the manager can't be
            // built without at least one selection type.
            SelectedTermSelectionTypeItem = TermSelectionTypeItemList.First();
            SetAllTermList();
            AddCollection();
        }

        /// <summary>
        /// 表示変数の追加
        /// </summary>
        public void AddDisplayTerm(Term term)
        {
            // Must match the format of the names stored in the database. For example, with
            // Many, info type A, index 2 and name Price, the result is "ManyAs_2__Price".
            var term_name = term.Name.ToString();
            // The info type comes from the term itself, not from SelectedInfoType.
            var term_dt = term.InfoType.ToString();
            var termName = "";
            // Worked examples with name Price and info type A: One gives "OneA_Price", ParentOne
            // gives "POne_Price", and ParentManyMany with index 3 gives "PManyManyAs_3__Price"; a
            // value not listed leaves termName empty, so only "=" is inserted.
            switch (SelectedRelationChildType)
            {
                case RelationTypes.Normal:
                    termName = term_name ?? "";
                    break;
                case RelationTypes.One:
                    termName = "One" + term_dt + "_" + term_name;
                    break;
                case RelationTypes.Many:
                    termName = $"Many{term_dt}s_{SelectedIndex}__{term_name}";
                    break;
                case RelationTypes.ManyMany:
                    termName = $"ManyMany{term_dt}s_{SelectedIndex}__{term_name}";
                    break;
                case RelationTypes.ParentOne:
                    termName = "POne_" + term_name;
                    break;
                case RelationTypes.ParentMany:
                    // Unlike Many and ParentManyMany, this form carries neither the info type nor
                    // SelectedIndex.
                    termName = "PMany_" + term_name;
                    break;
                case RelationTypes.ParentManyMany:
                    termName = $"PManyMany{term_dt}s_{SelectedIndex}__{term_name}";
                    break;
            }

            //表示変数をテキストボックスに変換する
            _mainManager.InkCanvasService.AddTextBoxWithText("=" + termName);
        }

        /// <summary>
        /// フィールドの追加
        /// </summary>
        /// <param name="item">追加するフィールド</param>
        public void AddField(AddFieldItem item)
        {
            // The default case throws; AddFieldViewModel.AddItem catches it and shows an error
            // dialog.
            switch (item.Type)
            {
                case AddFieldTypes.text:
                    _mainManager.InkCanvasService.AddTextBoxWithText(item.Text);
                    break;
                case AddFieldTypes.image:
                    _mainManager.InkCanvasService.AddImageWithImageData(item);
                    break;
                default:
                    throw new NotSupportedException($"未対応のフィールドタイプ: {item.Type}");
            }
        }

        /// <summary>
        /// 印紙のコレクションを追加
        /// </summary>
        public void AddCollection()
        {
            // フィールドを追加
            FieldsData fields = new FieldsData();

            // Appends without clearing, so a second call would add every entry again. Each
            // "name,text" line becomes a text field, and Peek returns -1 once all lines are read.
            using (var sr = new StringReader(fields.払込取扱票番号))
            {
                while (sr.Peek() > -1)
                {
                    // Splitting on every comma means a line without a comma has no item[1] and
                    // throws IndexOutOfRangeException, and anything after a second comma is
                    // dropped.
                    var item = (sr.ReadLine() ?? throw new NullReferenceException()).Split(Convert.ToChar(","));
                    AddFieldItem add_field_item = new AddFieldItem()
                    {
                        Name = item[0],
                        Text = item[1],
                        Type = AddFieldTypes.text,
                        InfoType = AddFieldInfoTypes.PostalTransfer
                    };
                    AddFieldList.Add(add_field_item);
                }
            }
            using (var sr = new StringReader(fields.ImageData))
            {
                while (sr.Peek() > -1)
                {
                    // Image lines have the form "name,file,width,height"; item[1] is the file name
                    // under Res/DesignerImages.
                    var item = (sr.ReadLine() ?? throw new NullReferenceException()).Split(Convert.ToChar(","));
                    // The path is resolved against the executable folder, not the process
                    // working directory.
                    var imageSource = new Uri(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "Res/DesignerImages/" + item[1])));
                    var source = new System.Windows.Media.Imaging.BitmapImage(imageSource);

                    AddFieldItem add_field_item = new AddFieldItem()
                    {
                        Name = item[0],

                        Type = AddFieldTypes.image,
                        InfoType = AddFieldInfoTypes.Image,
                        ImageWidth = double.Parse(item[2]),
                        ImageHeight = double.Parse(item[3]),
                        ImageSource = source,
                    };
                    AddFieldList.Add(add_field_item);
                }
            }
        }

        public void SelectedTermSelectionTypeChanged()
        {
            SelectTermList();
        }

        /// <summary>
        /// 変数一覧を更新
        /// </summary>
        private void SetAllTermList()
        {
            // ToList pulls all rows into memory before the context is disposed at the end of the
            // using block.
            using (var db = new PrisarixEntities())
            {
                //Termテーブルを一覧化しておく
                _allTermList.Clear();
                _allTermList = db.Terms.OrderBy(x => x.Id).ToList();
            }
        }

        /// <summary>
        /// 変数取得をする
        /// </summary>
        public void SelectTermList()
        {
            // Cleared first, so a null selection type leaves the list empty rather than stale.
            TermList.Clear();
            if (SelectedTermSelectionTypeItem is not null)
            {
                // Adding into the existing collection, rather than replacing it, keeps views bound
                // to TermList attached.
                _displayTermUtils.SelectTermList(_allTermList, SelectedInfoType, SelectedTermSelectionTypeItem.TermSelectionType).ForEach(x => TermList.Add(x));
            }
        }
    }
}
