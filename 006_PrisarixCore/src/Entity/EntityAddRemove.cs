/*
 * Builds new records of the twenty-six lettered Info kinds and adds them to the shared
 * PrisarixEntities context. Each record is wrapped in its own Base and linked to other records
 * either one-to-one, through the Base's ...One properties, or many-to-many, through BaseBase rows.
 * AddOnly is where an Info and its Base are built, stamped with time and account, and given an
 * auto number when a table is passed in; every adding method except Add_DELETE goes through it.
 * The ...WithoutSave methods leave saving to the caller. AddAndSave saves, fills each field
 * through ValueForNewSet's new-record expressions and scripts, and then saves again.
 */
using DryIoc;
using Prisarix.Core.Entity;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Prisarix.Core.Utils;

namespace Prisarix.Core.Entity;

/// <summary>
/// Every method adds to the one Context set through the constructor or the property, so records
/// created by several calls are saved together by whichever SaveChanges runs next on that context.
/// </summary>
public class EntityAddRemove
{
    /// <summary>
    /// Replacing this after construction redirects all later adds and saves; entities already added
    /// to the previous context stay with it.
    /// </summary>
    public PrisarixEntities Context { get; set; }

    /// <summary>
    /// These three field initializers run each time an instance is built, so
    /// ContainerLocator.Container must already be able to resolve IAccountMain, TableMain and
    /// AutoNumberUtils by then. Every new record's CreatedBy and UpdatedBy come from
    /// _account.LoginAccount.Id.
    /// </summary>
    private IAccountMain _account = ContainerLocator.Container.Resolve<IAccountMain>();
    /// <summary>
    /// Used only by the recursive variants, which index TableOrderedList by the numeric value of an
    /// InfoTypes member. That lookup holds only if the list position of each table equals that
    /// value.
    /// </summary>
    private readonly TableMain _tableMain = ContainerLocator.Container.Resolve<TableMain>();
    /// <summary>
    /// Supplies the next auto number for a table when AddOnly is given one whose auto-number term
    /// is set.
    /// </summary>
    private readonly AutoNumberUtils _autoNumberUtils = ContainerLocator.Container.Resolve<AutoNumberUtils>();

    public EntityAddRemove(PrisarixEntities context)
    {
        Context = context;
    }

    public void AddEntityWithTemplate(InfoTypes infoType, int TemplateType)
    {

    }

    /// <summary>
    /// No table is passed to AddOnly, so the new record never gets an auto number and no one-to-one
    /// children are created. Nothing is saved.
    /// </summary>
    public InfoInterface AddManyManyItemWithoutSave(InfoTypes infoType)
    {
        return AddOnly(infoType);
    }

    /// <summary>
    /// Despite the name, the linking step below calls Context.SaveChanges, so the new child, and
    /// anything else pending in Context, is saved before this method returns.
    /// </summary>
    public InfoInterface AddManyManyItemWithoutSave(InfoTypes infoType, InfoInterface parentInfoAZ)
    {
        var childInfoAZ = AddOnly(infoType);
        // The child was created in this same call and has not been saved, so it is linked through
        // Base object references rather than ids.
        SetManyManyItemToParentWithUnSavedParentInfoAZ(parentInfoAZ, childInfoAZ);

        return childInfoAZ;

    }

    /// <summary>
    /// Links a parent (left side) to a child (right side) with a BaseBase row. The row points at
    /// the two Base objects rather than their ids, so it works when either side has not been saved
    /// yet.
    /// </summary>
    public void SetManyManyItemToParentWithUnSavedParentInfoAZ(InfoInterface parentInfoAZ, InfoInterface childInfoAZ)
    {
        var baseBase = new BaseBase
        {
            BaseR = childInfoAZ.Base,
            BaseL = parentInfoAZ.Base,
            BaseRType = childInfoAZ.Type,
            BaseLType = parentInfoAZ.Type
        };
        // The row goes into the same context as both Bases, and the save below writes all three
        // together.
        Context.BaseBases.Add(baseBase);

        // Every pending change in Context is written here, not just this link.
        Context.SaveChanges();
        // The Info ids are copied only after the save, so these two assignments are not part of
        // it. They reach the store only through a later SaveChanges on Context.
        baseBase.InfoRId = childInfoAZ.Id;
        baseBase.InfoLId = parentInfoAZ.Id;
    }
    /// <summary>
    /// Both records must already carry their ids, because the row is filled from BaseId and Id
    /// rather than object references. Left is the parent and right is the child. Nothing is saved;
    /// the row is written at the caller's next SaveChanges.
    /// </summary>
    public void SetBaseBasesWithSavedParentInfoAndSavedChildInfo(InfoInterface parentInfoAZ, InfoInterface childInfoAZ)
    {
        var baseBase = new BaseBase
        {
            BaseRType = childInfoAZ.Type,
            BaseLType = parentInfoAZ.Type,
            BaseLId = parentInfoAZ.BaseId,
            BaseRId = childInfoAZ.BaseId,
            InfoRId = childInfoAZ.Id,
            InfoLId = parentInfoAZ.Id
        };

        Context.BaseBases.Add(baseBase);
    }

    /// <summary>
    /// Builds the same row as SetBaseBasesWithSavedParentInfoAndSavedChildInfo, but takes the child
    /// first and the parent second. Swapping the arguments at a call site swaps left and right in
    /// the stored link.
    /// </summary>
    public void SetPManyManyItemToParentWithSavedInfoAZ_DELETE(InfoInterface childInfoAZ, InfoInterface parentInfoAZ)
    {
        var baseBase = new BaseBase
        {
            BaseRType = childInfoAZ.Type,
            BaseLType = parentInfoAZ.Type,
            BaseLId = parentInfoAZ.BaseId,
            BaseRId = childInfoAZ.BaseId,
            InfoRId = childInfoAZ.Id,
            InfoLId = parentInfoAZ.Id
        };
        Context.BaseBases.Add(baseBase);
    }

