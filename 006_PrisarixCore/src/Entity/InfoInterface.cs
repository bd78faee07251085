
/*
 * Defines the common shape of info-table records, so input screens and management views can show
 * and edit any info type through one interface without knowing the concrete class. Each record has
 * an id, a type tag, a selection flag, fixed numbered slots for text, decimals, integers, flags,
 * dates, times and category links, audit fields, and links to Base records. Only AddInfoChild has
 * a body. It builds a child record of type A or type B and connects it through this record's Base
 * or BaseMany link. Every other member is a plain contract that each implementing class must
 * supply.
 */
namespace Prisarix.Core.Entity;

/// <summary>
/// 情報テーブルで共通して持つプロパティを定義するインターフェース
/// 情報入力や管理員で共通した表示・機能を実装するために用いられる。
/// </summary>
public interface InfoInterface {

    /// <summary>
    /// 情報タイプ
    /// </summary>
    public InfoTypes Type { get; }

    /// <summary>
    /// チェックボックス
    /// </summary>
    bool Check { get; set; }

    /// <summary>
    ///  ID
    /// </summary>
    /// <value>主キー</value>
    public int Id { get; set; }

    /// <summary>
    /// Text1 to Text100 are general-purpose nullable text slots that callers can read and write.
    /// The interface gives no slot a fixed meaning. Code that builds property names from a number,
    /// in the way ChangeItemSourceBinding takes a name such as "Category1", must stay within 1 to
    /// 100. Renaming a slot also breaks any such name strings.
    /// </summary>
    public string? Text1 { set; get; }
    public string? Text2 { set; get; }
    public string? Text3 { set; get; }
    public string? Text4 { set; get; }
    public string? Text5 { set; get; }
    public string? Text6 { set; get; }
    public string? Text7 { set; get; }
    public string? Text8 { set; get; }
    public string? Text9 { set; get; }
    public string? Text10 { set; get; }
    public string? Text11 { set; get; }
    public string? Text12 { set; get; }
    public string? Text13 { set; get; }
    public string? Text14 { set; get; }
    public string? Text15 { set; get; }
    public string? Text16 { set; get; }
    public string? Text17 { set; get; }
    public string? Text18 { set; get; }
    public string? Text19 { set; get; }
    public string? Text20 { set; get; }
    public string? Text21 { set; get; }
    public string? Text22 { set; get; }
    public string? Text23 { set; get; }
    public string? Text24 { set; get; }
    public string? Text25 { set; get; }
    public string? Text26 { set; get; }
    public string? Text27 { set; get; }
    public string? Text28 { set; get; }
    public string? Text29 { set; get; }
    public string? Text30 { set; get; }
    public string? Text31 { set; get; }
    public string? Text32 { set; get; }
    public string? Text33 { set; get; }
    public string? Text34 { set; get; }
    public string? Text35 { set; get; }
    public string? Text36 { set; get; }
    public string? Text37 { set; get; }
    public string? Text38 { set; get; }
    public string? Text39 { set; get; }
    public string? Text40 { set; get; }
    public string? Text41 { set; get; }
    public string? Text42 { set; get; }
    public string? Text43 { set; get; }
    public string? Text44 { set; get; }
    public string? Text45 { set; get; }
    public string? Text46 { set; get; }
    public string? Text47 { set; get; }
    public string? Text48 { set; get; }
    public string? Text49 { set; get; }
    public string? Text50 { set; get; }
    public string? Text51 { set; get; }
    public string? Text52 { set; get; }
    public string? Text53 { set; get; }
    public string? Text54 { set; get; }
    public string? Text55 { set; get; }
    public string? Text56 { set; get; }
    public string? Text57 { set; get; }
    public string? Text58 { set; get; }
    public string? Text59 { set; get; }
    public string? Text60 { set; get; }
    public string? Text61 { set; get; }
    public string? Text62 { set; get; }
    public string? Text63 { set; get; }
    public string? Text64 { set; get; }
    public string? Text65 { set; get; }
    public string? Text66 { set; get; }
    public string? Text67 { set; get; }
    public string? Text68 { set; get; }
    public string? Text69 { set; get; }
    public string? Text70 { set; get; }
    public string? Text71 { set; get; }
    public string? Text72 { set; get; }
    public string? Text73 { set; get; }
    public string? Text74 { set; get; }
    public string? Text75 { set; get; }
    public string? Text76 { set; get; }
    public string? Text77 { set; get; }
    public string? Text78 { set; get; }
    public string? Text79 { set; get; }
    public string? Text80 { set; get; }
    public string? Text81 { set; get; }
    public string? Text82 { set; get; }
    public string? Text83 { set; get; }
    public string? Text84 { set; get; }
    public string? Text85 { set; get; }
    public string? Text86 { set; get; }
    public string? Text87 { set; get; }
    public string? Text88 { set; get; }
    public string? Text89 { set; get; }
    public string? Text90 { set; get; }
    public string? Text91 { set; get; }
    public string? Text92 { set; get; }
    public string? Text93 { set; get; }
    public string? Text94 { set; get; }
    public string? Text95 { set; get; }
    public string? Text96 { set; get; }
    public string? Text97 { set; get; }
    public string? Text98 { set; get; }
    public string? Text99 { set; get; }
    public string? Text100 { set; get; }

