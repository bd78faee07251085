/*
 * Stamps audit fields on tracked entities and reads one named field of an InfoInterface record as
 * a value or as text. ModifyEntities walks a context's added and modified entries and writes
 * creation and update times and users onto those that implement ISystemProperty; the user comes
 * from the IAccountMain resolved through ContainerLocator. GetContentObjectFromShortName maps each
 * TermNames member to the property with the same name and number, and turns category ids and user
 * ids into display titles and names through CategoryMain.Instance and the account dictionary.
 * GetContentFromShortName wraps that lookup and always yields a string, using "" for every null
 * case.
 */
using DryIoc;
using Prisarix.Core.BaseTerm;
using Prisarix.Core.Cate;
using Prisarix.Core.Entity;
using Prisarix.Core.Interface;
using Prisarix.Core.Service;
using Prisarix.Core.Setting;
using Microsoft.EntityFrameworkCore;

namespace Prisarix.Core.Utils;

public static partial class EntityUtils
{
    /// <summary>
    /// Fills CreatedAt/CreatedBy and UpdatedAt/UpdatedBy on the tracked entries of the given
    /// context. It only changes property values and never saves, so its stamps reach the database
    /// only if the caller saves the context after this call.
    /// </summary>
    public static void ModifyEntities(PrisarixEntities context)
    {
        // Plain property edits on tracked entities are not reflected in entry states until change
        // detection runs. Running it first lets the state filter below see every edited entity as
        // Modified; without it those edits could be missed and keep stale update stamps.
        context.ChangeTracker.DetectChanges();
        // Only Added and Modified entries are stamped. Deleted, Unchanged and Detached entries are
        // left alone, so a deletion does not touch any audit field.
        foreach (var entry in context.ChangeTracker.Entries().Where(x => x.State is EntityState.Added or EntityState.Modified))
        {
            // Entities without ISystemProperty, which carries the audit properties, are skipped
            // without error, so one context can mix audited and unaudited types.
            if (entry.Entity is not ISystemProperty e)
            {
                continue;
            }

            // The time is read again for each entry, so entries stamped in one call can differ by
            // a few ticks. DateTime.Now is local machine time, not UTC.
            var now = DateTime.Now;

            // Creation fields are written only when the entity is first added. A later
            // modification leaves the original creator and creation time unchanged.
            if (entry.State == EntityState.Added)
            {
                e.CreatedAt = now;
                // The account service is resolved from the container at each stamp, and its
                // LoginId is taken as the acting user. The container must be set up before saving,
                // or this resolve cannot succeed.
                e.CreatedBy = ContainerLocator.Container.Resolve<IAccountMain>().LoginId;
            }
            // Update fields are written for both added and modified entries. A new row therefore
            // gets UpdatedAt equal to CreatedAt and UpdatedBy equal to CreatedBy, because both use
            // the same now and the same login.
            e.UpdatedAt = now;
            e.UpdatedBy = ContainerLocator.Container.Resolve<IAccountMain>().LoginId;
        }
    }

    /// <summary>
    /// Text form of GetContentObjectFromShortName for display or comparison. A null record, an
    /// unmatched TermNames member or an empty field all give "", so callers cannot tell these
    /// apart. Other values go through their own ToString: a Check field holding true gives "True",
    /// while dates and numbers use the current culture's format.
    /// </summary>
    public static string GetContentFromShortName(InfoInterface info, TermNames termShortName)
    {
        // This early return repeats the inner method's null guard, so a null record gives "" here
        // rather than relying on the inner call returning null.
        if (info == null)
        {
            return "";
        }
    
        var content = GetContentObjectFromShortName(info, termShortName);
        // Null content becomes "" rather than null, so the result can be used as text without
        // further checks.
        return content == null ? "" : content.ToString();
    }
    