    /// <summary>
    /// Creates the record with the table's auto number and one direct child for each type in the
    /// table's one-to-one relation list. It saves nothing and runs no new-record expressions or
    /// scripts; those run only in AddAndSave.
    /// </summary>
    public InfoInterface AddAndWithoutSave(Table table, InfoTypes infoType)
    {
        InfoInterface infoAZ = AddOnly(infoType, table);

        AddWithaddedInfoTypeList(table, infoAZ);
        return infoAZ;
    }
    /// <summary>
    /// Takes only a type, so no auto number is set. It seeds the added-type list with the root's
    /// own type, which counts against that type in the recursive duplicate check, before creating
    /// the one-to-one children recursively.
    /// </summary>
    public InfoInterface AddAndWithoutSave_DELETE(InfoTypes infoType)
    {
        var addedInfoTypeList = new List<InfoTypes>();
        InfoInterface infoAZ = AddOnly(infoType);
        addedInfoTypeList.Add(infoType);
        AddWithaddedInfoTypeList_DELETE(infoType, addedInfoTypeList, infoAZ);
        return infoAZ;
    }

    /// <summary>
    /// The record type comes from table.InfoType, so the table alone decides what is created. The
    /// root gets the table's auto number, and its direct one-to-one children are created without
    /// one.
    /// </summary>
    public InfoInterface AddAndSave(Table table)
    {
        InfoTypes infoType = table.InfoType;
        InfoInterface infoAZ = AddOnly(infoType, table);

        AddWithaddedInfoTypeList(table, infoAZ);
        // The first save writes the record and its children before the new-record logic below
        // reads or changes any field.
        Context.SaveChanges();
        // Only the root record's fields go through the new-record expressions and scripts; the
        // one-to-one children created above are not passed here.
        SetValueOfScriptOnNew(infoAZ, Context);
        // The second save stores the field values returned by the expressions and scripts.
        Context.SaveChanges();
        return infoAZ;
    }
    /// <summary>
    /// Same creation path as AddAndWithoutSave_DELETE followed by one save. The new-record
    /// expressions and scripts do not run.
    /// </summary>
    public InfoInterface AddAndSave_DELETE(InfoTypes infoType)
    {
        var addedInfoTypeList = new List<InfoTypes>();
        InfoInterface infoAZ = AddOnly(infoType);
        addedInfoTypeList.Add(infoType);
        AddWithaddedInfoTypeList_DELETE(infoType, addedInfoTypeList, infoAZ);

        Context.SaveChanges();
        return infoAZ;
    }

