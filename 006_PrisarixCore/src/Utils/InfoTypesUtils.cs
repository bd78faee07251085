/*
 * Maps a one-letter name to the InfoTypes member of the same name.
 */
using System;

namespace Prisarix.Core.Utils;

public static class InfoTypesUtils
{
    public static InfoTypes ConvertStringToInfoType(string infoTypeNameString)
    {
        // Matching is exact and case-sensitive. "a", " A", "AA" and null all reach the default
        // branch, which throws a plain Exception whose message embeds the rejected text.
        switch (infoTypeNameString)
        {
            case "A": return InfoTypes.A;
            case "B": return InfoTypes.B;
            case "C": return InfoTypes.C;
            case "D": return InfoTypes.D;
            case "E": return InfoTypes.E;
            case "F": return InfoTypes.F;
            case "G": return InfoTypes.G;
            case "H": return InfoTypes.H;
            case "I": return InfoTypes.I;
            case "J": return InfoTypes.J;
            case "K": return InfoTypes.K;
            case "L": return InfoTypes.L;
            case "M": return InfoTypes.M;
            case "N": return InfoTypes.N;
            case "O": return InfoTypes.O;
            case "P": return InfoTypes.P;
            case "Q": return InfoTypes.Q;
            case "R": return InfoTypes.R;
            case "S": return InfoTypes.S;
            case "T": return InfoTypes.T;
            case "U": return InfoTypes.U;
            case "V": return InfoTypes.V;
            case "W": return InfoTypes.W;
            case "X": return InfoTypes.X;
            case "Y": return InfoTypes.Y;
            case "Z": return InfoTypes.Z;
            default: throw new Exception("情報タイプの「" + infoTypeNameString + "」を変換できませんでした。");
        }
    }

}