    /// <summary>
    /// TextShort1 to TextShort100 pair with Text1 to Text100 by number. They have no setter and are
    /// declared non-nullable. Each implementation must therefore return a string even when the
    /// matching TextN is null. Callers cannot write through these properties, so edits have to go
    /// to the TextN slots.
    /// </summary>
    public string TextShort1 { get; }
    public string TextShort2 { get; }
    public string TextShort3 { get; }
    public string TextShort4 { get; }
    public string TextShort5 { get; }
    public string TextShort6 { get; }
    public string TextShort7 { get; }
    public string TextShort8 { get; }
    public string TextShort9 { get; }
    public string TextShort10 { get; }
    public string TextShort11 { get; }
    public string TextShort12 { get; }
    public string TextShort13 { get; }
    public string TextShort14 { get; }
    public string TextShort15 { get; }
    public string TextShort16 { get; }
    public string TextShort17 { get; }
    public string TextShort18 { get; }
    public string TextShort19 { get; }
    public string TextShort20 { get; }
    public string TextShort21 { get; }
    public string TextShort22 { get; }
    public string TextShort23 { get; }
    public string TextShort24 { get; }
    public string TextShort25 { get; }
    public string TextShort26 { get; }
    public string TextShort27 { get; }
    public string TextShort28 { get; }
    public string TextShort29 { get; }
    public string TextShort30 { get; }
    public string TextShort31 { get; }
    public string TextShort32 { get; }
    public string TextShort33 { get; }
    public string TextShort34 { get; }
    public string TextShort35 { get; }
    public string TextShort36 { get; }
    public string TextShort37 { get; }
    public string TextShort38 { get; }
    public string TextShort39 { get; }
    public string TextShort40 { get; }
    public string TextShort41 { get; }
    public string TextShort42 { get; }
    public string TextShort43 { get; }
    public string TextShort44 { get; }
    public string TextShort45 { get; }
    public string TextShort46 { get; }
    public string TextShort47 { get; }
    public string TextShort48 { get; }
    public string TextShort49 { get; }
    public string TextShort50 { get; }
    public string TextShort51 { get; }
    public string TextShort52 { get; }
    public string TextShort53 { get; }
    public string TextShort54 { get; }
    public string TextShort55 { get; }
    public string TextShort56 { get; }
    public string TextShort57 { get; }
    public string TextShort58 { get; }
    public string TextShort59 { get; }
    public string TextShort60 { get; }
    public string TextShort61 { get; }
    public string TextShort62 { get; }
    public string TextShort63 { get; }
    public string TextShort64 { get; }
    public string TextShort65 { get; }
    public string TextShort66 { get; }
    public string TextShort67 { get; }
    public string TextShort68 { get; }
    public string TextShort69 { get; }
    public string TextShort70 { get; }
    public string TextShort71 { get; }
    public string TextShort72 { get; }
    public string TextShort73 { get; }
    public string TextShort74 { get; }
    public string TextShort75 { get; }
    public string TextShort76 { get; }
    public string TextShort77 { get; }
    public string TextShort78 { get; }
    public string TextShort79 { get; }
    public string TextShort80 { get; }
    public string TextShort81 { get; }
    public string TextShort82 { get; }
    public string TextShort83 { get; }
    public string TextShort84 { get; }
    public string TextShort85 { get; }
    public string TextShort86 { get; }
    public string TextShort87 { get; }
    public string TextShort88 { get; }
    public string TextShort89 { get; }
    public string TextShort90 { get; }
    public string TextShort91 { get; }
    public string TextShort92 { get; }
    public string TextShort93 { get; }
    public string TextShort94 { get; }
    public string TextShort95 { get; }
    public string TextShort96 { get; }
    public string TextShort97 { get; }
    public string TextShort98 { get; }
    public string TextShort99 { get; }
    public string TextShort100 { get; }