    /// <summary>
    /// Creates one Info of the requested kind, wraps it in a new Base whose Type matches, and adds
    /// that Base to Context. Nothing is saved. A type outside A to Z throws
    /// InvalidOperationException before anything is added. The table is optional and only controls
    /// the auto number.
    /// </summary>
    public InfoInterface AddOnly(InfoTypes infoType, Table table = null)
    {
        // Exactly one of the Base's lettered properties is set in the switch, the one matching
        // infoType, and Type is set to the same letter.
        var baseOne = new Base();

        InfoInterface infoAZ;
        switch (infoType)
        {
            case InfoTypes.A:
                var infoA = new InfoA();
                baseOne.A = infoA;
                baseOne.Type = InfoTypes.A;
                infoAZ = infoA;
                break;
            case InfoTypes.B:
                var infoB = new InfoB();
                baseOne.B = infoB;
                baseOne.Type = InfoTypes.B;
                infoAZ = infoB;
                break;
            case InfoTypes.C:
                var infoC = new InfoC();
                baseOne.C = infoC;
                baseOne.Type = InfoTypes.C;
                infoAZ = infoC;
                break;
            case InfoTypes.D:
                var infoD = new InfoD();
                baseOne.D = infoD;
                baseOne.Type = InfoTypes.D;
                infoAZ = infoD;
                break;
            case InfoTypes.E:
                var infoE = new InfoE();
                baseOne.E = infoE;
                baseOne.Type = InfoTypes.E;
                infoAZ = infoE;
                break;
            case InfoTypes.F:
                var infoF = new InfoF();
                baseOne.F = infoF;
                baseOne.Type = InfoTypes.F;
                infoAZ = infoF;
                break;
            case InfoTypes.G:
                var infoG = new InfoG();
                baseOne.G = infoG;
                baseOne.Type = InfoTypes.G;
                infoAZ = infoG;
                break;
            case InfoTypes.H:
                var infoH = new InfoH();
                baseOne.H = infoH;
                baseOne.Type = InfoTypes.H;
                infoAZ = infoH;
                break;
            case InfoTypes.I:
                var infoI = new InfoI();
                baseOne.I = infoI;
                baseOne.Type = InfoTypes.I;
                infoAZ = infoI;
                break;
            case InfoTypes.J:
                var infoJ = new InfoJ();
                baseOne.J = infoJ;
                baseOne.Type = InfoTypes.J;
                infoAZ = infoJ;
                break;
            case InfoTypes.K:
                var infoK = new InfoK();
                baseOne.K = infoK;
                baseOne.Type = InfoTypes.K;
                infoAZ = infoK;
                break;
            case InfoTypes.L:
                var infoL = new InfoL();
                baseOne.L = infoL;
                baseOne.Type = InfoTypes.L;
                infoAZ = infoL;
                break;
            case InfoTypes.M:
                var infoM = new InfoM();
                baseOne.M = infoM;
                baseOne.Type = InfoTypes.M;
                infoAZ = infoM;
                break;
            case InfoTypes.N:
                var infoN = new InfoN();
                baseOne.N = infoN;
                baseOne.Type = InfoTypes.N;
                infoAZ = infoN;
                break;
            case InfoTypes.O:
                var infoO = new InfoO();
                baseOne.O = infoO;
                baseOne.Type = InfoTypes.O;
                infoAZ = infoO;
                break;
            case InfoTypes.P:
                var infoP = new InfoP();
                baseOne.P = infoP;
                baseOne.Type = InfoTypes.P;
                infoAZ = infoP;
                break;
            case InfoTypes.Q:
                var infoQ = new InfoQ();
                baseOne.Q = infoQ;
                baseOne.Type = InfoTypes.Q;
                infoAZ = infoQ;
                break;
            case InfoTypes.R:
                var infoR = new InfoR();
                baseOne.R = infoR;
                baseOne.Type = InfoTypes.R;
                infoAZ = infoR;
                break;
            case InfoTypes.S:
                var infoS = new InfoS();
                baseOne.S = infoS;
                baseOne.Type = InfoTypes.S;
                infoAZ = infoS;
                break;
            case InfoTypes.T:
                var infoT = new InfoT();
                baseOne.T = infoT;
                baseOne.Type = InfoTypes.T;
                infoAZ = infoT;
                break;
            case InfoTypes.U:
                var infoU = new InfoU();
                baseOne.U = infoU;
                baseOne.Type = InfoTypes.U;
                infoAZ = infoU;
                break;
            case InfoTypes.V:
                var infoV = new InfoV();
                baseOne.V = infoV;
                baseOne.Type = InfoTypes.V;
                infoAZ = infoV;
                break;
            case InfoTypes.W:
                var infoW = new InfoW();
                baseOne.W = infoW;
                baseOne.Type = InfoTypes.W;
                infoAZ = infoW;
                break;
            case InfoTypes.X:
                var infoX = new InfoX();
                baseOne.X = infoX;
                baseOne.Type = InfoTypes.X;
                infoAZ = infoX;
                break;
            case InfoTypes.Y:
                var infoY = new InfoY();
                baseOne.Y = infoY;
                baseOne.Type = InfoTypes.Y;
                infoAZ = infoY;
                break;
            case InfoTypes.Z:
                var infoZ = new InfoZ();
                baseOne.Z = infoZ;
                baseOne.Type = InfoTypes.Z;
                infoAZ = infoZ;
                break;
            default:
                throw new InvalidOperationException();
        }


        // The Base is added to Context before the stamping below reads infoAZ.Base.
        Context.Bases.Add(baseOne);



        // One clock read is shared, so Base.Date, UpdatedAt and CreatedAt of a new record are
        // always equal.
        var now = DateTime.Now;
        infoAZ.Base.Date = now;

        infoAZ.UpdatedAt = now;
        // Created and updated by are both set to the same logged-in account id.
        infoAZ.UpdatedBy = _account.LoginAccount.Id;
        infoAZ.CreatedAt = now;
        infoAZ.CreatedBy = _account.LoginAccount.Id;

        // An auto number is assigned only when a table is given and its auto-number setting names
        // a target term; otherwise the record keeps the value it was constructed with.
        if (table != null && table.Ex.AutoNumberSetting.Term != null)
        {
            // IsRegisterTiming is false here, marking this as the creation step rather than a
            // registration step.
            string autoNumber = _autoNumberUtils.GetAutoNumber(table, IsRegisterTiming: false);

            // The same generated string is written either as an int or as text, depending on the
            // target term's type.
            if (table.Ex.AutoNumberSetting.Term.TermType == BaseTerm.TermTypes.Int)
            {
                // When the target term is an int, the string is parsed. For example, "0042"
                // becomes 42. A string that does not parse leaves the field unset and raises no
                // error.
                if (int.TryParse(autoNumber, out var autoNumberInt))
                {
                    CoreUtil.SetParameter(table.Ex.AutoNumberSetting.Term, infoAZ, autoNumberInt);
                }
            }
            else
            {
                CoreUtil.SetParameter(table.Ex.AutoNumberSetting.Term, infoAZ, autoNumber);
            }
        }
        return infoAZ;
    }

    /// <summary>
    /// Goes only one level deep: each type in the table's one-to-one list gets a new child attached
    /// to cls, but the children's own one-to-one relations are not followed here.
    /// </summary>
    public void AddWithaddedInfoTypeList(Table table, InfoInterface cls)
    {
        foreach (var item in table.Ex.OneToOneRelationTableList)
        {
            // Each child is created without a table, so children never receive auto numbers.
            AddOneWithoutSave(item, cls);
        }
    }

    /// <summary>
    /// Recursive form that walks the one-to-one relations of each created child as well. The shared
    /// addedInfoTypeList stops a type from being added once it already appears twice in the list.
    /// </summary>
    public void AddWithaddedInfoTypeList_DELETE(InfoTypes infoType, List<InfoTypes> addedInfoTypeList, InfoInterface cls)
    {
        foreach (var item in _tableMain.TableOrderedList[(int)infoType].Ex.OneToOneRelationTableList)
        {
            // With list [A] and item A, the count is 1, so A is added and the list becomes [A, A].
            // On a later pass the count is 2 and A is skipped, which ends cycles between types
            // that refer to each other.
            if (addedInfoTypeList.Count(x => x == item) <= 1)
            {
                var addedInfo = AddOneWithoutSave(item, cls);
                // The item is recorded before recursing, so deeper levels see it when they apply
                // the count check.
                addedInfoTypeList.Add(item);

                // Recursion happens only when the new child's own table lists at least one
                // one-to-one relation.
                if (_tableMain.TableOrderedList[(int)addedInfo.Type].Ex.OneToOneRelationTableList.Count > 0)
                {
                    AddWithaddedInfoTypeList_DELETE(addedInfo.Type, addedInfoTypeList, addedInfo);
                }
            }
        }
    }