    /// <summary>
    /// Returns the value of the field named by the TermNames member, boxed as object. Value-type
    /// fields come back boxed, and a nullable field with no value comes back as null. Category,
    /// CreatedBy and UpdatedBy are not raw values: they come back as looked-up display strings. The
    /// method reads only and changes neither the record nor any shared state.
    /// </summary>
    public static object? GetContentObjectFromShortName(InfoInterface info, TermNames termShortName)
    {
        if (info == null)
        {
            return null;
        }
    
        // The mapping is positional: each TermNames member returns the property with the same name
        // and number. Adding a new field means adding both the enum member and a case here, since
        // any member without a case falls to the default null.
        switch (termShortName)
        {
            // Text fields cover Text1 through Text100, each returned unchanged.
            case TermNames.Text1:
                return info.Text1;
            case TermNames.Text2:
                return info.Text2;
            case TermNames.Text3:
                return info.Text3;
            case TermNames.Text4:
                return info.Text4;
            case TermNames.Text5:
                return info.Text5;
            case TermNames.Text6:
                return info.Text6;
            case TermNames.Text7:
                return info.Text7;
            case TermNames.Text8:
                return info.Text8;
            case TermNames.Text9:
                return info.Text9;
            case TermNames.Text10:
                return info.Text10;
            case TermNames.Text11:
                return info.Text11;
            case TermNames.Text12:
                return info.Text12;
            case TermNames.Text13:
                return info.Text13;
            case TermNames.Text14:
                return info.Text14;
            case TermNames.Text15:
                return info.Text15;
            case TermNames.Text16:
                return info.Text16;
            case TermNames.Text17:
                return info.Text17;
            case TermNames.Text18:
                return info.Text18;
            case TermNames.Text19:
                return info.Text19;
            case TermNames.Text20:
                return info.Text20;
            case TermNames.Text21:
                return info.Text21;
            case TermNames.Text22:
                return info.Text22;
            case TermNames.Text23:
                return info.Text23;
            case TermNames.Text24:
                return info.Text24;
            case TermNames.Text25:
                return info.Text25;
            case TermNames.Text26:
                return info.Text26;
            case TermNames.Text27:
                return info.Text27;
            case TermNames.Text28:
                return info.Text28;
            case TermNames.Text29:
                return info.Text29;
            case TermNames.Text30:
                return info.Text30;
            case TermNames.Text31:
                return info.Text31;
            case TermNames.Text32:
                return info.Text32;
            case TermNames.Text33:
                return info.Text33;
            case TermNames.Text34:
                return info.Text34;
            case TermNames.Text35:
                return info.Text35;
            case TermNames.Text36:
                return info.Text36;
            case TermNames.Text37:
                return info.Text37;
            case TermNames.Text38:
                return info.Text38;
            case TermNames.Text39:
                return info.Text39;
            case TermNames.Text40:
                return info.Text40;
            case TermNames.Text41:
                return info.Text41;
            case TermNames.Text42:
                return info.Text42;
            case TermNames.Text43:
                return info.Text43;
            case TermNames.Text44:
                return info.Text44;
            case TermNames.Text45:
                return info.Text45;
            case TermNames.Text46:
                return info.Text46;
            case TermNames.Text47:
                return info.Text47;
            case TermNames.Text48:
                return info.Text48;
            case TermNames.Text49:
                return info.Text49;
            case TermNames.Text50:
                return info.Text50;
            case TermNames.Text51:
                return info.Text51;
            case TermNames.Text52:
                return info.Text52;
            case TermNames.Text53:
                return info.Text53;
            case TermNames.Text54:
                return info.Text54;
            case TermNames.Text55:
                return info.Text55;
            case TermNames.Text56:
                return info.Text56;
            case TermNames.Text57:
                return info.Text57;
            case TermNames.Text58:
                return info.Text58;
            case TermNames.Text59:
                return info.Text59;
            case TermNames.Text60:
                return info.Text60;
            case TermNames.Text61:
                return info.Text61;
            case TermNames.Text62:
                return info.Text62;
            case TermNames.Text63:
                return info.Text63;
            case TermNames.Text64:
                return info.Text64;
            case TermNames.Text65:
                return info.Text65;
            case TermNames.Text66:
                return info.Text66;
            case TermNames.Text67:
                return info.Text67;
            case TermNames.Text68:
                return info.Text68;
            case TermNames.Text69:
                return info.Text69;
            case TermNames.Text70:
                return info.Text70;
            case TermNames.Text71:
                return info.Text71;
            case TermNames.Text72:
                return info.Text72;
            case TermNames.Text73:
                return info.Text73;
            case TermNames.Text74:
                return info.Text74;
            case TermNames.Text75:
                return info.Text75;
            case TermNames.Text76:
                return info.Text76;
            case TermNames.Text77:
                return info.Text77;
            case TermNames.Text78:
                return info.Text78;
            case TermNames.Text79:
                return info.Text79;
            case TermNames.Text80:
                return info.Text80;
            case TermNames.Text81:
                return info.Text81;
            case TermNames.Text82:
                return info.Text82;
            case TermNames.Text83:
                return info.Text83;
            case TermNames.Text84:
                return info.Text84;
            case TermNames.Text85:
                return info.Text85;
            case TermNames.Text86:
                return info.Text86;
            case TermNames.Text87:
                return info.Text87;
            case TermNames.Text88:
                return info.Text88;
            case TermNames.Text89:
                return info.Text89;
            case TermNames.Text90:
                return info.Text90;
            case TermNames.Text91:
                return info.Text91;
            case TermNames.Text92:
                return info.Text92;
            case TermNames.Text93:
                return info.Text93;
            case TermNames.Text94:
                return info.Text94;
            case TermNames.Text95:
                return info.Text95;
            case TermNames.Text96:
                return info.Text96;
            case TermNames.Text97:
                return info.Text97;
            case TermNames.Text98:
                return info.Text98;
            case TermNames.Text99:
                return info.Text99;
            case TermNames.Text100:
                return info.Text100;
            // Numeric and Integer fields
            case TermNames.Num1:
                // Num1 through Num20 are returned as stored, keeping their numeric type inside the
                // boxed object.
                return info.Num1;
            case TermNames.Num2:
                return info.Num2;
            case TermNames.Num3:
                return info.Num3;
            case TermNames.Num4:
                return info.Num4;
            case TermNames.Num5:
                return info.Num5;
            case TermNames.Num6:
                return info.Num6;
            case TermNames.Num7:
                return info.Num7;
            case TermNames.Num8:
                return info.Num8;
            case TermNames.Num9:
                return info.Num9;
            case TermNames.Num10:
                return info.Num10;
            case TermNames.Num11:
                return info.Num11;
            case TermNames.Num12:
                return info.Num12;
            case TermNames.Num13:
                return info.Num13;
            case TermNames.Num14:
                return info.Num14;
            case TermNames.Num15:
                return info.Num15;
            case TermNames.Num16:
                return info.Num16;
            case TermNames.Num17:
                return info.Num17;
            case TermNames.Num18:
                return info.Num18;
            case TermNames.Num19:
                return info.Num19;
            case TermNames.Num20:
                return info.Num20;
            // Int1 through Int20 follow the same direct mapping as the Num fields.
            case TermNames.Int1:
                return info.Int1;
            case TermNames.Int2:
                return info.Int2;
            case TermNames.Int3:
                return info.Int3;
            case TermNames.Int4:
                return info.Int4;
            case TermNames.Int5:
                return info.Int5;
            case TermNames.Int6:
                return info.Int6;
            case TermNames.Int7:
                return info.Int7;
            case TermNames.Int8:
                return info.Int8;
            case TermNames.Int9:
                return info.Int9;
            case TermNames.Int10:
                return info.Int10;
            case TermNames.Int11:
                return info.Int11;
            case TermNames.Int12:
                return info.Int12;
            case TermNames.Int13:
                return info.Int13;
            case TermNames.Int14:
                return info.Int14;
            case TermNames.Int15:
                return info.Int15;
            case TermNames.Int16:
                return info.Int16;
            case TermNames.Int17:
                return info.Int17;
            case TermNames.Int18:
                return info.Int18;
            case TermNames.Int19:
                return info.Int19;
            case TermNames.Int20:
                return info.Int20;
                // Check fields
            case TermNames.Check1:
                // Check1 through Check20 come back boxed as stored, so the string wrapper shows a
                // true value as "True".
                return info.Check1;
            case TermNames.Check2:
                return info.Check2;
            case TermNames.Check3:
                return info.Check3;
            case TermNames.Check4:
                return info.Check4;
            case TermNames.Check5:
                return info.Check5;
            case TermNames.Check6:
                return info.Check6;
            case TermNames.Check7:
                return info.Check7;
            case TermNames.Check8:
                return info.Check8;
            case TermNames.Check9:
                return info.Check9;
            case TermNames.Check10:
                return info.Check10;
            case TermNames.Check11:
                return info.Check11;
            case TermNames.Check12:
                return info.Check12;
            case TermNames.Check13:
                return info.Check13;
            case TermNames.Check14:
                return info.Check14;
            case TermNames.Check15:
                return info.Check15;
            case TermNames.Check16:
                return info.Check16;
            case TermNames.Check17:
                return info.Check17;
            case TermNames.Check18:
                return info.Check18;
            case TermNames.Check19:
                return info.Check19;
            case TermNames.Check20:
                return info.Check20;
                
            // Date fields
            case TermNames.Date1:
                // Date1 through Date20 come back as stored values; any formatting is left to the
                // caller or to ToString.
                return info.Date1;
            case TermNames.Date2:
                return info.Date2;
            case TermNames.Date3:
                return info.Date3;
            case TermNames.Date4:
                return info.Date4;
            case TermNames.Date5:
                return info.Date5;
            case TermNames.Date6:
                return info.Date6;
            case TermNames.Date7:
                return info.Date7;
            case TermNames.Date8:
                return info.Date8;
            case TermNames.Date9:
                return info.Date9;
            case TermNames.Date10:
                return info.Date10;
            case TermNames.Date11:
                return info.Date11;
            case TermNames.Date12:
                return info.Date12;
            case TermNames.Date13:
                return info.Date13;
            case TermNames.Date14:
                return info.Date14;
            case TermNames.Date15:
                return info.Date15;
            case TermNames.Date16:
                return info.Date16;
            case TermNames.Date17:
                return info.Date17;
            case TermNames.Date18:
                return info.Date18;
            case TermNames.Date19:
                return info.Date19;
            case TermNames.Date20:
                return info.Date20;
                
            // Time fields
            case TermNames.Time1:
                // Time1 through Time20 map directly in the same way as the date fields.
                return info.Time1;
            case TermNames.Time2:
                return info.Time2;
            case TermNames.Time3:
                return info.Time3;
            case TermNames.Time4:
                return info.Time4;
            case TermNames.Time5:
                return info.Time5;
            case TermNames.Time6:
                return info.Time6;
            case TermNames.Time7:
                return info.Time7;
            case TermNames.Time8:
                return info.Time8;
            case TermNames.Time9:
                return info.Time9;
            case TermNames.Time10:
                return info.Time10;
            case TermNames.Time11:
                return info.Time11;
            case TermNames.Time12:
                return info.Time12;
            case TermNames.Time13:
                return info.Time13;
            case TermNames.Time14:
                return info.Time14;
            case TermNames.Time15:
                return info.Time15;
            case TermNames.Time16:
                return info.Time16;
            case TermNames.Time17:
                return info.Time17;
            case TermNames.Time18:
                return info.Time18;
            case TermNames.Time19:
                return info.Time19;
            case TermNames.Time20:
                return info.Time20;

            // Category fields store an id, and this method turns it into the category's title. For
            // example, a record with Category3Id = 7 and TermNames.Category3 returns
            // CategoryDict[7].Title; with Category3Id null it returns null.
            case TermNames.Category1:
                // There is no check that the id is a key of CategoryDict, so an id missing from
                // the shared CategoryMain.Instance dictionary is left to that indexer's own
                // behaviour. The dictionary must be loaded before this lookup runs.
                return info.Category1Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category1Id.Value].Title : null;
            case TermNames.Category2:
                return info.Category2Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category2Id.Value].Title : null;
            case TermNames.Category3:
                return info.Category3Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category3Id.Value].Title : null;
            case TermNames.Category4:
                return info.Category4Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category4Id.Value].Title : null;
            case TermNames.Category5:
                return info.Category5Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category5Id.Value].Title : null;
            case TermNames.Category6:
                return info.Category6Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category6Id.Value].Title : null;
            case TermNames.Category7:
                return info.Category7Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category7Id.Value].Title : null;
            case TermNames.Category8:
                return info.Category8Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category8Id.Value].Title : null;
            case TermNames.Category9:
                return info.Category9Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category9Id.Value].Title : null;
            case TermNames.Category10:
                return info.Category10Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category10Id.Value].Title : null;
            case TermNames.Category11:
                return info.Category11Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category11Id.Value].Title : null;
            case TermNames.Category12:
                return info.Category12Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category12Id.Value].Title : null;
            case TermNames.Category13:
                return info.Category13Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category13Id.Value].Title : null;
            case TermNames.Category14:
                return info.Category14Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category14Id.Value].Title : null;
            case TermNames.Category15:
                return info.Category15Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category15Id.Value].Title : null;
            case TermNames.Category16:
                return info.Category16Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category16Id.Value].Title : null;
            case TermNames.Category17:
                return info.Category17Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category17Id.Value].Title : null;
            case TermNames.Category18:
                return info.Category18Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category18Id.Value].Title : null;
            case TermNames.Category19:
                return info.Category19Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category19Id.Value].Title : null;
            case TermNames.Category20:
                return info.Category20Id.HasValue ? CategoryMain.Instance.CategoryDict[info.Category20Id.Value].Title : null;
            
            // Only one period field exists, so there is a single case and no numbered range.
            case TermNames.Period1:
                return info.Period1;
            
            // Remaining special cases
            case TermNames.BaseId:
                // BaseId, BaseManyId and BaseOneId return the raw ids with no lookup, unlike the
                // category fields that return titles.
                return info.BaseId;
            case TermNames.BaseManyId:
                return info.BaseManyId;
            case TermNames.BaseOneId:
                return info.BaseOneId;
            case TermNames.CreatedAt:
                // CreatedAt and UpdatedAt return the stored timestamps that ModifyEntities wrote.
                return info.CreatedAt;
            case TermNames.CreatedBy:
                // CreatedBy holds the login id stamped by ModifyEntities. Here it is turned into
                // the account's Name through the account dictionary of the resolved IAccountMain;
                // there is no guard for an id that the dictionary does not contain.
                return ContainerLocator.Container.Resolve<IAccountMain>().AccountDict[info.CreatedBy].Name;
            case TermNames.UpdatedAt:
                return info.UpdatedAt;
            case TermNames.UpdatedBy:
                // UpdatedBy is resolved the same way as CreatedBy, so it shows the name of the
                // last editor rather than the stored id.
                return ContainerLocator.Container.Resolve<IAccountMain>().AccountDict[info.UpdatedBy].Name;
    
            // Any member without a case, including values added to TermNames later, gives null
            // here, and GetContentFromShortName turns that into "".
            default:
                return null;
        }
    }
}