    /// <summary>
    /// Num1 to Num20 are nullable decimal slots, where null means no value entered. Because decimal
    /// is used rather than double, amounts keep exact base-10 digits, for example 0.1 + 0.2 gives
    /// exactly 0.3.
    /// </summary>
    public decimal? Num1 { set; get; }
    public decimal? Num2 { set; get; }
    public decimal? Num3 { set; get; }
    public decimal? Num4 { set; get; }
    public decimal? Num5 { set; get; }
    public decimal? Num6 { set; get; }
    public decimal? Num7 { set; get; }
    public decimal? Num8 { set; get; }
    public decimal? Num9 { set; get; }
    public decimal? Num10 { set; get; }
    public decimal? Num11 { set; get; }
    public decimal? Num12 { set; get; }
    public decimal? Num13 { set; get; }
    public decimal? Num14 { set; get; }
    public decimal? Num15 { set; get; }
    public decimal? Num16 { set; get; }
    public decimal? Num17 { set; get; }
    public decimal? Num18 { set; get; }
    public decimal? Num19 { set; get; }
    public decimal? Num20 { set; get; }
    /// <summary>
    /// Int1 to Int20 are nullable whole-number slots. They are kept separate from the decimal
    /// slots, so a value with a fraction has to go in a NumN slot.
    /// </summary>
    public int? Int1 { set; get; }
    public int? Int2 { set; get; }
    public int? Int3 { set; get; }
    public int? Int4 { set; get; }
    public int? Int5 { set; get; }
    public int? Int6 { set; get; }
    public int? Int7 { set; get; }
    public int? Int8 { set; get; }
    public int? Int9 { set; get; }
    public int? Int10 { set; get; }
    public int? Int11 { set; get; }
    public int? Int12 { set; get; }
    public int? Int13 { set; get; }
    public int? Int14 { set; get; }
    public int? Int15 { set; get; }
    public int? Int16 { set; get; }
    public int? Int17 { set; get; }
    public int? Int18 { set; get; }
    public int? Int19 { set; get; }
    public int? Int20 { set; get; }
    /// <summary>
    /// Check1 to Check20 are non-nullable flags. Unlike the other slot groups they cannot express
    /// "not entered", so a new record reads false until it is set. They are also separate from the
    /// unnumbered Check property.
    /// </summary>
    public bool Check1 { set; get; }
    public bool Check2 { set; get; }
    public bool Check3 { set; get; }
    public bool Check4 { set; get; }
    public bool Check5 { set; get; }
    public bool Check6 { set; get; }
    public bool Check7 { set; get; }
    public bool Check8 { set; get; }
    public bool Check9 { set; get; }
    public bool Check10 { set; get; }
    public bool Check11 { set; get; }
    public bool Check12 { set; get; }
    public bool Check13 { set; get; }
    public bool Check14 { set; get; }
    public bool Check15 { set; get; }
    public bool Check16 { set; get; }
    public bool Check17 { set; get; }
    public bool Check18 { set; get; }
    public bool Check19 { set; get; }
    public bool Check20 { set; get; }
    /// <summary>
    /// Date1 to Date20 hold nullable DateTime values. No rule in this interface strips the
    /// time-of-day part, so any comparison that should match on date only must handle that itself.
    /// </summary>
    public DateTime? Date1 { set; get; }
    public DateTime? Date2 { set; get; }
    public DateTime? Date3 { set; get; }
    public DateTime? Date4 { set; get; }
    public DateTime? Date5 { set; get; }
    public DateTime? Date6 { set; get; }
    public DateTime? Date7 { set; get; }
    public DateTime? Date8 { set; get; }
    public DateTime? Date9 { set; get; }
    public DateTime? Date10 { set; get; }
    public DateTime? Date11 { set; get; }
    public DateTime? Date12 { set; get; }
    public DateTime? Date13 { set; get; }
    public DateTime? Date14 { set; get; }
    public DateTime? Date15 { set; get; }
    public DateTime? Date16 { set; get; }
    public DateTime? Date17 { set; get; }
    public DateTime? Date18 { set; get; }
    public DateTime? Date19 { set; get; }
    public DateTime? Date20 { set; get; }
    /// <summary>
    /// Time1 to Time20 are nullable TimeSpan slots. A TimeSpan is a length of time, not a clock
    /// reading. It can go below zero and past 24 hours, so a value such as 25:30 is not rejected by
    /// its type.
    /// </summary>
    public TimeSpan? Time1 { set; get; }
    public TimeSpan? Time2 { set; get; }
    public TimeSpan? Time3 { set; get; }
    public TimeSpan? Time4 { set; get; }
    public TimeSpan? Time5 { set; get; }
    public TimeSpan? Time6 { set; get; }
    public TimeSpan? Time7 { set; get; }
    public TimeSpan? Time8 { set; get; }
    public TimeSpan? Time9 { set; get; }
    public TimeSpan? Time10 { set; get; }
    public TimeSpan? Time11 { set; get; }
    public TimeSpan? Time12 { set; get; }
    public TimeSpan? Time13 { set; get; }
    public TimeSpan? Time14 { set; get; }
    public TimeSpan? Time15 { set; get; }
    public TimeSpan? Time16 { set; get; }
    public TimeSpan? Time17 { set; get; }
    public TimeSpan? Time18 { set; get; }
    public TimeSpan? Time19 { set; get; }
    public TimeSpan? Time20 { set; get; }
    /// <summary>
    /// Each category slot comes as a pair: a nullable foreign-key id and a navigation property to
    /// Category. Slots 1 to 20 repeat this pattern. When you change a category, keep the id and the
    /// navigation consistent. ChangeItemSourceBinding refers to these slots by property name, for
    /// example "Category1", so the names must stay in this form.
    /// </summary>
    public int? Category1Id { set; get; }
    /// <summary>
    /// The navigation can be null even when Category1Id is set, for example when the related
    /// Category has not been loaded. Readers should therefore check it for null rather than rely on
    /// the id.
    /// </summary>
    public Category? Category1 { set; get; }
    public int? Category2Id { set; get; }
    public Category? Category2 { set; get; }
    public int? Category3Id { set; get; }
    public Category? Category3 { set; get; }
    public int? Category4Id { set; get; }
    public Category? Category4 { set; get; }
    public int? Category5Id { set; get; }
    public Category? Category5 { set; get; }
    public int? Category6Id { set; get; }
    public Category? Category6 { set; get; }
    public int? Category7Id { set; get; }
    public Category? Category7 { set; get; }
    public int? Category8Id { set; get; }
    public Category? Category8 { set; get; }
    public int? Category9Id { set; get; }
    public Category? Category9 { set; get; }
    public int? Category10Id { set; get; }
    public Category? Category10 { set; get; }
    public int? Category11Id { set; get; }
    public Category? Category11 { set; get; }
    public int? Category12Id { set; get; }
    public Category? Category12 { set; get; }
    public int? Category13Id { set; get; }
    public Category? Category13 { set; get; }
    public int? Category14Id { set; get; }
    public Category? Category14 { set; get; }
    public int? Category15Id { set; get; }
    public Category? Category15 { set; get; }
    public int? Category16Id { set; get; }
    public Category? Category16 { set; get; }
    public int? Category17Id { set; get; }
    public Category? Category17 { set; get; }
    public int? Category18Id { set; get; }
    public Category? Category18 { set; get; }
    public int? Category19Id { set; get; }
    public Category? Category19 { set; get; }
    public int? Category20Id { set; get; }
    public Category? Category20 { set; get; }