    /// <summary>
    /// Creates a record of infoType through AddOnly, with no table, then stores it in the matching
    /// ...One property of the parent's Base and returns it. An unknown type throws inside AddOnly,
    /// before this switch is reached.
    /// </summary>
    public InfoInterface AddOneWithoutSave(InfoTypes infoType, InfoInterface infoAZ)
    {
        var info = AddOnly(infoType);
        // The cast matches the case because AddOnly built the same letter's type for this
        // infoType.
        switch (infoType)
        {
            case InfoTypes.A:
                infoAZ.Base.AOne = (InfoA)info;
                break;
            case InfoTypes.B:
                infoAZ.Base.BOne = (InfoB)info;
                break;
            case InfoTypes.C:
                infoAZ.Base.COne = (InfoC)info;
                break;
            case InfoTypes.D:
                infoAZ.Base.DOne = (InfoD)info;
                break;
            case InfoTypes.E:
                infoAZ.Base.EOne = (InfoE)info;
                break;
            case InfoTypes.F:
                infoAZ.Base.FOne = (InfoF)info;
                break;
            case InfoTypes.G:
                infoAZ.Base.GOne = (InfoG)info;
                break;
            case InfoTypes.H:
                infoAZ.Base.HOne = (InfoH)info;
                break;
            case InfoTypes.I:
                infoAZ.Base.IOne = (InfoI)info;
                break;
            case InfoTypes.J:
                infoAZ.Base.JOne = (InfoJ)info;
                break;
            case InfoTypes.K:
                infoAZ.Base.KOne = (InfoK)info;
                break;
            case InfoTypes.L:
                infoAZ.Base.LOne = (InfoL)info;
                break;
            case InfoTypes.M:
                infoAZ.Base.MOne = (InfoM)info;
                break;
            case InfoTypes.N:
                infoAZ.Base.NOne = (InfoN)info;
                break;
            case InfoTypes.O:
                infoAZ.Base.OOne = (InfoO)info;
                break;
            case InfoTypes.P:
                infoAZ.Base.POne = (InfoP)info;
                break;
            case InfoTypes.Q:
                infoAZ.Base.QOne = (InfoQ)info;
                break;
            case InfoTypes.R:
                infoAZ.Base.ROne = (InfoR)info;
                break;
            case InfoTypes.S:
                infoAZ.Base.SOne = (InfoS)info;
                break;
            case InfoTypes.T:
                infoAZ.Base.TOne = (InfoT)info;
                break;
            case InfoTypes.U:
                infoAZ.Base.UOne = (InfoU)info;
                break;
            case InfoTypes.V:
                infoAZ.Base.VOne = (InfoV)info;
                break;
            case InfoTypes.W:
                infoAZ.Base.WOne = (InfoW)info;
                break;
            case InfoTypes.X:
                infoAZ.Base.XOne = (InfoX)info;
                break;
            case InfoTypes.Y:
                infoAZ.Base.YOne = (InfoY)info;
                break;
            case InfoTypes.Z:
                infoAZ.Base.ZOne = (InfoZ)info;
                break;
            default:
                throw new InvalidOperationException();
        }
        return info;
    }

    /// <summary>
    /// Older builder that makes its own Base instead of going through AddOnly. It sets default
    /// field values and recursively creates one-to-one children, tracked by addedInfoTypeList.
    /// </summary>
    public InfoInterface Add_DELETE(InfoTypes infoType, List<InfoTypes> addedInfoTypeList)
    {
        InfoInterface infoAZ = null;
        var baseOne = new Base();
        switch (infoType)
        {
            case InfoTypes.A:
                var infoA = new InfoA();
                baseOne.A = infoA;
                baseOne.Type = InfoTypes.A;
                baseOne.Date = DateTime.Now;
                infoAZ = infoA;
                break;
            case InfoTypes.B:
                var infoB = new InfoB();
                baseOne.B = infoB;
                baseOne.Type = InfoTypes.B;
                baseOne.Date = DateTime.Now;
                infoAZ = infoB;
                break;
        }
        var now = DateTime.Now;
        // Fifteen text fields start empty, Date1 starts at the creation time, Period1 at its year,
        // and the listed nullable fields are cleared.
        infoAZ.Text1 = "";
        infoAZ.Text2 = "";
        infoAZ.Text3 = "";
        infoAZ.Text4 = "";
        infoAZ.Text5 = "";
        infoAZ.Text6 = "";
        infoAZ.Text7 = "";
        infoAZ.Text8 = "";
        infoAZ.Text9 = "";
        infoAZ.Text10 = "";
        infoAZ.Text11 = "";
        infoAZ.Text12 = "";
        infoAZ.Text13 = "";
        infoAZ.Text14 = "";
        infoAZ.Text15 = "";
        infoAZ.Date1 = now;
        infoAZ.Period1 = now.Year;
        infoAZ.Category1Id = null;
        infoAZ.Check1 = false;
        infoAZ.Time1 = null;
        infoAZ.Int1 = null;


        infoAZ.UpdatedAt = now;
        infoAZ.UpdatedBy = _account.LoginAccount.Id;
        infoAZ.CreatedAt = now;
        infoAZ.CreatedBy = _account.LoginAccount.Id;

        // Only the outermost call starts with an empty list, so only the top-level Base is added
        // to Context directly.
        if (addedInfoTypeList.Count == 0)
        {
            Context.Bases.Add(baseOne);
        }

        // The type is recorded before its children are built, so the children's duplicate checks
        // already count it.
        addedInfoTypeList.Add(infoType);

        foreach (var item in _tableMain.TableOrderedList[(int)infoType].Ex.OneToOneRelationTableList)
        {
            // This threshold is 2, where AddWithaddedInfoTypeList_DELETE uses 1, so a type may
            // appear in the list up to three times here.
            if (addedInfoTypeList.Count(x => x == item) <= 2)
            {
                var childInfo = Add_DELETE(item, addedInfoTypeList);
                // Only A and B children are stored on the parent's Base; for any other type the
                // child is built but not attached.
                switch (item)
                {
                    case InfoTypes.A:
                        infoAZ.Base.AOne = (InfoA)childInfo;
                        break;
                    case InfoTypes.B:
                        infoAZ.Base.BOne = (InfoB)childInfo;
                        break;
                    case InfoTypes.C:
                        break;
                    default:
                        break;
                }
            }
        }
        return infoAZ;
    }

