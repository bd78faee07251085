using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace C1.WebStandards.Css
{
  /// <summary>
  /// Represents an ARGB (alpha, red, green, blue) color.
  /// </summary>
  public class CssColor : CssValue, ICloneable
  {
    #region named colors
    /// <summary>
    /// Transparent color.
    /// </summary>
    public static CssColor Transparent { get; private set; } = new CssColor("transparent", CssColorKind.SpecialKeyword);

    /// <summary>
    /// CurrentColor color (computes to the used value of the 'color' property).
    /// </summary>
    public static CssColor CurrentColor { get; private set; } = new CssColor("currentcolor", CssColorKind.SpecialKeyword);

    /// <summary>
    /// An sRGB color with name 'aliceblue'
    /// </summary>
    public static CssColor AliceBlue { get; private set; } = new CssColor("aliceblue", CssColorKind.Keyword, (byte)255, (byte)240, (byte)248, (byte)255);

    /// <summary>
    /// An sRGB color with name 'antiquewhite'
    /// </summary>
    public static CssColor AntiqueWhite { get; private set; } = new CssColor("antiquewhite", CssColorKind.Keyword, (byte)255, (byte)250, (byte)235, (byte)215);

    /// <summary>
    /// An sRGB color with name 'aqua'.  This color has an ARGB value of #FF00FFFF.
    /// </summary>
    public static CssColor Aqua { get; private set; }  = new CssColor("aqua", CssColorKind.Keyword, (byte)255, (byte)0, (byte)255, (byte)255);

    /// <summary>
    /// An sRGB color with name 'aquamarine'
    /// </summary>
    public static CssColor Aquamarine { get; private set; }  = new CssColor("aquamarine", CssColorKind.Keyword, (byte)255, (byte)127, (byte)255, (byte)212);

    /// <summary>
    /// An sRGB color with name 'azure'
    /// </summary>
    public static CssColor Azure { get; private set; }  = new CssColor("azure", CssColorKind.Keyword, (byte)255, (byte)240, (byte)255, (byte)255);

    /// <summary>
    /// An sRGB color with name 'beige'
    /// </summary>
    public static CssColor Beige { get; private set; }  = new CssColor("beige", CssColorKind.Keyword, (byte)255, (byte)245, (byte)245, (byte)220);

    /// <summary>
    /// An sRGB color with name 'bisque'
    /// </summary>
    public static CssColor Bisque { get; private set; }  = new CssColor("bisque", CssColorKind.Keyword, (byte)255, (byte)255, (byte)228, (byte)196);

    /// <summary>
    /// An sRGB color with name 'black'.  This color has an ARGB value of #FF000000.
    /// </summary>
    public static CssColor Black { get; private set; }  = new CssColor("black", CssColorKind.Keyword, (byte)255, (byte)0, (byte)0, (byte)0);

    /// <summary>
    /// An sRGB color with name 'blanchedalmond'
    /// </summary>
    public static CssColor BlanchedAlmond { get; private set; }  = new CssColor("blanchedalmond", CssColorKind.Keyword, (byte)255, (byte)255, (byte)235, (byte)205);

    /// <summary>
    /// An sRGB color with name 'blue'.  This color has an ARGB value of #FF0000FF.
    /// </summary>
    public static CssColor Blue { get; private set; }  = new CssColor("blue", CssColorKind.Keyword, (byte)255, (byte)0, (byte)0, (byte)255);

    /// <summary>
    /// An sRGB color with name 'blueviolet'
    /// </summary>
    public static CssColor BlueViolet { get; private set; }  = new CssColor("blueviolet", CssColorKind.Keyword, (byte)255, (byte)138, (byte)43, (byte)226);

    /// <summary>
    /// An sRGB color with name 'brown'
    /// </summary>
    public static CssColor Brown { get; private set; }  = new CssColor("brown", CssColorKind.Keyword, (byte)255, (byte)165, (byte)42, (byte)42);

    /// <summary>
    /// An sRGB color with name 'burlywood'
    /// </summary>
    public static CssColor BurlyWood { get; private set; }  = new CssColor("burlywood", CssColorKind.Keyword, (byte)255, (byte)222, (byte)184, (byte)135);

    /// <summary>
    /// An sRGB color with name 'cadetblue'
    /// </summary>
    public static CssColor CadetBlue { get; private set; }  = new CssColor("cadetblue", CssColorKind.Keyword, (byte)255, (byte)95, (byte)158, (byte)160);

    /// <summary>
    /// An sRGB color with name 'chartreuse'
    /// </summary>
    public static CssColor Chartreuse { get; private set; }  = new CssColor("chartreuse", CssColorKind.Keyword, (byte)255, (byte)127, (byte)255, (byte)0);

    /// <summary>
    /// An sRGB color with name 'chocolate'
    /// </summary>
    public static CssColor Chocolate { get; private set; }  = new CssColor("chocolate", CssColorKind.Keyword, (byte)255, (byte)210, (byte)105, (byte)30);

    /// <summary>
    /// An sRGB color with name 'coral'
    /// </summary>
    public static CssColor Coral { get; private set; }  = new CssColor("coral", CssColorKind.Keyword, (byte)255, (byte)255, (byte)127, (byte)80);

    /// <summary>
    /// An sRGB color with name 'cornflowerblue'
    /// </summary>
    public static CssColor CornflowerBlue { get; private set; }  = new CssColor("cornflowerblue", CssColorKind.Keyword, (byte)255, (byte)100, (byte)149, (byte)237);

    /// <summary>
    /// An sRGB color with name 'cornsilk'
    /// </summary>
    public static CssColor Cornsilk { get; private set; }  = new CssColor("cornsilk", CssColorKind.Keyword, (byte)255, (byte)255, (byte)248, (byte)220);

    /// <summary>
    /// An sRGB color with name 'crimson'
    /// </summary>
    public static CssColor Crimson { get; private set; }  = new CssColor("crimson", CssColorKind.Keyword, (byte)255, (byte)220, (byte)20, (byte)60);

    /// <summary>
    /// An sRGB color with name 'cyan'
    /// </summary>
    public static CssColor Cyan { get; private set; }  = new CssColor("cyan", CssColorKind.Keyword, (byte)255, (byte)0, (byte)255, (byte)255);

    /// <summary>
    /// An sRGB color with name 'darkblue'
    /// </summary>
    public static CssColor DarkBlue { get; private set; }  = new CssColor("darkblue", CssColorKind.Keyword, (byte)255, (byte)0, (byte)0, (byte)139);

    /// <summary>
    /// An sRGB color with name 'darkcyan'
    /// </summary>
    public static CssColor DarkCyan { get; private set; }  = new CssColor("darkcyan", CssColorKind.Keyword, (byte)255, (byte)0, (byte)139, (byte)139);

    /// <summary>
    /// An sRGB color with name 'darkGoldenRod'
    /// </summary>
    public static CssColor DarkGoldenRod { get; private set; }  = new CssColor("darkgoldenrod", CssColorKind.Keyword, (byte)255, (byte)184, (byte)134, (byte)11);

    /// <summary>
    /// An sRGB color with name 'darkGray'
    /// </summary>
    public static CssColor DarkGray { get; private set; }  = new CssColor("darkgray", CssColorKind.Keyword, (byte)255, (byte)169, (byte)169, (byte)169);

    /// <summary>
    /// An sRGB color with name 'darkGrey'
    /// </summary>
    public static CssColor DarkGrey { get; private set; }  = new CssColor("darkgrey", CssColorKind.Keyword, (byte)255, (byte)169, (byte)169, (byte)169);

    /// <summary>
    /// An sRGB color with name 'darkGreen'
    /// </summary>
    public static CssColor DarkGreen { get; private set; }  = new CssColor("darkgreen", CssColorKind.Keyword, (byte)255, (byte)0, (byte)100, (byte)0);

    /// <summary>
    /// An sRGB color with name 'darkKhaki'
    /// </summary>
    public static CssColor DarkKhaki { get; private set; }  = new CssColor("darkkhaki", CssColorKind.Keyword, (byte)255, (byte)189, (byte)183, (byte)107);

    /// <summary>
    /// An sRGB color with name 'darkMagenta'
    /// </summary>
    public static CssColor DarkMagenta { get; private set; }  = new CssColor("darkmagenta", CssColorKind.Keyword, (byte)255, (byte)139, (byte)0, (byte)139);

    /// <summary>
    /// An sRGB color with name 'darkOliveGreen'
    /// </summary>
    public static CssColor DarkOliveGreen { get; private set; }  = new CssColor("darkolivegreen", CssColorKind.Keyword, (byte)255, (byte)85, (byte)107, (byte)47);

    /// <summary>
    /// An sRGB color with name 'darkOrange'
    /// </summary>
    public static CssColor DarkOrange { get; private set; }  = new CssColor("darkorange", CssColorKind.Keyword, (byte)255, (byte)255, (byte)140, (byte)0);

    /// <summary>
    /// An sRGB color with name 'darkOrchid'
    /// </summary>
    public static CssColor DarkOrchid { get; private set; }  = new CssColor("darkorchid", CssColorKind.Keyword, (byte)255, (byte)153, (byte)50, (byte)204);

    /// <summary>
    /// An sRGB color with name 'darkRed'
    /// </summary>
    public static CssColor DarkRed { get; private set; }  = new CssColor("darkred", CssColorKind.Keyword, (byte)255, (byte)139, (byte)0, (byte)0);

    /// <summary>
    /// An sRGB color with name 'darkSalmon'
    /// </summary>
    public static CssColor DarkSalmon { get; private set; }  = new CssColor("darksalmon", CssColorKind.Keyword, (byte)255, (byte)233, (byte)150, (byte)122);

    /// <summary>
    /// An sRGB color with name 'darkSeaGreen'
    /// </summary>
    public static CssColor DarkSeaGreen { get; private set; }  = new CssColor("darkseagreen", CssColorKind.Keyword, (byte)255, (byte)143, (byte)188, (byte)143);

    /// <summary>
    /// An sRGB color with name 'darkSlateBlue'
    /// </summary>
    public static CssColor DarkSlateBlue { get; private set; }  = new CssColor("darkslateblue", CssColorKind.Keyword, (byte)255, (byte)72, (byte)61, (byte)139);

    /// <summary>
    /// An sRGB color with name 'darkSlateGray'
    /// </summary>
    public static CssColor DarkSlateGray { get; private set; }  = new CssColor("darkslategray", CssColorKind.Keyword, (byte)255, (byte)47, (byte)79, (byte)79);

    /// <summary>
    /// An sRGB color with name 'darkSlateGrey'
    /// </summary>
    public static CssColor DarkSlateGrey { get; private set; }  = new CssColor("darkslategrey", CssColorKind.Keyword, (byte)255, (byte)47, (byte)79, (byte)79);

    /// <summary>
    /// An sRGB color with name 'darkTurquoise'
    /// </summary>
    public static CssColor DarkTurquoise { get; private set; }  = new CssColor("darkturquoise", CssColorKind.Keyword, (byte)255, (byte)0, (byte)206, (byte)209);

    /// <summary>
    /// An sRGB color with name 'darkViolet'
    /// </summary>
    public static CssColor DarkViolet { get; private set; }  = new CssColor("darkviolet", CssColorKind.Keyword, (byte)255, (byte)148, (byte)0, (byte)211);

    /// <summary>
    /// An sRGB color with name 'deepPink'
    /// </summary>
    public static CssColor DeepPink { get; private set; }  = new CssColor("deeppink", CssColorKind.Keyword, (byte)255, (byte)255, (byte)20, (byte)147);

    /// <summary>
    /// An sRGB color with name 'deepSkyBlue'
    /// </summary>
    public static CssColor DeepSkyBlue { get; private set; }  = new CssColor("deepskyblue", CssColorKind.Keyword, (byte)255, (byte)0, (byte)191, (byte)255);

    /// <summary>
    /// An sRGB color with name 'dimGray'
    /// </summary>
    public static CssColor DimGray { get; private set; }  = new CssColor("dimgray", CssColorKind.Keyword, (byte)255, (byte)105, (byte)105, (byte)105);

    /// <summary>
    /// An sRGB color with name 'dimGrey'
    /// </summary>
    public static CssColor DimGrey { get; private set; }  = new CssColor("dimgrey", CssColorKind.Keyword, (byte)255, (byte)105, (byte)105, (byte)105);

    /// <summary>
    /// An sRGB color with name 'dodgerBlue'
    /// </summary>
    public static CssColor DodgerBlue { get; private set; }  = new CssColor("dodgerblue", CssColorKind.Keyword, (byte)255, (byte)30, (byte)144, (byte)255);

    /// <summary>
    /// An sRGB color with name 'fireBrick'
    /// </summary>
    public static CssColor FireBrick { get; private set; }  = new CssColor("firebrick", CssColorKind.Keyword, (byte)255, (byte)178, (byte)34, (byte)34);

    /// <summary>
    /// An sRGB color with name 'floralWhite'
    /// </summary>
    public static CssColor FloralWhite { get; private set; }  = new CssColor("floralwhite", CssColorKind.Keyword, (byte)255, (byte)255, (byte)250, (byte)240);

    /// <summary>
    /// An sRGB color with name 'forestGreen'
    /// </summary>
    public static CssColor ForestGreen { get; private set; }  = new CssColor("forestgreen", CssColorKind.Keyword, (byte)255, (byte)34, (byte)139, (byte)34);

    /// <summary>
    /// An sRGB color with name 'fuchsia'.  This color has an ARGB value of #FFFF00FF.
    /// </summary>
    public static CssColor Fuchsia { get; private set; }  = new CssColor("fuchsia", CssColorKind.Keyword, (byte)255, (byte)255, (byte)0, (byte)255);

    /// <summary>
    /// An sRGB color with name 'gainsboro'
    /// </summary>
    public static CssColor Gainsboro { get; private set; }  = new CssColor("gainsboro", CssColorKind.Keyword, (byte)255, (byte)220, (byte)220, (byte)220);

    /// <summary>
    /// An sRGB color with name 'ghostWhite'
    /// </summary>
    public static CssColor GhostWhite { get; private set; }  = new CssColor("ghostwhite", CssColorKind.Keyword, (byte)255, (byte)248, (byte)248, (byte)255);

    /// <summary>
    /// An sRGB color with name 'gold'
    /// </summary>
    public static CssColor Gold { get; private set; }  = new CssColor("gold", CssColorKind.Keyword, (byte)255, (byte)255, (byte)215, (byte)0);

    /// <summary>
    /// An sRGB color with name 'goldenRod'
    /// </summary>
    public static CssColor GoldenRod { get; private set; }  = new CssColor("goldenrod", CssColorKind.Keyword, (byte)255, (byte)218, (byte)165, (byte)32);

    /// <summary>
    /// An sRGB color with name 'gray'
    /// </summary>
    public static CssColor Gray { get; private set; }  = new CssColor("gray", CssColorKind.Keyword, (byte)255, (byte)128, (byte)128, (byte)128);

    /// <summary>
    /// An sRGB color with name 'grey'
    /// </summary>
    public static CssColor Grey { get; private set; }  = new CssColor("grey", CssColorKind.Keyword, (byte)255, (byte)128, (byte)128, (byte)128);

    /// <summary>
    /// An sRGB color with name 'green'.  This color has an ARGB value of #FF008000.
    /// </summary>
    public static CssColor Green { get; private set; }  = new CssColor("green", CssColorKind.Keyword, (byte)255, (byte)0, (byte)128, (byte)0);

    /// <summary>
    /// An sRGB color with name 'greenYellow'
    /// </summary>
    public static CssColor GreenYellow { get; private set; }  = new CssColor("greenyellow", CssColorKind.Keyword, (byte)255, (byte)173, (byte)255, (byte)47);

    /// <summary>
    /// An sRGB color with name 'honeyDew'
    /// </summary>
    public static CssColor HoneyDew { get; private set; }  = new CssColor("honeydew", CssColorKind.Keyword, (byte)255, (byte)240, (byte)255, (byte)240);

    /// <summary>
    /// An sRGB color with name 'hotPink'
    /// </summary>
    public static CssColor HotPink { get; private set; }  = new CssColor("hotpink", CssColorKind.Keyword, (byte)255, (byte)255, (byte)105, (byte)180);

    /// <summary>
    /// An sRGB color with name 'indianRed'
    /// </summary>
    public static CssColor IndianRed { get; private set; }  = new CssColor("indianred", CssColorKind.Keyword, (byte)255, (byte)205, (byte)92, (byte)92);

    /// <summary>
    /// An sRGB color with name 'indigo'
    /// </summary>
    public static CssColor Indigo { get; private set; }  = new CssColor("indigo", CssColorKind.Keyword, (byte)255, (byte)75, (byte)0, (byte)130);

    /// <summary>
    /// An sRGB color with name 'ivory'
    /// </summary>
    public static CssColor Ivory { get; private set; }  = new CssColor("ivory", CssColorKind.Keyword, (byte)255, (byte)255, (byte)255, (byte)240);

    /// <summary>
    /// An sRGB color with name 'khaki'
    /// </summary>
    public static CssColor Khaki { get; private set; }  = new CssColor("khaki", CssColorKind.Keyword, (byte)255, (byte)240, (byte)230, (byte)140);

    /// <summary>
    /// An sRGB color with name 'lavender'
    /// </summary>
    public static CssColor Lavender { get; private set; }  = new CssColor("lavender", CssColorKind.Keyword, (byte)255, (byte)230, (byte)230, (byte)250);

    /// <summary>
    /// An sRGB color with name 'lavenderBlush'
    /// </summary>
    public static CssColor LavenderBlush { get; private set; }  = new CssColor("lavenderblush", CssColorKind.Keyword, (byte)255, (byte)255, (byte)240, (byte)245);

    /// <summary>
    /// An sRGB color with name 'lawnGreen'
    /// </summary>
    public static CssColor LawnGreen { get; private set; }  = new CssColor("lawngreen", CssColorKind.Keyword, (byte)255, (byte)124, (byte)252, (byte)0);

    /// <summary>
    /// An sRGB color with name 'lemonChiffon'
    /// </summary>
    public static CssColor LemonChiffon { get; private set; }  = new CssColor("lemonchiffon", CssColorKind.Keyword, (byte)255, (byte)255, (byte)250, (byte)205);

    /// <summary>
    /// An sRGB color with name 'lightblue'
    /// </summary>
    public static CssColor LightBlue { get; private set; }  = new CssColor("lightblue", CssColorKind.Keyword, (byte)255, (byte)173, (byte)216, (byte)230);

    /// <summary>
    /// An sRGB color with name 'lightCoral'
    /// </summary>
    public static CssColor LightCoral { get; private set; }  = new CssColor("lightcoral", CssColorKind.Keyword, (byte)255, (byte)240, (byte)128, (byte)128);

    /// <summary>
    /// An sRGB color with name 'lightCyan'
    /// </summary>
    public static CssColor LightCyan { get; private set; }  = new CssColor("lightcyan", CssColorKind.Keyword, (byte)255, (byte)224, (byte)255, (byte)255);

    /// <summary>
    /// An sRGB color with name 'lightgoldenrodyellow'
    /// </summary>
    public static CssColor LightGoldenRodYellow { get; private set; }  = new CssColor("lightgoldenrodyellow", CssColorKind.Keyword, (byte)255, (byte)250, (byte)250, (byte)210);

    /// <summary>
    /// An sRGB color with name 'lightGray'
    /// </summary>
    public static CssColor LightGray { get; private set; }  = new CssColor("lightgray", CssColorKind.Keyword, (byte)255, (byte)211, (byte)211, (byte)211);

    /// <summary>
    /// An sRGB color with name 'lightGrey'
    /// </summary>
    public static CssColor LightGrey { get; private set; }  = new CssColor("lightgrey", CssColorKind.Keyword, (byte)255, (byte)211, (byte)211, (byte)211);

    /// <summary>
    /// An sRGB color with name 'lightgreen'
    /// </summary>
    public static CssColor LightGreen { get; private set; }  = new CssColor("lightgreen", CssColorKind.Keyword, (byte)255, (byte)144, (byte)238, (byte)144);

    /// <summary>
    /// An sRGB color with name 'lightpink'
    /// </summary>
    public static CssColor LightPink { get; private set; }  = new CssColor("lightpink", CssColorKind.Keyword, (byte)255, (byte)255, (byte)182, (byte)193);

    /// <summary>
    /// An sRGB color with name 'lightsalmon'
    /// </summary>
    public static CssColor LightSalmon { get; private set; }  = new CssColor("lightsalmon", CssColorKind.Keyword, (byte)255, (byte)255, (byte)160, (byte)122);

    /// <summary>
    /// An sRGB color with name 'lightseagreen'
    /// </summary>
    public static CssColor LightSeaGreen { get; private set; }  = new CssColor("lightseagreen", CssColorKind.Keyword, (byte)255, (byte)32, (byte)178, (byte)170);

    /// <summary>
    /// An sRGB color with name 'lightskyblue'
    /// </summary>
    public static CssColor LightSkyBlue { get; private set; }  = new CssColor("lightskyblue", CssColorKind.Keyword, (byte)255, (byte)135, (byte)206, (byte)250);

    /// <summary>
    /// An sRGB color with name 'lightslategray'
    /// </summary>
    public static CssColor LightSlateGray { get; private set; }  = new CssColor("lightslategray", CssColorKind.Keyword, (byte)255, (byte)119, (byte)136, (byte)153);

    /// <summary>
    /// An sRGB color with name 'lightslategrey'
    /// </summary>
    public static CssColor LightSlateGrey { get; private set; }  = new CssColor("lightslategrey", CssColorKind.Keyword, (byte)255, (byte)119, (byte)136, (byte)153);

    /// <summary>
    /// An sRGB color with name 'lightsteelblue'
    /// </summary>
    public static CssColor LightSteelBlue { get; private set; }  = new CssColor("lightsteelblue", CssColorKind.Keyword, (byte)255, (byte)176, (byte)196, (byte)222);

    /// <summary>
    /// An sRGB color with name 'lightyellow'
    /// </summary>
    public static CssColor LightYellow { get; private set; }  = new CssColor("lightyellow", CssColorKind.Keyword, (byte)255, (byte)255, (byte)255, (byte)224);

    /// <summary>
    /// An sRGB color with name 'lime'.  This color has an ARGB value of #FF00FF00.
    /// </summary>
    public static CssColor Lime { get; private set; }  = new CssColor("lime", CssColorKind.Keyword, (byte)255, (byte)0, (byte)255, (byte)0);

    /// <summary>
    /// An sRGB color with name 'limeGreen'
    /// </summary>
    public static CssColor LimeGreen { get; private set; }  = new CssColor("limegreen", CssColorKind.Keyword, (byte)255, (byte)50, (byte)205, (byte)50);

    /// <summary>
    /// An sRGB color with name 'linen'
    /// </summary>
    public static CssColor Linen { get; private set; }  = new CssColor("linen", CssColorKind.Keyword, (byte)255, (byte)250, (byte)240, (byte)230);

    /// <summary>
    /// An sRGB color with name 'magenta'.  This color has an ARGB value of #FFFF00FF.
    /// </summary>
    public static CssColor Magenta { get; private set; }  = new CssColor("magenta", CssColorKind.Keyword, (byte)255, (byte)255, (byte)0, (byte)255);

    /// <summary>
    /// An sRGB color with name 'maroon'
    /// </summary>
    public static CssColor Maroon { get; private set; }  = new CssColor("maroon", CssColorKind.Keyword, (byte)255, (byte)128, (byte)0, (byte)0);

    /// <summary>
    /// An sRGB color with name 'mediumAquamarine'
    /// </summary>
    public static CssColor MediumAquaMarine { get; private set; }  = new CssColor("mediumaquamarine", CssColorKind.Keyword, (byte)255, (byte)102, (byte)205, (byte)170);

    /// <summary>
    /// An sRGB color with name 'mediumBlue'
    /// </summary>
    public static CssColor MediumBlue { get; private set; }  = new CssColor("mediumblue", CssColorKind.Keyword, (byte)255, (byte)0, (byte)0, (byte)205);

    /// <summary>
    /// An sRGB color with name 'mediumOrchid'
    /// </summary>
    public static CssColor MediumOrchid { get; private set; }  = new CssColor("mediumorchid", CssColorKind.Keyword, (byte)255, (byte)186, (byte)85, (byte)211);

    /// <summary>
    /// An sRGB color with name 'mediumPurple'
    /// </summary>
    public static CssColor MediumPurple { get; private set; }  = new CssColor("mediumpurple", CssColorKind.Keyword, (byte)255, (byte)147, (byte)112, (byte)219);

    /// <summary>
    /// An sRGB color with name 'mediumSeaGreen'
    /// </summary>
    public static CssColor MediumSeaGreen { get; private set; }  = new CssColor("mediumseagreen", CssColorKind.Keyword, (byte)255, (byte)60, (byte)179, (byte)113);

    /// <summary>
    /// An sRGB color with name 'mediumslateblue'
    /// </summary>
    public static CssColor MediumSlateBlue { get; private set; }  = new CssColor("mediumslateblue", CssColorKind.Keyword, (byte)255, (byte)123, (byte)104, (byte)238);

    /// <summary>
    /// An sRGB color with name 'mediumspringgreen'
    /// </summary>
    public static CssColor MediumSpringGreen { get; private set; }  = new CssColor("mediumspringgreen", CssColorKind.Keyword, (byte)255, (byte)0, (byte)250, (byte)154);

    /// <summary>
    /// An sRGB color with name 'mediumturquoise'
    /// </summary>
    public static CssColor MediumTurquoise { get; private set; }  = new CssColor("mediumturquoise", CssColorKind.Keyword, (byte)255, (byte)72, (byte)209, (byte)204);

    /// <summary>
    /// An sRGB color with name 'mediumvioletred'
    /// </summary>
    public static CssColor MediumVioletRed { get; private set; }  = new CssColor("mediumvioletred", CssColorKind.Keyword, (byte)255, (byte)199, (byte)21, (byte)133);

    /// <summary>
    /// An sRGB color with name 'midnightBlue'
    /// </summary>
    public static CssColor MidnightBlue { get; private set; }  = new CssColor("midnightblue", CssColorKind.Keyword, (byte)255, (byte)25, (byte)25, (byte)112);

    /// <summary>
    /// An sRGB color with name 'mintCream'
    /// </summary>
    public static CssColor MintCream { get; private set; }  = new CssColor("mintcream", CssColorKind.Keyword, (byte)255, (byte)245, (byte)255, (byte)250);

    /// <summary>
    /// An sRGB color with name 'mistyRose'
    /// </summary>
    public static CssColor MistyRose { get; private set; }  = new CssColor("mistyrose", CssColorKind.Keyword, (byte)255, (byte)255, (byte)228, (byte)225);

    /// <summary>
    /// An sRGB color with name 'moccasin'
    /// </summary>
    public static CssColor Moccasin { get; private set; }  = new CssColor("moccasin", CssColorKind.Keyword, (byte)255, (byte)255, (byte)228, (byte)181);

    /// <summary>
    /// An sRGB color with name 'navajowhite'
    /// </summary>
    public static CssColor NavajoWhite { get; private set; }  = new CssColor("navajowhite", CssColorKind.Keyword, (byte)255, (byte)255, (byte)222, (byte)173);

    /// <summary>
    /// An sRGB color with name 'navy'
    /// </summary>
    public static CssColor Navy { get; private set; }  = new CssColor("navy", CssColorKind.Keyword, (byte)255, (byte)0, (byte)0, (byte)128);

    /// <summary>
    /// An sRGB color with name 'oldlace'
    /// </summary>
    public static CssColor OldLace { get; private set; }  = new CssColor("oldlace", CssColorKind.Keyword, (byte)255, (byte)253, (byte)245, (byte)230);

    /// <summary>
    /// An sRGB color with name 'olive'
    /// </summary>
    public static CssColor Olive { get; private set; }  = new CssColor("olive", CssColorKind.Keyword, (byte)255, (byte)128, (byte)128, (byte)0);

    /// <summary>
    /// An sRGB color with name 'oliveDrab'
    /// </summary>
    public static CssColor OliveDrab { get; private set; }  = new CssColor("olivedrab", CssColorKind.Keyword, (byte)255, (byte)107, (byte)142, (byte)35);

    /// <summary>
    /// An sRGB color with name 'orange'
    /// </summary>
    public static CssColor Orange { get; private set; }  = new CssColor("orange", CssColorKind.Keyword, (byte)255, (byte)255, (byte)165, (byte)0);

    /// <summary>
    /// An sRGB color with name 'orangeRed'
    /// </summary>
    public static CssColor OrangeRed { get; private set; }  = new CssColor("orangered", CssColorKind.Keyword, (byte)255, (byte)255, (byte)69, (byte)0);

    /// <summary>
    /// An sRGB color with name 'orchid'
    /// </summary>
    public static CssColor Orchid { get; private set; }  = new CssColor("orchid", CssColorKind.Keyword, (byte)255, (byte)218, (byte)112, (byte)214);

    /// <summary>
    /// An sRGB color with name 'paleGoldenRod'
    /// </summary>
    public static CssColor PaleGoldenRod { get; private set; }  = new CssColor("palegoldenrod", CssColorKind.Keyword, (byte)255, (byte)238, (byte)232, (byte)170);

    /// <summary>
    /// An sRGB color with name 'paleGreen'
    /// </summary>
    public static CssColor PaleGreen { get; private set; }  = new CssColor("palegreen", CssColorKind.Keyword, (byte)255, (byte)152, (byte)251, (byte)152);

    /// <summary>
    /// An sRGB color with name 'paleTurquoise'
    /// </summary>
    public static CssColor PaleTurquoise { get; private set; }  = new CssColor("paleturquoise", CssColorKind.Keyword, (byte)255, (byte)175, (byte)238, (byte)238);

    /// <summary>
    /// An sRGB color with name 'paleVioletRed'
    /// </summary>
    public static CssColor PaleVioletRed { get; private set; }  = new CssColor("palevioletred", CssColorKind.Keyword, (byte)255, (byte)219, (byte)112, (byte)147);

    /// <summary>
    /// An sRGB color with name 'papayaWhip'
    /// </summary>
    public static CssColor PapayaWhip { get; private set; }  = new CssColor("papayawhip", CssColorKind.Keyword, (byte)255, (byte)255, (byte)239, (byte)213);

    /// <summary>
    /// An sRGB color with name 'peachPuff'
    /// </summary>
    public static CssColor PeachPuff { get; private set; }  = new CssColor("peachpuff", CssColorKind.Keyword, (byte)255, (byte)255, (byte)218, (byte)185);

    /// <summary>
    /// An sRGB color with name 'peru'
    /// </summary>
    public static CssColor Peru { get; private set; }  = new CssColor("peru", CssColorKind.Keyword, (byte)255, (byte)205, (byte)133, (byte)63);

    /// <summary>
    /// An sRGB color with name 'pink'
    /// </summary>
    public static CssColor Pink { get; private set; }  = new CssColor("pink", CssColorKind.Keyword, (byte)255, (byte)255, (byte)192, (byte)203);

    /// <summary>
    /// An sRGB color with name 'plum'
    /// </summary>
    public static CssColor Plum { get; private set; }  = new CssColor("plum", CssColorKind.Keyword, (byte)255, (byte)221, (byte)160, (byte)221);

    /// <summary>
    /// An sRGB color with name 'powderBlue'
    /// </summary>
    public static CssColor PowderBlue { get; private set; }  = new CssColor("powderblue", CssColorKind.Keyword, (byte)255, (byte)176, (byte)224, (byte)230);

    /// <summary>
    /// An sRGB color with name 'purple'
    /// </summary>
    public static CssColor Purple { get; private set; }  = new CssColor("purple", CssColorKind.Keyword, (byte)255, (byte)128, (byte)0, (byte)128);

    /// <summary>
    /// An sRGB color with name 'rebeccaPurple'
    /// </summary>
    public static CssColor RebeccaPurple { get; private set; }  = new CssColor("rebeccapurple", CssColorKind.Keyword, (byte)255, (byte)102, (byte)51, (byte)153);

    /// <summary>
    /// An sRGB color with name 'red'.  This color has an ARGB value of #FFFF0000.
    /// </summary>
    public static CssColor Red { get; private set; }  = new CssColor("red", CssColorKind.Keyword, (byte)255, (byte)255, (byte)0, (byte)0);

    /// <summary>
    /// An sRGB color with name 'rosyBrown'
    /// </summary>
    public static CssColor RosyBrown { get; private set; }  = new CssColor("rosybrown", CssColorKind.Keyword, (byte)255, (byte)188, (byte)143, (byte)143);

    /// <summary>
    /// An sRGB color with name 'royalBlue'
    /// </summary>
    public static CssColor RoyalBlue { get; private set; }  = new CssColor("royalblue", CssColorKind.Keyword, (byte)255, (byte)65, (byte)105, (byte)225);

    /// <summary>
    /// An sRGB color with name 'saddleBrown'
    /// </summary>
    public static CssColor SaddleBrown { get; private set; }  = new CssColor("saddlebrown", CssColorKind.Keyword, (byte)255, (byte)139, (byte)69, (byte)19);

    /// <summary>
    /// An sRGB color with name 'salmon'
    /// </summary>
    public static CssColor Salmon { get; private set; }  = new CssColor("salmon", CssColorKind.Keyword, (byte)255, (byte)250, (byte)128, (byte)114);

    /// <summary>
    /// An sRGB color with name 'sandyBrown'
    /// </summary>
    public static CssColor SandyBrown { get; private set; }  = new CssColor("sandybrown", CssColorKind.Keyword, (byte)255, (byte)244, (byte)164, (byte)96);

    /// <summary>
    /// An sRGB color with name 'seaGreen'
    /// </summary>
    public static CssColor SeaGreen { get; private set; }  = new CssColor("seagreen", CssColorKind.Keyword, (byte)255, (byte)46, (byte)139, (byte)87);

    /// <summary>
    /// An sRGB color with name 'seaShell'
    /// </summary>
    public static CssColor SeaShell { get; private set; }  = new CssColor("seashell", CssColorKind.Keyword, (byte)255, (byte)255, (byte)245, (byte)238);

    /// <summary>
    /// An sRGB color with name 'sienna'
    /// </summary>
    public static CssColor Sienna { get; private set; }  = new CssColor("sienna", CssColorKind.Keyword, (byte)255, (byte)160, (byte)82, (byte)45);

    /// <summary>
    /// An sRGB color with name 'silver'
    /// </summary>
    public static CssColor Silver { get; private set; }  = new CssColor("silver", CssColorKind.Keyword, (byte)255, (byte)192, (byte)192, (byte)192);

    /// <summary>
    /// An sRGB color with name 'skyblue'
    /// </summary>
    public static CssColor SkyBlue { get; private set; }  = new CssColor("skyblue", CssColorKind.Keyword, (byte)255, (byte)135, (byte)206, (byte)235);

    /// <summary>
    /// An sRGB color with name 'slateBlue'
    /// </summary>
    public static CssColor SlateBlue { get; private set; }  = new CssColor("slateblue", CssColorKind.Keyword, (byte)255, (byte)106, (byte)90, (byte)205);

    /// <summary>
    /// An sRGB color with name 'slateGray'
    /// </summary>
    public static CssColor SlateGray { get; private set; }  = new CssColor("slategray", CssColorKind.Keyword, (byte)255, (byte)112, (byte)128, (byte)144);

    /// <summary>
    /// An sRGB color with name 'slateGrey'
    /// </summary>
    public static CssColor SlateGrey { get; private set; }  = new CssColor("slategrey", CssColorKind.Keyword, (byte)255, (byte)112, (byte)128, (byte)144);

    /// <summary>
    /// An sRGB color with name 'snow'
    /// </summary>
    public static CssColor Snow { get; private set; }  = new CssColor("snow", CssColorKind.Keyword, (byte)255, (byte)255, (byte)250, (byte)250);

    /// <summary>
    /// An sRGB color with name 'springGreen'
    /// </summary>
    public static CssColor SpringGreen { get; private set; }  = new CssColor("springgreen", CssColorKind.Keyword, (byte)255, (byte)0, (byte)255, (byte)127);

    /// <summary>
    /// An sRGB color with name 'steelblue'
    /// </summary>
    public static CssColor SteelBlue { get; private set; }  = new CssColor("steelblue", CssColorKind.Keyword, (byte)255, (byte)70, (byte)130, (byte)180);

    /// <summary>
    /// An sRGB color with name 'tan'
    /// </summary>
    public static CssColor Tan { get; private set; }  = new CssColor("tan", CssColorKind.Keyword, (byte)255, (byte)210, (byte)180, (byte)140);

    /// <summary>
    /// An sRGB color with name 'teal'.
    /// </summary>
    public static CssColor Teal { get; private set; }  = new CssColor("teal", CssColorKind.Keyword, (byte)255, (byte)0, (byte)128, (byte)128);

    /// <summary>
    /// An sRGB color with name 'thistle'
    /// </summary>
    public static CssColor Thistle { get; private set; }  = new CssColor("thistle", CssColorKind.Keyword, (byte)255, (byte)216, (byte)191, (byte)216);

    /// <summary>
    /// An sRGB color with name 'tomato'
    /// </summary>
    public static CssColor Tomato { get; private set; }  = new CssColor("tomato", CssColorKind.Keyword, (byte)255, (byte)255, (byte)99, (byte)71);

    /// <summary>
    /// An sRGB color with name 'turquoise'
    /// </summary>
    public static CssColor Turquoise { get; private set; }  = new CssColor("turquoise", CssColorKind.Keyword, (byte)255, (byte)64, (byte)224, (byte)208);

    /// <summary>
    /// An sRGB color with name 'violet'
    /// </summary>
    public static CssColor Violet { get; private set; }  = new CssColor("violet", CssColorKind.Keyword, (byte)255, (byte)238, (byte)130, (byte)238);

    /// <summary>
    /// An sRGB color with name 'wheat'
    /// </summary>
    public static CssColor Wheat { get; private set; }  = new CssColor("wheat", CssColorKind.Keyword, (byte)255, (byte)245, (byte)222, (byte)179);

    /// <summary>
    /// An sRGB color with name 'white'.  This color has an ARGB value of #FFFFFFFF.
    /// </summary>
    public static CssColor White { get; private set; } = new CssColor("white", CssColorKind.Keyword, (byte)255, (byte)255, (byte)255, (byte)255);

    /// <summary>
    /// An sRGB color with name 'whiteSmoke'
    /// </summary>
    public static CssColor WhiteSmoke { get; private set; } = new CssColor("whitesmoke", CssColorKind.Keyword, (byte)255, (byte)245, (byte)245, (byte)245);

    /// <summary>
    /// An sRGB color with name 'yellow'.  This color has an ARGB value of #FFFFFF00.
    /// </summary>
    public static CssColor Yellow { get; private set; }  = new CssColor("yellow", CssColorKind.Keyword, (byte)255, (byte)255, (byte)255, (byte)0);

    /// <summary>
    /// An sRGB color with name 'yellowGreen'
    /// </summary>
    public static CssColor YellowGreen { get; private set; }  = new CssColor("yellowgreen", CssColorKind.Keyword, (byte)255, (byte)154, (byte)205, (byte)50);
    #endregion

    #region constructor
    /// <summary>
    /// Values created through this constructor pass no keyword to the base. ToString for them
    /// relies on Kind being one of the numeric kinds.
    /// </summary>
    private CssColor(CssColorKind kind, byte a, byte r, byte g, byte b)
    {
      A = a;
      R = r;
      G = g;
      B = b;
      Kind = kind;
    }

    private CssColor(CssColor color)
    {
      A = color.A;
      R = color.R;
      G = color.G;
      B = color.B;
      Kind = color.Kind;
    }

    /// <summary>
    /// Special keywords carry only their keyword, so every component is zero. IsTransparent is
    /// therefore true for CurrentColor too.
    /// </summary>
    private CssColor(string keyword, CssColorKind kind) : base(keyword)
    {
      Kind = kind;
    }

    private CssColor(string keyword, CssColorKind kind, byte a, byte r, byte g, byte b) : base(keyword)
    {
      Kind = kind;
      A = a;
      R = r;
      G = g;
      B = b;
    }
    #endregion

    /// <summary>
    /// Conversion operator from CssGlobalValue to CssColor.
    /// </summary>
    /// <param name="global"></param>
    public static implicit operator CssColor(CssGlobalValue global)
    {
      // The global keyword is kept as the text of the value, and the components stay zero.
      return new CssColor(global.Keyword, CssColorKind.Global);
    }

    /// <summary>
    /// Gets type of color.
    /// </summary>
    public CssColorKind Kind { get; }

    /// <summary>
    /// Gets the alpha component value of this color structure.
    /// </summary>
    public byte A { get; }

    /// <summary>
    /// Gets the red component value of this color structure.
    /// </summary>
    public byte R { get; }

    /// <summary>
    /// Gets the green component value of this color structure.
    /// </summary>
    public byte G { get; }

    /// <summary>
    /// Gets the blue component value of this color structure.
    /// </summary>
    public byte B { get; }

    #region methods

    /// <summary>
    /// Creates a Color structure from the specified 32-bit ARGB value. 
    /// </summary>
    /// <param name="v">The 32-bit ARGB value from which to create the new Color. </param>
    /// <returns></returns>
    public static CssColor FromArgb(int v)
    {
      // Each shift is masked to 8 bits, so a negative input decodes correctly. For example,
      // 0x80FF0000 gives a=128, r=255, g=0, b=0.
      return FromArgb((byte)((v >> 24 & 255) & 255), (byte)((v >> 16 & 255) & 255), (byte)((v >> 8 & 255) & 255), (byte)((v & 255) & 255));
    }

    /// <summary>
    /// Creates an sRGB color from the specified alpha, red, green, and blue (ARGB) component values.
    /// </summary>
    /// <param name="a">The alpha component.</param>
    /// <param name="r">The red component.</param>
    /// <param name="g">The green component.</param>
    /// <param name="b">The blue component.</param>
    /// <returns></returns>
    public static CssColor FromArgb(byte a, byte r, byte g, byte b)
    {
      // Colors built from numbers get Kind Rgba, so ToString writes them in rgb() form.
      return new CssColor(CssColorKind.Rgba, a, r, g, b);
    }

    /// <summary>
    /// Creates an sRGB color from the specified alpha, red, green, and blue (ARGB) component values.
    /// </summary>
    /// <param name="v"></param>
    /// <param name="a">The alpha component.</param>
    /// <param name="r">The red component.</param>
    /// <param name="g">The green component.</param>
    /// <param name="b">The blue component.</param>
    public static void FromArgb(int v, out byte a, out byte r, out byte g, out byte b)
    {
      a = (byte)((v >> 24 & 255) & 255);
      r = (byte)((v >> 16 & 255) & 255);
      g = (byte)((v >> 8 & 255) & 255);
      b = (byte)((v & 255) & 255);
    }

    /// <summary>
    /// Gets the 32-bit ARGB value of this CssColor structure.
    /// </summary>
    /// <returns>The 32-bit ARGB value of this Color.</returns>
    public int ToArgb()
    {
      // Packs as AARRGGBB. Any alpha of 128 or more sets the sign bit, so opaque white gives -1.
      // The FromArgb(int) overload reverses this exactly.
      return A << 24 | R << 16 | G << 8 | (int)B;
    }

    /// <summary>
    /// Gets the 32-bit ARGB value of the specified Color structure.
    /// </summary>
    /// <param name="c">The Color to be converted.</param>
    /// <returns>The 32-bit ARGB value of the specified Color.</returns>
    public static int ToArgb(CssColor c)
    {
      return c.A << 24 | c.R << 16 | c.G << 8 | (int)c.B;
    }

    /// <summary>
    /// Gets the 32-bit ARGB value of the specified Color structure.
    /// </summary>
    /// <param name="a"></param>
    /// <param name="r">The red component.</param>
    /// <param name="g"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    public static int ToArgb(byte a, byte r, byte g, byte b)
    { 
      // The bytes are promoted to int before shifting, so no bits are lost. The same sign-bit note
      // applies as above.
      return a << 24 | r << 16 | g << 8 | b;
    }
    #endregion

    /// <summary>
    /// Parses a CSS color.
    /// </summary>
    /// <param name="colorString">A string containing the color to parse.</param>
    /// <returns></returns>
    public static implicit operator CssColor(string colorString)
    {
      // The implicit conversion inherits Parse's behaviour, so an unknown color string converts to
      // null.
      return Parse(colorString);
    }

    /// <summary>
    /// Parses a CSS color.
    /// </summary>
    /// <param name="c">A string containing the color to parse.</param>
    /// <returns></returns>
    public static CssColor Parse(string c)
    {
      // Parse never throws for unrecognised text. It returns null, which is what TryParse leaves
      // in color when it fails.
      TryParse(c, out CssColor result);
      return result;
    }

    /// <summary>
    /// Parses a CSS color.
    /// </summary>
    /// <param name="text">A string containing the color to parse.</param>
    /// <param name="color"></param>
    /// <returns></returns>
    public static bool TryParse(ReadOnlySpan<char> text, out CssColor color)
    {
      // Surrounding whitespace is ignored. Empty or all-whitespace text returns false with a null
      // color.
      text = text.Trim();
      if (text.Length == 0)
      {
        color = null;
        return false;
      }

      // Global keywords are tried before anything else, so they win over every other syntax. The
      // result has Kind Global and all four components zero.
      if (CssGlobalValue.TryParse(text, out var global))
      {
        color = (CssColor)global;
        return true;
      }

      // Anything starting with '#' is handled only as hex. If the length is not 4, 7 or 9 it
      // returns false and never falls through to the name lookup.
      if (text.StartsWith("#".AsSpan(), StringComparison.OrdinalIgnoreCase))
      {
        // Short form: each digit is doubled, as in CSS. "#f80" reads "ff", "88", "00", which gives
        // r=255, g=136, b=0, with alpha 255.
        if (text.Length == 4)
        {
          // A non-hex digit makes the parse fail, and the method returns false.
          if (byte.TryParse(new string(text[1], 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var r)
              && byte.TryParse(new string(text[2], 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var g)
              && byte.TryParse(new string(text[3], 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b))
          {
            color = new CssColor(CssColorKind.Hexadecimal, 255, r, g, b);
            return true;
          }
        }
        else if (text.Length == 7)
        {
          if (byte.TryParse(text.Slice(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var r)
              && byte.TryParse(text.Slice(3, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var g)
              && byte.TryParse(text.Slice(5, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b))
          {
            color = new CssColor(CssColorKind.Hexadecimal, 255, r, g, b);
            return true;
          }
        }
        else if (text.Length == 9)
        {
          if (byte.TryParse(text.Slice(1, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var r)
              && byte.TryParse(text.Slice(3, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var g)
              && byte.TryParse(text.Slice(5, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b)
              && byte.TryParse(text.Slice(7, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var a))
          {
            color = new CssColor(CssColorKind.Hexadecimal, a, r, g, b);
            return true;
          }
        }

        color = null;
        return false;
      }
      else
      {
        if (text.StartsWith("rgb".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
          // Takes the first '(' and the first ')'. Anything after the closing parenthesis is
          // ignored.
          var start = text.IndexOf('(');
          var end = text.IndexOf(')');
          if (start > -1 && end > -1)
          {
            var cv = text.Slice(start + 1, end - (start + 1));
            // Splitting on comma, space and slash accepts both "rgb(1,2,3)" and "rgb(1 2 3 /
            // 50%)". Empty entries are dropped, so runs of separators are harmless.
            var vals = cv.ToString().Split(new[] { ',', ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
            // Fewer than three numeric parts, or a part CssLength cannot parse, makes the rgb
            // branch fall through to the final return false.
            if (vals.Length > 2
                && CssLength.TryParse(vals[0], out var n1)
                && CssLength.TryParse(vals[1], out var n2)
                && CssLength.TryParse(vals[2], out var n3))
            {
              // Percentages are scaled to 0..255 and then truncated. For example, 50% gives 127.5,
              // which becomes 127.
              var r = (int)(n1.Unit == CssLengthUnit.Percent ? (n1.Value * 255d / 100d) : n1.Value);
              var g = (int)(n2.Unit == CssLengthUnit.Percent ? (n2.Value * 255d / 100d) : n2.Value);
              var b = (int)(n3.Unit == CssLengthUnit.Percent ? (n3.Value * 255d / 100d) : n3.Value);
              var a = 255;
              // Alpha defaults to 255 when there is no fourth part. A percent alpha is scaled like
              // the channels, so 50% gives 127. A plain number is a 0..1 fraction, so 0.5 also gives 127.
              if (vals.Length > 3 && CssLength.TryParse(vals[3], out var o))
              {
                a = (int)(o.Unit == CssLengthUnit.Percent ? (o.Value * 255d / 100d) : o.Value * 255d);
              }
              // Kind is Rgba whether the text said rgb or rgba. ToString then always writes
              // "rgb(...)".
              color = new CssColor(CssColorKind.Rgba, (byte)a, (byte)r, (byte)g, (byte)b);
              return true;
            }
          }
        }
        else if (text.StartsWith("hsl".AsSpan(), StringComparison.OrdinalIgnoreCase))
        {
          var start = text.IndexOf('(');
          var end = text.IndexOf(')');
          if (start > -1 && end > -1)
          {
            var cv = text.Slice(start + 1, end - (start + 1));
            var vals = cv.ToString().Split(new[] { ',', ' ', '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (vals.Length > 2)
            {
              try
              {
                // Hue is a number in degrees, with an optional "deg" unit, and is normalised to turns,
                // so 120 becomes 1/3.
                var hueText = vals[0].EndsWith("deg", StringComparison.OrdinalIgnoreCase) ? vals[0].Substring(0, vals[0].Length - 3) : vals[0];
                var h = double.Parse(hueText, CultureInfo.InvariantCulture.NumberFormat) / 360.0;
                double s;
                // Saturation with '%' becomes a fraction, so 100% is 1.0. Without '%' the number is
                // used unscaled.
                if (vals[1].EndsWith('%'))
                {
                  s = double.Parse(vals[1].TrimEnd('%'), CultureInfo.InvariantCulture.NumberFormat) / 100.0;
                }
                else
                {
                  s = double.Parse(vals[1], CultureInfo.InvariantCulture.NumberFormat);
                }
                double l;
                if (vals[2].EndsWith('%'))
                {
                  l = double.Parse(vals[2].TrimEnd('%'), CultureInfo.InvariantCulture.NumberFormat) / 100.0;
                }
                else
                {
                  l = double.Parse(vals[2], CultureInfo.InvariantCulture.NumberFormat);
                }
                var a = 1.0;
                if (vals.Length > 3)
                {
                  // A percent alpha is a number divided by 100. Otherwise alpha is a double, read
                  // as a 0..1 fraction, for example 0.5.
                  if (vals[3].EndsWith('%'))
                  {
                    a = double.Parse(vals[3].TrimEnd('%'), CultureInfo.InvariantCulture.NumberFormat) / 100.0;
                  }
                  else
                  {
                    a = double.Parse(vals[3], CultureInfo.InvariantCulture.NumberFormat);
                  }
                }
                FromHSL(h, s, l, out var r, out var g, out var b);
                // The 0..1 outputs are scaled to bytes by truncation. For example, a = 0.5 gives
                // 127.
                color = new CssColor(CssColorKind.Hsla, (byte)(a * 255), (byte)(r * 255), (byte)(g * 255), (byte)(b * 255));
                return true;
              }
              catch (FormatException)
              {
                // A part that is not a number makes the parse fail, and the method returns false.
              }
            }
          }
        }
        else if (NamedColors.TryGetValue(text.ToString().ToLowerInvariant(), out color))
        {
          return true;
        }

        color = null;
        return false;
      }
    }

    /// <summary>
    /// Converts HSL, with every input as a fraction (h in turns), to r, g and b in 0..1.
    /// </summary>
    private static void FromHSL(double h, double s, double l, out double r, out double g, out double b)
    {
      r = g = b = 0;
      // Zero lightness is black whatever the hue and saturation, so the outputs stay at 0.
      if (l != 0)
      {
        // Zero saturation is a grey with every channel equal to l, and hue has no effect.
        if (s == 0)
        {
          r = g = b = l;
        }
        else
        {
          double temp2;
          if (l < 0.5)
          {
            // temp2 is the upper bound of the channel range, and temp1 (below) is the lower bound.
            // Worked example for hsl(120 100% 50%): l=0.5 is not below 0.5, so temp2 = 0.5+1-0.5 =
            // 1 and temp1 = 2*0.5-1 = 0. Green uses h = 1/3, which falls below 0.5, so g = 1.
            temp2 = l * (1.0 + s);
          }
          else
          {
            temp2 = l + s - (l * s);
          }

          var temp1 = 2.0 * l - temp2;

          // Red and blue sample the hue one third of a turn ahead and behind. GetColorComponent
          // wraps those offsets back into 0..1.
          r = GetColorComponent(temp1, temp2, h + (1.0 / 3.0));
          g = GetColorComponent(temp1, temp2, h);
          b = GetColorComponent(temp1, temp2, h - (1.0 / 3.0));
        }
      }
    }

    /// <summary>
    /// Evaluates the piecewise HSL ramp at position temp3, measured in turns. The ramp rises over
    /// the first sixth, stays at temp2 until one half, falls until two thirds, then stays at temp1.
    /// </summary>
    private static double GetColorComponent(double temp1, double temp2, double temp3)
    {
      // Only a single wrap is applied, which is enough for the ±1/3 offsets when h is within 0..1.
      if (temp3 < 0.0)
        ++temp3;
      else if (temp3 > 1.0)
        --temp3;

      if (temp3 < 0.16666666666666666)
        return temp1 + (temp2 - temp1) * 6 * temp3;
      else if (temp3 < 0.5)
        return temp2;
      else if (temp3 < 0.66666666666666663)
        return temp1 + (temp2 - temp1) * (0.66666666666666663 - temp3) * 6;
      else
        return temp1;
    }

    /// <summary>
    /// Lazy defers the reflection scan until the first named-color lookup. By then the static
    /// property initializers above have run, so none of the values read are null.
    /// </summary>
    private static readonly Lazy<Dictionary<string, CssColor>> _namedColors = new Lazy<Dictionary<string, CssColor>>(GetNamedColors);

    private static Dictionary<string, CssColor> GetNamedColors()
    {
      var colors = new Dictionary<string, CssColor>();
      // Builds the name lookup by reflection over every public property whose type is CssColor.
      // All such properties on this class are static, so GetValue(null) works. Transparent and
      // CurrentColor are included along with the named colors. A new public CssColor property
      // would be picked up here automatically under its lowercased property name.
      foreach (var pi in typeof(CssColor).GetProperties())
      {
        if (pi.PropertyType != typeof(CssColor))
          continue;

        var color = (CssColor)pi.GetValue(null);
        // Keys are the property names lowercased, for example "LightGoldenRodYellow" becomes
        // "lightgoldenrodyellow". Two properties whose names differ only in case would make Add
        // throw.
        colors.Add(pi.Name.ToLower(), color);
      }
      return colors;
    }

    private static Dictionary<string, CssColor> NamedColors => _namedColors.Value;

    ///<inheritdoc/>
    public override string ToString()
    {
      // Only Rgba, Hexadecimal and Hsla are formatted from the components. Keyword, SpecialKeyword
      // and Global kinds use the base text, so a named color writes its name.
      if (Kind == CssColorKind.Rgba)
      {
        if (A != 255)
        {
          // Translucent colors use the space and slash syntax with alpha as a whole percentage.
          // For example, A=128 gives 0.502, which formats as "50%". The invariant culture keeps
          // the percent format independent of the current culture.
          return string.Create(CultureInfo.InvariantCulture, $"rgb({(int)R} {(int)G} {(int)B} / {A / 255.0:0%})");
        }
        // Opaque colors use the comma form, and alpha is omitted.
        return $"rgb({(int)R},{(int)G},{(int)B})";
      }
      else if (Kind == CssColorKind.Hexadecimal)
      {
        if (A != 255)
        {
          // Alpha comes last (RRGGBBAA), mirroring the nine-character parse above.
          return $"#{R:X2}{G:X2}{B:X2}{A:X2}";
        }
        return $"#{R:X2}{G:X2}{B:X2}";
      }
      else if (Kind == CssColorKind.Hsla)
      {
        return ToHslaString(A, R, G, B);
      }
      else return base.ToString();
    }

    /// <summary>
    /// Converts bytes back to HSL text. The result may differ slightly from the text originally
    /// parsed, because the parse truncated to bytes.
    /// </summary>
    private static string ToHslaString(byte a, byte r, byte g, byte b)
    {
      var fr = r / 255.0;
      var fg = g / 255.0;
      var fb = b / 255.0;

      var M = Math.Max(fr, Math.Max(fg, fb));
      var m = Math.Min(fr, Math.Min(fg, fb));
      var C = M - m;

      // Worked example for pure red (255,0,0): M=1, m=0, C=1, L=0.5. L is not below 0.5, so S =
      // 1/(2-1-0) = 1. Red is the maximum, so H2 = 0, giving "hsl(0 100% 50%)".
      var L = (M + m) / 2.0;

      double H2 = 0.0;
      double S = 0.0;
      // With zero chroma (greys), hue and saturation stay 0, which avoids dividing by C.
      if (C != 0)
      {
        S = L < 0.5 ? C / (M + m) : C / (2.0 - M - m);

        if (M == fr)
        {
          // Adding 6 keeps the hue non-negative when blue exceeds green, since H2 is in sixths of
          // a turn before the multiply by 60.
          H2 = ((fg - fb) / C) + (fg < fb ? 6 : 0);
        }
        else if (M == fg)
        {
          H2 = ((fb - fr) / C) + 2.0;
        }
        else
        {
          H2 = ((fr - fg) / C) + 4.0;
        }
        H2 *= 60.0;
      }

      var fa = a / 255.0;
      // Rounding can produce 360, and the modulo folds it back to 0.
      var hue = (int)Math.Round(H2) % 360;
      var saturation = (int)Math.Round(S * 100.0);
      var lightness = (int)Math.Round(L * 100.0);

      // Alpha is written only when the color is not fully opaque, using the same whole-percent
      // format as rgb output.
      if (fa < 1.0)
      {
        return string.Create(CultureInfo.InvariantCulture, $"hsl({hue} {saturation}% {lightness}% / {fa:0%})");
      }
      else
      {
        return $"hsl({hue} {saturation}% {lightness}%)";
      }
    }

    /// <summary>
    /// Determines whether the specified object is an equivalent to this CssColor.
    /// </summary>
    /// <param name="o">The object to test.</param>
    /// <returns>true if obj is an equivalent CssColor; otherwise, false.</returns>
    public override bool Equals(object o)
    {
      // Equality compares the four components and ignores Kind, so Red and
      // FromArgb(255,255,0,0) are equal. Transparent, CurrentColor and the global values all have
      // zero components, so when either side is one of them the keywords must match as well.
      if (o is CssColor)
      {
        var c = (CssColor)o;
        var keyword = Kind == CssColorKind.SpecialKeyword || Kind == CssColorKind.Global || c.Kind == CssColorKind.SpecialKeyword || c.Kind == CssColorKind.Global;
        return (c.R == R && c.G == G && c.B == B && c.A == A && (!keyword || c.Keyword == Keyword));
      }
      else
        return false;
    }

    /// <summary>
    /// Returns a hash code for this CssColor.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // XOR of the components is consistent with Equals, because equal colors always produce equal
      // hashes. Different colors may collide, for example when two channels swap values.
      return R.GetHashCode() ^ G.GetHashCode() ^ B.GetHashCode() ^ A.GetHashCode();
    }

    /// <summary>
    /// Creates an exact copy of this object.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      if (Kind != CssColorKind.Rgba && Kind != CssColorKind.Hexadecimal && Kind != CssColorKind.Hsla)
        return new CssColor(ToString(), Kind, A, R, G, B);
      return new CssColor(this);
    }

    /// <summary>
    /// Compares two colors for equality.
    /// </summary>
    /// <param name="color1"></param>
    /// <param name="color2"></param>
    /// <returns></returns>
    public static bool operator==(CssColor color1, CssColor color2)
    {
      // This check covers two nulls (both are equal) and the same instance before any field
      // access.
      if (ReferenceEquals(color1, color2))
        return true;
      // The casts to object avoid re-entering this operator, which would recurse forever.
      if ((object)color1 == null || (object)color2 == null)
        return false;

      return color1.Equals(color2);
    }

    /// <summary>
    /// Compares two colors for inequality.
    /// </summary>
    /// <param name="color1"></param>
    /// <param name="color2"></param>
    /// <returns></returns>
    public static bool operator!=(CssColor color1, CssColor color2)
    {
      return !(color1 == color2);
    }

    /// <summary>
    /// Determine whether two colors are equal.
    /// </summary>
    /// <param name="v1"></param>
    /// <param name="v2"></param>
    /// <returns></returns>
    public static bool AreColorsEqual(CssColor v1, CssColor v2)
    {
      return (v1 == v2);
    }

    /// <summary>
    /// Determines whether the specified color is visible.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsVisible(CssColor value)
    {
      // Any non-zero alpha counts as visible, even alpha 1. A null argument throws
      // NullReferenceException, as in IsTransparent and IsOpaque.
      return value.A > 0;
    }

    /// <summary>
    /// Determines whether the specified color is transparent.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsTransparent(CssColor value)
    {
      return value.A == 0;
    }

    /// <summary>
    /// Determines whether the specified color is opaque.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static bool IsOpaque(CssColor value)
    {
      return value.A == 255;
    }

    /// <summary>
    /// Generates a CssColor structure from a CSS color string.
    /// </summary>
    /// <param name="v">A string containing the CSS color.</param>
    /// <param name="c">New CssColor structure.</param>
    /// <returns>true, if the color could be parsed; otherwise, false</returns>
    public static bool TryColorFromString(string v, out CssColor c)
    {
      // c is set to Transparent before any check, so callers receive a non-null color even when
      // the method returns false.
      c = Transparent;
      // Expects exactly eight hex digits in AARRGGBB order with no '#'. This is the inverse of
      // ColorToString, so "80FF0000" gives a=128 and red.
      if (string.IsNullOrEmpty(v) || v.Length != 8)
        return false;

      if (!byte.TryParse(v.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var a))
        return false;

      if (!byte.TryParse(v.Substring(2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var r))
        return false;

      if (!byte.TryParse(v.Substring(4, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var g))
        return false;

      if (!byte.TryParse(v.Substring(6, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var b))
        return false;

      // A successful parse here gives Kind Rgba, not Hexadecimal.
      c = CssColor.FromArgb(a, r, g, b);

      return true;
    }

    /// <summary>
    /// Generates a CSS color string from a CssColor structure.
    /// </summary>
    /// <param name="v">CssColor structure.</param>
    /// <returns>The string containing the CSS color data.</returns>
    public static string ColorToString(CssColor v)
    {
      // Writes eight uppercase hex digits, alpha first, which TryColorFromString reads back.
      return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", v.A, v.R, v.G, v.B);
    }

    /// <summary>
    /// Generates a HTML color string from CssColor structure.
    /// </summary>
    /// <param name="v">The string containing the HTML color data.</param>
    /// <returns></returns>
    public static string ColorToHTML(CssColor v)
    {
      // A fully transparent color becomes the keyword. Any other alpha is dropped from the
      // six-digit output, so 50% red writes "#FF0000".
      if (v.A == 0)
        return "transparent";

      return string.Format("#{0:X2}{1:X2}{2:X2}", v.R, v.G, v.B);
    }
  }
}