    /// <see cref="PrisarixEntities"/>
    public PrisarixEntities Context { get; set; }

    /// <summary>
    /// 入力画面などの情報入力フィールドを表示するときにカテゴリを変更した場合
    /// コンボボックスの{@link ItemsSource}を書き換えるために呼ばれるメソッド
    /// </summary>
    /// <param name="tgtCategory">変更されたカテゴリのプロパティ名、例えば"Category1"</param>
    /// <param name="context"><see cref="PrisarixEntities"/></param>
    void ChangeItemSourceBinding(String tgtCategory, PrisarixEntities context);

    /// <summary>
    /// Period1 is a single nullable integer slot. Unlike the other slot groups it has no numbered
    /// siblings in this interface.
    /// </summary>
    public int? Period1 { set; get; }
    /// <summary>
    /// Category1Order to Category20Order are read-only and nullable, one for each category slot
    /// with the same number. Implementations decide how the value is obtained. Callers cannot set
    /// it through this interface, and null must be allowed, for example when the slot has no
    /// category.
    /// </summary>
    public int? Category1Order { get; }
    public int? Category2Order { get; }
    public int? Category3Order { get; }
    public int? Category4Order { get; }
    public int? Category5Order { get; }
    public int? Category6Order { get; }
    public int? Category7Order { get; }
    public int? Category8Order { get; }
    public int? Category9Order { get; }
    public int? Category10Order { get; }
    public int? Category11Order { get; }
    public int? Category12Order { get; }
    public int? Category13Order { get; }
    public int? Category14Order { get; }
    public int? Category15Order { get; }
    public int? Category16Order { get; }
    public int? Category17Order { get; }
    public int? Category18Order { get; }
    public int? Category19Order { get; }
    public int? Category20Order { get; }