    /// <summary>
    /// Passes every field of a new record through its term's new-record expression and script. Each
    /// field uses a term number of (int)info.Type * 300 plus a fixed slot: Text1 to Text100 use 0
    /// to 99, Num 100 to 119, Int 120 to 139, Check 140 to 159, Date 160 to 179, Time 180 to 199,
    /// Category 200 to 219, and Period1 uses 220. For example, a type whose value is 2 gives
    /// startNo 600, so Num1 uses term 700.
    /// </summary>
    public static void SetValueOfScriptOnNew(InfoInterface info, PrisarixEntities context)
    {
        // Each type owns a block of 300 term numbers, and only slots 0 to 220 of each block are
        // read here.
        int startNo = (int)info.Type * 300;

        // Fields are processed in this fixed order, and each result is written back before the
        // next field. A script that reads other fields of info therefore sees the new values of
        // the fields processed before it.
        info.Text1 = ValueForNewSet(info.Text1, startNo + 0, info, context);
        info.Text2 = ValueForNewSet(info.Text2, startNo + 1, info, context);
        info.Text3 = ValueForNewSet(info.Text3, startNo + 2, info, context);
        info.Text4 = ValueForNewSet(info.Text4, startNo + 3, info, context);
        info.Text5 = ValueForNewSet(info.Text5, startNo + 4, info, context);
        info.Text6 = ValueForNewSet(info.Text6, startNo + 5, info, context);
        info.Text7 = ValueForNewSet(info.Text7, startNo + 6, info, context);
        info.Text8 = ValueForNewSet(info.Text8, startNo + 7, info, context);
        info.Text9 = ValueForNewSet(info.Text9, startNo + 8, info, context);
        info.Text10 = ValueForNewSet(info.Text10, startNo + 9, info, context);
        info.Text11 = ValueForNewSet(info.Text11, startNo + 10, info, context);
        info.Text12 = ValueForNewSet(info.Text12, startNo + 11, info, context);
        info.Text13 = ValueForNewSet(info.Text13, startNo + 12, info, context);
        info.Text14 = ValueForNewSet(info.Text14, startNo + 13, info, context);
        info.Text15 = ValueForNewSet(info.Text15, startNo + 14, info, context);
        info.Text16 = ValueForNewSet(info.Text16, startNo + 15, info, context);
        info.Text17 = ValueForNewSet(info.Text17, startNo + 16, info, context);
        info.Text18 = ValueForNewSet(info.Text18, startNo + 17, info, context);
        info.Text19 = ValueForNewSet(info.Text19, startNo + 18, info, context);
        info.Text20 = ValueForNewSet(info.Text20, startNo + 19, info, context);
        info.Text21 = ValueForNewSet(info.Text21, startNo + 20, info, context);
        info.Text22 = ValueForNewSet(info.Text22, startNo + 21, info, context);
        info.Text23 = ValueForNewSet(info.Text23, startNo + 22, info, context);
        info.Text24 = ValueForNewSet(info.Text24, startNo + 23, info, context);
        info.Text25 = ValueForNewSet(info.Text25, startNo + 24, info, context);
        info.Text26 = ValueForNewSet(info.Text26, startNo + 25, info, context);
        info.Text27 = ValueForNewSet(info.Text27, startNo + 26, info, context);
        info.Text28 = ValueForNewSet(info.Text28, startNo + 27, info, context);
        info.Text29 = ValueForNewSet(info.Text29, startNo + 28, info, context);
        info.Text30 = ValueForNewSet(info.Text30, startNo + 29, info, context);
        info.Text31 = ValueForNewSet(info.Text31, startNo + 30, info, context);
        info.Text32 = ValueForNewSet(info.Text32, startNo + 31, info, context);
        info.Text33 = ValueForNewSet(info.Text33, startNo + 32, info, context);
        info.Text34 = ValueForNewSet(info.Text34, startNo + 33, info, context);
        info.Text35 = ValueForNewSet(info.Text35, startNo + 34, info, context);
        info.Text36 = ValueForNewSet(info.Text36, startNo + 35, info, context);
        info.Text37 = ValueForNewSet(info.Text37, startNo + 36, info, context);
        info.Text38 = ValueForNewSet(info.Text38, startNo + 37, info, context);
        info.Text39 = ValueForNewSet(info.Text39, startNo + 38, info, context);
        info.Text40 = ValueForNewSet(info.Text40, startNo + 39, info, context);
        info.Text41 = ValueForNewSet(info.Text41, startNo + 40, info, context);
        info.Text42 = ValueForNewSet(info.Text42, startNo + 41, info, context);
        info.Text43 = ValueForNewSet(info.Text43, startNo + 42, info, context);
        info.Text44 = ValueForNewSet(info.Text44, startNo + 43, info, context);
        info.Text45 = ValueForNewSet(info.Text45, startNo + 44, info, context);
        info.Text46 = ValueForNewSet(info.Text46, startNo + 45, info, context);
        info.Text47 = ValueForNewSet(info.Text47, startNo + 46, info, context);
        info.Text48 = ValueForNewSet(info.Text48, startNo + 47, info, context);
        info.Text49 = ValueForNewSet(info.Text49, startNo + 48, info, context);
        info.Text50 = ValueForNewSet(info.Text50, startNo + 49, info, context);
        info.Text51 = ValueForNewSet(info.Text51, startNo + 50, info, context);
        info.Text52 = ValueForNewSet(info.Text52, startNo + 51, info, context);
        info.Text53 = ValueForNewSet(info.Text53, startNo + 52, info, context);
        info.Text54 = ValueForNewSet(info.Text54, startNo + 53, info, context);
        info.Text55 = ValueForNewSet(info.Text55, startNo + 54, info, context);
        info.Text56 = ValueForNewSet(info.Text56, startNo + 55, info, context);
        info.Text57 = ValueForNewSet(info.Text57, startNo + 56, info, context);
        info.Text58 = ValueForNewSet(info.Text58, startNo + 57, info, context);
        info.Text59 = ValueForNewSet(info.Text59, startNo + 58, info, context);
        info.Text60 = ValueForNewSet(info.Text60, startNo + 59, info, context);
        info.Text61 = ValueForNewSet(info.Text61, startNo + 60, info, context);
        info.Text62 = ValueForNewSet(info.Text62, startNo + 61, info, context);
        info.Text63 = ValueForNewSet(info.Text63, startNo + 62, info, context);
        info.Text64 = ValueForNewSet(info.Text64, startNo + 63, info, context);
        info.Text65 = ValueForNewSet(info.Text65, startNo + 64, info, context);
        info.Text66 = ValueForNewSet(info.Text66, startNo + 65, info, context);
        info.Text67 = ValueForNewSet(info.Text67, startNo + 66, info, context);
        info.Text68 = ValueForNewSet(info.Text68, startNo + 67, info, context);
        info.Text69 = ValueForNewSet(info.Text69, startNo + 68, info, context);
        info.Text70 = ValueForNewSet(info.Text70, startNo + 69, info, context);
        info.Text71 = ValueForNewSet(info.Text71, startNo + 70, info, context);
        info.Text72 = ValueForNewSet(info.Text72, startNo + 71, info, context);
        info.Text73 = ValueForNewSet(info.Text73, startNo + 72, info, context);
        info.Text74 = ValueForNewSet(info.Text74, startNo + 73, info, context);
        info.Text75 = ValueForNewSet(info.Text75, startNo + 74, info, context);
        info.Text76 = ValueForNewSet(info.Text76, startNo + 75, info, context);
        info.Text77 = ValueForNewSet(info.Text77, startNo + 76, info, context);
        info.Text78 = ValueForNewSet(info.Text78, startNo + 77, info, context);
        info.Text79 = ValueForNewSet(info.Text79, startNo + 78, info, context);
        info.Text80 = ValueForNewSet(info.Text80, startNo + 79, info, context);
        info.Text81 = ValueForNewSet(info.Text81, startNo + 80, info, context);
        info.Text82 = ValueForNewSet(info.Text82, startNo + 81, info, context);
        info.Text83 = ValueForNewSet(info.Text83, startNo + 82, info, context);
        info.Text84 = ValueForNewSet(info.Text84, startNo + 83, info, context);
        info.Text85 = ValueForNewSet(info.Text85, startNo + 84, info, context);
        info.Text86 = ValueForNewSet(info.Text86, startNo + 85, info, context);
        info.Text87 = ValueForNewSet(info.Text87, startNo + 86, info, context);
        info.Text88 = ValueForNewSet(info.Text88, startNo + 87, info, context);
        info.Text89 = ValueForNewSet(info.Text89, startNo + 88, info, context);
        info.Text90 = ValueForNewSet(info.Text90, startNo + 89, info, context);
        info.Text91 = ValueForNewSet(info.Text91, startNo + 90, info, context);
        info.Text92 = ValueForNewSet(info.Text92, startNo + 91, info, context);
        info.Text93 = ValueForNewSet(info.Text93, startNo + 92, info, context);
        info.Text94 = ValueForNewSet(info.Text94, startNo + 93, info, context);
        info.Text95 = ValueForNewSet(info.Text95, startNo + 94, info, context);
        info.Text96 = ValueForNewSet(info.Text96, startNo + 95, info, context);
        info.Text97 = ValueForNewSet(info.Text97, startNo + 96, info, context);
        info.Text98 = ValueForNewSet(info.Text98, startNo + 97, info, context);
        info.Text99 = ValueForNewSet(info.Text99, startNo + 98, info, context);
        info.Text100 = ValueForNewSet(info.Text100, startNo + 99, info, context);

        info.Num1 = ValueForNewSet(info.Num1, startNo + 100, info, context);
        info.Num2 = ValueForNewSet(info.Num2, startNo + 101, info, context);
        info.Num3 = ValueForNewSet(info.Num3, startNo + 102, info, context);
        info.Num4 = ValueForNewSet(info.Num4, startNo + 103, info, context);
        info.Num5 = ValueForNewSet(info.Num5, startNo + 104, info, context);
        info.Num6 = ValueForNewSet(info.Num6, startNo + 105, info, context);
        info.Num7 = ValueForNewSet(info.Num7, startNo + 106, info, context);
        info.Num8 = ValueForNewSet(info.Num8, startNo + 107, info, context);
        info.Num9 = ValueForNewSet(info.Num9, startNo + 108, info, context);
        info.Num10 = ValueForNewSet(info.Num10, startNo + 109, info, context);
        info.Num11 = ValueForNewSet(info.Num11, startNo + 110, info, context);
        info.Num12 = ValueForNewSet(info.Num12, startNo + 111, info, context);
        info.Num13 = ValueForNewSet(info.Num13, startNo + 112, info, context);
        info.Num14 = ValueForNewSet(info.Num14, startNo + 113, info, context);
        info.Num15 = ValueForNewSet(info.Num15, startNo + 114, info, context);
        info.Num16 = ValueForNewSet(info.Num16, startNo + 115, info, context);
        info.Num17 = ValueForNewSet(info.Num17, startNo + 116, info, context);
        info.Num18 = ValueForNewSet(info.Num18, startNo + 117, info, context);
        info.Num19 = ValueForNewSet(info.Num19, startNo + 118, info, context);
        info.Num20 = ValueForNewSet(info.Num20, startNo + 119, info, context);

        info.Int1 = ValueForNewSet(info.Int1, startNo + 120, info, context);
        info.Int2 = ValueForNewSet(info.Int2, startNo + 121, info, context);
        info.Int3 = ValueForNewSet(info.Int3, startNo + 122, info, context);
        info.Int4 = ValueForNewSet(info.Int4, startNo + 123, info, context);
        info.Int5 = ValueForNewSet(info.Int5, startNo + 124, info, context);
        info.Int6 = ValueForNewSet(info.Int6, startNo + 125, info, context);
        info.Int7 = ValueForNewSet(info.Int7, startNo + 126, info, context);
        info.Int8 = ValueForNewSet(info.Int8, startNo + 127, info, context);
        info.Int9 = ValueForNewSet(info.Int9, startNo + 128, info, context);
        info.Int10 = ValueForNewSet(info.Int10, startNo + 129, info, context);
        info.Int11 = ValueForNewSet(info.Int11, startNo + 130, info, context);
        info.Int12 = ValueForNewSet(info.Int12, startNo + 131, info, context);
        info.Int13 = ValueForNewSet(info.Int13, startNo + 132, info, context);
        info.Int14 = ValueForNewSet(info.Int14, startNo + 133, info, context);
        info.Int15 = ValueForNewSet(info.Int15, startNo + 134, info, context);
        info.Int16 = ValueForNewSet(info.Int16, startNo + 135, info, context);
        info.Int17 = ValueForNewSet(info.Int17, startNo + 136, info, context);
        info.Int18 = ValueForNewSet(info.Int18, startNo + 137, info, context);
        info.Int19 = ValueForNewSet(info.Int19, startNo + 138, info, context);
        info.Int20 = ValueForNewSet(info.Int20, startNo + 139, info, context);

        info.Check1 = ValueForNewSet(info.Check1, startNo + 140, info, context);
        info.Check2 = ValueForNewSet(info.Check2, startNo + 141, info, context);
        info.Check3 = ValueForNewSet(info.Check3, startNo + 142, info, context);
        info.Check4 = ValueForNewSet(info.Check4, startNo + 143, info, context);
        info.Check5 = ValueForNewSet(info.Check5, startNo + 144, info, context);
        info.Check6 = ValueForNewSet(info.Check6, startNo + 145, info, context);
        info.Check7 = ValueForNewSet(info.Check7, startNo + 146, info, context);
        info.Check8 = ValueForNewSet(info.Check8, startNo + 147, info, context);
        info.Check9 = ValueForNewSet(info.Check9, startNo + 148, info, context);
        info.Check10 = ValueForNewSet(info.Check10, startNo + 149, info, context);
        info.Check11 = ValueForNewSet(info.Check11, startNo + 150, info, context);
        info.Check12 = ValueForNewSet(info.Check12, startNo + 151, info, context);
        info.Check13 = ValueForNewSet(info.Check13, startNo + 152, info, context);
        info.Check14 = ValueForNewSet(info.Check14, startNo + 153, info, context);
        info.Check15 = ValueForNewSet(info.Check15, startNo + 154, info, context);
        info.Check16 = ValueForNewSet(info.Check16, startNo + 155, info, context);
        info.Check17 = ValueForNewSet(info.Check17, startNo + 156, info, context);
        info.Check18 = ValueForNewSet(info.Check18, startNo + 157, info, context);
        info.Check19 = ValueForNewSet(info.Check19, startNo + 158, info, context);
        info.Check20 = ValueForNewSet(info.Check20, startNo + 159, info, context);

        info.Date1 = ValueForNewSet(info.Date1, startNo + 160, info, context);
        info.Date2 = ValueForNewSet(info.Date2, startNo + 161, info, context);
        info.Date3 = ValueForNewSet(info.Date3, startNo + 162, info, context);
        info.Date4 = ValueForNewSet(info.Date4, startNo + 163, info, context);
        info.Date5 = ValueForNewSet(info.Date5, startNo + 164, info, context);
        info.Date6 = ValueForNewSet(info.Date6, startNo + 165, info, context);
        info.Date7 = ValueForNewSet(info.Date7, startNo + 166, info, context);
        info.Date8 = ValueForNewSet(info.Date8, startNo + 167, info, context);
        info.Date9 = ValueForNewSet(info.Date9, startNo + 168, info, context);
        info.Date10 = ValueForNewSet(info.Date10, startNo + 169, info, context);
        info.Date11 = ValueForNewSet(info.Date11, startNo + 170, info, context);
        info.Date12 = ValueForNewSet(info.Date12, startNo + 171, info, context);
        info.Date13 = ValueForNewSet(info.Date13, startNo + 172, info, context);
        info.Date14 = ValueForNewSet(info.Date14, startNo + 173, info, context);
        info.Date15 = ValueForNewSet(info.Date15, startNo + 174, info, context);
        info.Date16 = ValueForNewSet(info.Date16, startNo + 175, info, context);
        info.Date17 = ValueForNewSet(info.Date17, startNo + 176, info, context);
        info.Date18 = ValueForNewSet(info.Date18, startNo + 177, info, context);
        info.Date19 = ValueForNewSet(info.Date19, startNo + 178, info, context);
        info.Date20 = ValueForNewSet(info.Date20, startNo + 179, info, context);

        info.Time1 = ValueForNewSet(info.Time1, startNo + 180, info, context);
        info.Time2 = ValueForNewSet(info.Time2, startNo + 181, info, context);
        info.Time3 = ValueForNewSet(info.Time3, startNo + 182, info, context);
        info.Time4 = ValueForNewSet(info.Time4, startNo + 183, info, context);
        info.Time5 = ValueForNewSet(info.Time5, startNo + 184, info, context);
        info.Time6 = ValueForNewSet(info.Time6, startNo + 185, info, context);
        info.Time7 = ValueForNewSet(info.Time7, startNo + 186, info, context);
        info.Time8 = ValueForNewSet(info.Time8, startNo + 187, info, context);
        info.Time9 = ValueForNewSet(info.Time9, startNo + 188, info, context);
        info.Time10 = ValueForNewSet(info.Time10, startNo + 189, info, context);
        info.Time11 = ValueForNewSet(info.Time11, startNo + 190, info, context);
        info.Time12 = ValueForNewSet(info.Time12, startNo + 191, info, context);
        info.Time13 = ValueForNewSet(info.Time13, startNo + 192, info, context);
        info.Time14 = ValueForNewSet(info.Time14, startNo + 193, info, context);
        info.Time15 = ValueForNewSet(info.Time15, startNo + 194, info, context);
        info.Time16 = ValueForNewSet(info.Time16, startNo + 195, info, context);
        info.Time17 = ValueForNewSet(info.Time17, startNo + 196, info, context);
        info.Time18 = ValueForNewSet(info.Time18, startNo + 197, info, context);
        info.Time19 = ValueForNewSet(info.Time19, startNo + 198, info, context);
        info.Time20 = ValueForNewSet(info.Time20, startNo + 199, info, context);

        info.Category1Id = ValueForNewSet(info.Category1Id, startNo + 200, info, context);
        info.Category2Id = ValueForNewSet(info.Category2Id, startNo + 201, info, context);
        info.Category3Id = ValueForNewSet(info.Category3Id, startNo + 202, info, context);
        info.Category4Id = ValueForNewSet(info.Category4Id, startNo + 203, info, context);
        info.Category5Id = ValueForNewSet(info.Category5Id, startNo + 204, info, context);
        info.Category6Id = ValueForNewSet(info.Category6Id, startNo + 205, info, context);
        info.Category7Id = ValueForNewSet(info.Category7Id, startNo + 206, info, context);
        info.Category8Id = ValueForNewSet(info.Category8Id, startNo + 207, info, context);
        info.Category9Id = ValueForNewSet(info.Category9Id, startNo + 208, info, context);
        info.Category10Id = ValueForNewSet(info.Category10Id, startNo + 209, info, context);
        info.Category11Id = ValueForNewSet(info.Category11Id, startNo + 210, info, context);
        info.Category12Id = ValueForNewSet(info.Category12Id, startNo + 211, info, context);
        info.Category13Id = ValueForNewSet(info.Category13Id, startNo + 212, info, context);
        info.Category14Id = ValueForNewSet(info.Category14Id, startNo + 213, info, context);
        info.Category15Id = ValueForNewSet(info.Category15Id, startNo + 214, info, context);
        info.Category16Id = ValueForNewSet(info.Category16Id, startNo + 215, info, context);
        info.Category17Id = ValueForNewSet(info.Category17Id, startNo + 216, info, context);
        info.Category18Id = ValueForNewSet(info.Category18Id, startNo + 217, info, context);
        info.Category19Id = ValueForNewSet(info.Category19Id, startNo + 218, info, context);
        info.Category20Id = ValueForNewSet(info.Category20Id, startNo + 219, info, context);

        // Period1 is the only period field and takes the last slot used, startNo + 220.
        info.Period1 = ValueForNewSet(info.Period1, startNo + 220, info, context);

    }
    /// <summary>
    /// Returns the value a field should hold on a new record. With an expression and a script, the
    /// expression result is fed to the script. With an expression only, its result is returned.
    /// With a script only, the script gets the current value. With neither, the value is returned
    /// unchanged.
    /// </summary>
    public static T ValueForNewSet<T>(T value, int  termNo, InfoInterface infoAZ, PrisarixEntities context)
    {
        // termNo must be a valid index into TermListFixed; SetValueOfScriptOnNew reaches up to
        // (int)Type * 300 + 220.
        var term = BaseTerm.TermMain.Instance.TermListFixed[termNo];

        if (term.IsEnabledExpressionOnNew)
        {
            // The expression is evaluated against the record and its current field value, and the
            // result replaces that value.
            var expressionValue = CalcExpression.GetValue(term,term.CompiledExpressionOnNew, infoAZ, value);
            if (term.IsEnabledScriptOnNew)
            {
                // The script runs with timing TermNew and receives the expression result, not the
                // original value. Whatever it returns is cast to T, so a result of another type
                // fails at run time.
                return (T)UserScripts.Run(term.CompiledScriptOnNew, infoAZ, termNo, ScriptTimingTypes.TermNew, expressionValue, context);
            }
            else
            {
                // The expression result is cast straight to the field's type T.
                return (T)expressionValue;
            }
        }
        else
        {
            if (term.IsEnabledScriptOnNew)
            {
                // With no expression, the script receives the field's current value unchanged.
                return (T)UserScripts.Run(term.CompiledScriptOnNew, infoAZ, termNo, ScriptTimingTypes.TermNew, value, context);
            }
            else
            {
                // With neither enabled, the field keeps whatever value it held before this call.
                return value;
            }
        }
    }
}
