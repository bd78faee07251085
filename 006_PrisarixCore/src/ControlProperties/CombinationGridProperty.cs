/*
 * Holds layout and colour settings for a three-by-three grid. Each column width and row height has
 * a GridLength property, excluded from EF mapping and JSON, and a string twin that is serialized.
 * Setting the string parses it through CoreUtil into the GridLength, and reading the string
 * formats the GridLength back. Colours work the other way: the nine strings ending in S are the
 * stored state, and each Brush property is converted from or to its string on every access.
 * SetDefault passes "*" to all six lengths and clears all nine colours.
 */
using Prisarix.Core.Utils;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Media;

namespace Prisarix.Core.ControlProperties;

public class CombinationGridProperty : NotifyBase
{
    /// <summary>
    /// Parameterless, so System.Text.Json can create the object before assigning the serialized
    /// string properties. Lengths keep GridLength's default value and colours stay null.
    /// </summary>
    public CombinationGridProperty()
    {
        
    }

    /// <summary>
    /// The argument is never read, so calling this constructor with either true or false applies
    /// SetDefault.
    /// </summary>
    public CombinationGridProperty(bool setDefault)
    {
        SetDefault();
    }

    /// <summary>
    /// Assigns through the string setters, so each "*" goes through
    /// CoreUtil.GetGridLengthFromString and is not kept as text.
    /// </summary>
    public void SetDefault()
    {
        Column0WidthString = "*";
        Column1WidthString = "*";
        Column2WidthString = "*";

        Row0HeightString = "*";
        Row1HeightString = "*";
        Row2HeightString = "*";

        Color00S = null;
        Color01S = null;
        Color02S = null;

        Color10S = null;
        Color11S = null;
        Color12S = null;

        Color20S = null;
        Color21S = null;
        Color22S = null;
    }

    /// <summary>
    /// Derived on every read from Column0Width via GridLength.ToString, so it reflects whichever of
    /// the two properties was set last. The other column and row strings follow the same pattern.
    /// </summary>
    public string Column0WidthString
    {
        get
        {
            return Column0Width.ToString();
        }
        set
        {
            Column0Width = CoreUtil.GetGridLengthFromString(value);
        }
    }

    public string Column1WidthString
    {
        get
        {
            return Column1Width.ToString();
        }
        set
        {
            Column1Width = CoreUtil.GetGridLengthFromString(value);
        }
    }

    public string Column2WidthString
    {
        get
        {
            return Column2Width.ToString();
        }
        set
        {
            Column2Width = CoreUtil.GetGridLengthFromString(value);
        }
    }

    public string Row0HeightString
    {
        get
        {
            return Row0Height.ToString();
        }
        set
        {
            Row0Height = CoreUtil.GetGridLengthFromString(value);
        }
    }

    public string Row1HeightString
    {
        get
        {
            return Row1Height.ToString();
        }
        set
        {
            Row1Height = CoreUtil.GetGridLengthFromString(value);
        }
    }

    public string Row2HeightString
    {
        get
        {
            return Row2Height.ToString();
        }
        set
        {
            Row2Height = CoreUtil.GetGridLengthFromString(value);
        }
    }

    /// <summary>
    /// These hold the actual length values that the string properties read and write. Only the
    /// strings reach the database mapping or JSON.
    /// </summary>
    [NotMapped]
    [JsonIgnore]
    public GridLength Column0Width { get; set; }
    [NotMapped]
    [JsonIgnore]
    public GridLength Column1Width { get; set; }
    [NotMapped]
    [JsonIgnore]
    public GridLength Column2Width { get; set; }



    [NotMapped]
    [JsonIgnore]
    public GridLength Row0Height { get; set; }
    [NotMapped]
    [JsonIgnore]
    public GridLength Row1Height { get; set; }
    [NotMapped]
    [JsonIgnore]
    public GridLength Row2Height { get; set; }

    /// <summary>
    /// Built from Color00S on every get, and a set stores only the string PropertyUtils produces.
    /// All nine Color properties work this way.
    /// </summary>
    [JsonIgnore]
    public Brush Color00
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color00S);
        }
        set
        {
            Color00S = PropertyUtils.GetColorBrushString(value);
        }
    }
    /// <summary>
    /// Holds the serialized state for this colour and is null after SetDefault.
    /// </summary>
    public string Color00S { get; set; }

    [JsonIgnore]
    public Brush Color01
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color01S);
        }
        set
        {
            Color01S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color01S { get; set; }

    [JsonIgnore]
    public Brush Color02
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color02S);
        }
        set
        {
            Color02S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color02S { get; set; }

    [JsonIgnore]
    public Brush Color10
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color10S);
        }
        set
        {
            Color10S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color10S { get; set; }

    [JsonIgnore]
    public Brush Color11
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color11S);
        }
        set
        {
            Color11S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color11S { get; set; }

    [JsonIgnore]
    public Brush Color12
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color12S);
        }
        set
        {
            Color12S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color12S { get; set; }

    [JsonIgnore]
    public Brush Color20
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color20S);
        }
        set
        {
            Color20S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color20S { get; set; }

    [JsonIgnore]
    public Brush Color21
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color21S);
        }
        set
        {
            Color21S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color21S { get; set; }

    [JsonIgnore]
    public Brush Color22
    {
        get
        {
            return CoreUtil.GetBrushFromString(Color22S);
        }
        set
        {
            Color22S = PropertyUtils.GetColorBrushString(value);
        }
    }
    public string Color22S { get; set; }


    /// <summary>
    /// MemberwiseClone copies every field, including the GridLength values and colour strings.
    /// Assigning a length or colour on the copy therefore leaves the original's values unchanged.
    /// </summary>
    public CombinationGridProperty ShallowCopy()
    {
        return (CombinationGridProperty)this.MemberwiseClone();
    }
}