    /// <summary>
    /// UpdatedAt and CreatedAt are non-nullable. A record that was never filled in holds
    /// DateTime.MinValue rather than null, so code that checks whether a record is new cannot test
    /// for null here.
    /// </summary>
    public DateTime UpdatedAt { set; get; }

    /// <summary>
    /// UpdatedBy and CreatedBy are non-nullable ints that record who made a change. In the same
    /// way, an unset value reads 0 rather than null.
    /// </summary>
    public int UpdatedBy { set; get; }
    public DateTime CreatedAt { set; get; }
    public int CreatedBy { set; get; }

    /// Info.Baseの参照
    public int BaseId { get; set; }

    /// InfoA.BaseOneの参照
    public int? BaseOneId { get; set; }

    /// <summary>
    /// Ex is an optional link to an InfoExtra record. It may be null, so check it before reading
    /// through it.
    /// </summary>
    public InfoExtra? Ex { get; set; }
    /// <summary>
    /// Base is declared non-nullable, unlike BaseOne and BaseMany. AddInfoChild reads it directly
    /// when it builds a type A child. BaseId is the matching key declared above.
    /// </summary>
    public Base Base { get; set; }

    /// <summary>
    /// BaseManyId is the nullable key behind BaseMany below. A record that has no many-side parent
    /// leaves both of them null.
    /// </summary>
    public int? BaseManyId { get; set; }

    /// <summary>
    /// BaseMany is the Base that owns this record as one of many. AddInfoChild adds a new type B
    /// record to this Base's Bs collection, so BaseMany must be set before a type B child is
    /// created.
    /// </summary>
    public Base? BaseMany { get; set; }

    /// 一対一の紐づけ
    public Base? BaseOne { get; set; }

    /// <summary>
    /// AddInfoChild is a default interface method, so every implementation inherits it unless it
    /// overrides it. It creates a new child record for the given type, wires it to this record's
    /// Base links and returns it. The caller still has to persist the result.
    /// </summary>
    public InfoInterface AddInfoChild(InfoTypes infoType) {
        // Only InfoTypes.A and InfoTypes.B are handled. Any other value, including a value cast
        // from an undefined number, reaches the default branch.
        switch (infoType) {
            // A type A child gets its own new Base and treats this record's Base as its BaseMany
            // parent. Nothing is added to any collection here, so the link exists only on the
            // child's side until it is saved or attached elsewhere.
            case InfoTypes.A: {
                // Base = new Base() gives each new A child a separate Base of its own. Two
                // children created this way therefore never share one Base, even though both point
                // back to the same BaseMany.
                InfoA a = new() {
                    Base = new Base(),
                    BaseMany = this.Base,
                };
                // The new A record is returned as InfoInterface, so the caller has to cast it to
                // reach members that only InfoA has.
                return a;
            }
            // A type B child is attached to the Base that already owns this record through
            // BaseMany, not to this record's own Base. The new B therefore joins the same Bs
            // collection as this record's other B siblings.
            case InfoTypes.B: {
                // The ??= operator creates an empty Bs collection only when it is null. An
                // existing list and the items already in it are kept. BaseMany must not be null at
                // this point.
                BaseMany.Bs ??= [];
                // The new InfoB is created with default values. Here it gets no Base or BaseMany
                // assignment, and its only link comes from being added to the collection.
                InfoB b = new();
                // Adding the child to BaseMany.Bs links it through the parent's collection. A
                // change tracker that follows this graph can then treat it as a new related
                // record. Calling this twice adds two separate B records.
                BaseMany.Bs.Add(b);
                return b;
            }
            // The default branch covers every InfoTypes value other than A and B.
            default:
                // It throws a plain Exception with no message, so callers that need to tell which
                // type was rejected must check infoType before calling.
                throw new Exception();
        }
    }
}
