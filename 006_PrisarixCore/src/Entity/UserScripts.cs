/*
 * Compiles and runs user-written C# snippets with the Roslyn scripting API, and exposes the
 * current record, its value and the database context to each snippet as globals. The main path is
 * Run<T> and RunDetail. When scripting is off or safe mode is on, each returns the incoming value
 * unchanged. Otherwise it packs its arguments into a GlobalParamsObject and hands that to
 * RunOnInfo, which maps the timing to a numbered method on the compiled instance shared through
 * UserScriptsMain.Instance. The _DELETE members form a separate path: they compile fixed snippets
 * into two static lists and run them by list position. Exceptions raised inside the try blocks are
 * written to the console and yield null.
 */
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using Prisarix.Core.Interface;
using Prisarix.Core.Setting;

namespace Prisarix.Core.Entity;

/// <summary>
/// スクリプト機能のためのクラスを定義しています
/// </summary>
public static class UserScripts
{
    /// <summary>
    /// 全体矩形クリック時のMenuColumn用スクリプト
    /// </summary>
    public static List<TermScripts_delete> TermScriptsList_DELETE { get; private set; } = [];

    /// <summary>
    /// Details項目を連動するためのスクリプト
    /// </summary>
    public static List<DetailScripts_delete> DetailScriptsList_DELETE { get; private set; } = [];

    /// <summary>
    /// 各スクリプトをコンパイルしていき、リストに登録する
    /// </summary>
    public static void CompileScripts_DELETE()
    {
        // Both snippets below share these imports, and the assembly that defines PrisarixEntities
        // is referenced so they can use its types.
        var scriptOptions = ScriptOptions.Default.WithImports("System")
            .AddImports("System.Linq")
            .AddImports("System.Collections.Generic")
                .AddImports("Prisarix.Core")
               .AddImports("Prisarix.Core.Entity")
               .AddImports("Microsoft.EntityFrameworkCore")
               .AddImports("Microsoft.EntityFrameworkCore.Migrations");

        scriptOptions = scriptOptions.AddReferences(typeof(PrisarixEntities).Assembly);

        try
        {
            #region Term
            // The term snippet sums Int1 over InfoA.Base.Bs and returns the total as text. InfoA
            // is the global field of GlobalParamsA_DELETE, so the caller has to set it before the
            // snippet runs.
            string script1 = @"
                      var s =  InfoA.Base.Bs.Sum(x => x.Int1).ToString();
                    return s;
    ";

            // Create does not run the snippet. The globals type decides which names the snippet
            // can see, and the object later passed to RunAsync has to be of this type.
            var script3 = CSharpScript.Create(script1, scriptOptions, globalsType: typeof(GlobalParamsA_DELETE));
            // The lists are static and are not cleared in this class, so each call appends more
            // entries. On the first call this entry lands at index 0, the position Run2_DELETE
            // must be given to run it.
            TermScriptsList_DELETE.Add(new TermScripts_delete
            {
                IsEnableGet = false,
                IsEnableSet = true,
                CompiledScript = script3
            });
            #endregion

            #region Detail
            // The detail snippet assigns InfoA.Text3 and has no return statement.
            string script4 = @"
                      InfoA.Text3 =""aa"";
    ";

            var script5 = CSharpScript.Create(script4, scriptOptions, globalsType: typeof(GlobalParamsA_DELETE));
            // On the first call this entry lands at index 0 of DetailScriptsList_DELETE, which is
            // the position Run3_DELETE reads.
            DetailScriptsList_DELETE.Add(new DetailScripts_delete
            {
                IsEnabled = true,
                CompiledScript = script5
            });
            #endregion
        }
        catch (CompilationErrorException e)
        {
            // The error is only logged, and any entry added to a list before the failure stays
            // there.
            System.Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// 項目スクリプトのコンパイルについて
    /// </summary>
    /// <param name="scriptString"></param>
    /// <returns></returns>
    public static Script? GetCompileScript_DELETE(string scriptString)
    {
        // A fresh options set is built on every call. It has more imports than
        // CompileScripts_DELETE, including Prisarix.Utilities, so snippets can use that namespace
        // once its assembly is referenced below.
        var scriptOptions = ScriptOptions.Default.WithImports("System")
            .AddImports("System.Windows")
            .AddImports("System.Linq")
            .AddImports("System.Collections.Generic")
            .AddImports("System.Text.RegularExpressions")
            .AddImports("Prisarix.Core")
            .AddImports("Prisarix.Core.Entity")
            .AddImports("Prisarix.Utilities")
            .AddImports("Microsoft.EntityFrameworkCore")
            .AddImports("Microsoft.EntityFrameworkCore.Migrations");

        scriptOptions = scriptOptions.AddReferences(typeof(PrisarixEntities).Assembly);

        //asssemlby追加のために
        var assembly = AppDomain.CurrentDomain.GetAssemblies()
                    .SingleOrDefault(assembly => assembly.GetName().Name == "Prisarix.Utilities");

        // The utilities assembly is referenced only when it is already loaded in the current
        // AppDomain. SingleOrDefault above throws if more than one loaded assembly has that name,
        // and that throw happens outside the try.
        if (assembly != null)
        {
            scriptOptions = scriptOptions.AddReferences(assembly);
        }

        // This stays null if Create throws, so callers have to handle a null result.
        Script script = null;
        try
        {
            // The snippet sees the fields of GlobalParamsObject as globals, so it has to be run
            // with an instance of that type, as RunOnInfo's default branch does.
            script = CSharpScript.Create(scriptString, scriptOptions, globalsType: typeof(GlobalParamsObject));
        }
        catch (CompilationErrorException e)
        {
            System.Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }

        return script;
    }

    /// <summary>
    /// 全体矩形をクリック時の内容
    /// </summary>
    /// <param name="totalEntity"></param>
    public static void SetTotalScritps_DELETE(Total totalEntity)
    {
        // The snippet stored on the Total entity is built against GlobalParamsInfoGrid, the same
        // globals type that the generated Total methods in UserScriptsMain take.
        var ascriptString = totalEntity.Script;

        var scriptOptions = ScriptOptions.Default.WithImports("System")
            .AddImports("System.Linq")
            .AddImports("System.Collections.Generic")
                .AddImports("Prisarix.Core")
               .AddImports("Prisarix.Core.Entity")
               .AddImports("Microsoft.EntityFrameworkCore")
               .AddImports("Microsoft.EntityFrameworkCore.Migrations");

        scriptOptions = scriptOptions.AddReferences(typeof(PrisarixEntities).Assembly);

        Script<object> script6 = CSharpScript.Create(ascriptString, scriptOptions, globalsType: typeof(GlobalParamsInfoGrid));
    }

    /// <summary>
    /// グローバル値変数定義を使ってスクリプトを実行する
    /// </summary>
    /// <returns></returns>
    public static string? Run_DELETE()
    {
        // The snippet is compiled against GlobalParams_DELETE, and a new instance of that class is
        // passed as globals on each call.
        var scriptOptions = ScriptOptions.Default.WithImports("System");
        try
        {
            string script1 = "\r\nreturn InfoA.Text2;\r\n\r\n";

            var script2 = CSharpScript.Create(script1, scriptOptions, globalsType: typeof(GlobalParams_DELETE));
            // Result blocks until the script finishes. A null ReturnValue makes ToString throw,
            // which the general catch logs before null is returned.
            return script2.RunAsync(new GlobalParams_DELETE()).Result.ReturnValue.ToString();
        }
        catch (CompilationErrorException e)
        {
            System.Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
        return null;
    }

    /// <summary>
    /// 項目入力直後に呼ばれるイベント
    /// </summary>
    /// <param name="context"></param>
    public static object Run_DELETE(Microsoft.CodeAnalysis.Scripting.Script script, InfoA infoA, object value, PrisarixEntities context)
    {
        // Only InfoA is filled, and every other Info field stays null.
        var p = new GlobalParamsObject
        {
            Context = context,
            Value = value,
            InfoA = infoA,
        };
        // The fixed term number 11 with TermNew makes RunOnInfo call RunTermScript with the key 11
        // * 10 + 1 = 111. The script argument is not used on that branch.
        return RunOnInfo(script, 11, ScriptTimingTypes.TermNew, p);
    }

    /// <summary>
    /// 項目入力直後に呼ばれるイベント
    /// </summary>
    /// <param name="context"></param>
    public static object Run_DELETE(Microsoft.CodeAnalysis.Scripting.Script script, InfoB infoB, object value, PrisarixEntities context)
    {
        var p = new GlobalParamsObject
        {
            Context = context,
            Value = value,
            InfoB = infoB,
        };
        // This uses the same key, 111, as the InfoA overload.
        return RunOnInfo(script, 11, ScriptTimingTypes.TermNew, p);
    }

    /// <summary>
    /// Runs the term script for termNo at the given timing against one record. The record is
    /// matched on its Type and stored in the matching GlobalParamsObject field. Because `as` is
    /// used, a record whose runtime class does not match its Type leaves that field null instead of
    /// throwing.
    /// </summary>
    public static object? Run<T>(Microsoft.CodeAnalysis.Scripting.Script script_DELETE, T infoAZ, int termNo, ScriptTimingTypes scriptTimingType, object value, PrisarixEntities context = null)
        where T : InfoInterface
    {
        // When scripting is switched off globally or safe mode is on, the input value is passed
        // back, so callers can use the result in every case.
        if (!Globals.IsUseScript || Globals.IsSafeMode)
        {
            return value;
        }

        var para = new GlobalParamsObject
        {
            Context = context,
            Value = value,
        };

        // Exactly one Info field is filled for a listed Type. A Type value not listed falls to
        // default and leaves all of them null.
        switch (infoAZ.Type)
        {
            case InfoTypes.A:
                para.InfoA = infoAZ as InfoA;
                break;

            case InfoTypes.B:
                para.InfoB = infoAZ as InfoB;
                break;

            case InfoTypes.C:
                para.InfoC = infoAZ as InfoC;
                break;

            case InfoTypes.D:
                para.InfoD = infoAZ as InfoD;
                break;

            case InfoTypes.E:
                para.InfoE = infoAZ as InfoE;
                break;

            case InfoTypes.F:
                para.InfoF = infoAZ as InfoF;
                break;

            case InfoTypes.G:
                para.InfoG = infoAZ as InfoG;
                break;

            case InfoTypes.H:
                para.InfoH = infoAZ as InfoH;
                break;

            case InfoTypes.I:
                para.InfoI = infoAZ as InfoI;
                break;

            case InfoTypes.J:
                para.InfoJ = infoAZ as InfoJ;
                break;

            case InfoTypes.K:
                para.InfoK = infoAZ as InfoK;
                break;

            case InfoTypes.L:
                para.InfoL = infoAZ as InfoL;
                break;

            case InfoTypes.M:
                para.InfoM = infoAZ as InfoM;
                break;

            case InfoTypes.N:
                para.InfoN = infoAZ as InfoN;
                break;

            case InfoTypes.O:
                para.InfoO = infoAZ as InfoO;
                break;

            case InfoTypes.P:
                para.InfoP = infoAZ as InfoP;
                break;

            case InfoTypes.Q:
                para.InfoQ = infoAZ as InfoQ;
                break;

            case InfoTypes.R:
                para.InfoR = infoAZ as InfoR;
                break;

            case InfoTypes.S:
                para.InfoS = infoAZ as InfoS;
                break;

            case InfoTypes.T:
                para.InfoT = infoAZ as InfoT;
                break;

            case InfoTypes.U:
                para.InfoU = infoAZ as InfoU;
                break;

            case InfoTypes.V:
                para.InfoV = infoAZ as InfoV;
                break;

            case InfoTypes.W:
                para.InfoW = infoAZ as InfoW;
                break;

            case InfoTypes.X:
                para.InfoX = infoAZ as InfoX;
                break;

            case InfoTypes.Y:
                para.InfoY = infoAZ as InfoY;
                break;

            case InfoTypes.Z:
                para.InfoZ = infoAZ as InfoZ;
                break;
            default:
                break;
        }

        // script_DELETE is used only when the timing is not one of the cases that RunOnInfo
        // handles by number.
        return RunOnInfo(script_DELETE, termNo, scriptTimingType, para);
    }

    /// <summary>
    /// Fills InfoA or InfoB only, then runs the detail snippet at DetailPosition in
    /// DetailScriptsList_DELETE. Any other record type leaves both fields null.
    /// </summary>
    public static string RunDetail_DELETE(int DetailPosition, InfoInterface info, string value, PrisarixEntities context)
    {
        var p = new GlobalParamsA_DELETE
        {
            Context = context,
            Value = value,
        };

        switch (info.Type)
        {
            case InfoTypes.A:
                // The direct cast throws InvalidCastException if the runtime class does not match
                // Type, and no try surrounds it.
                p.InfoA = (InfoA)info;
                break;

            case InfoTypes.B:
                p.InfoB = (InfoB)info;
                break;
        }

        return Run3_DELETE(DetailPosition, p);
    }

    /// <summary>
    /// Dispatches like Run&lt;T&gt;, but also hands the script the combination model, the grid
    /// model and an extra object. These are set only on this entry point.
    /// </summary>
    public static object? RunDetail(Microsoft.CodeAnalysis.Scripting.Script script_DELETE, InfoInterface info, int no, ScriptTimingTypes scriptTimingType, object value, object object1, PrisarixEntities context, ICombinationMain combinationMain, IInfoGridModel infoGridModel)
    {
        if (!Globals.IsUseScript || Globals.IsSafeMode)
        {
            return value;
        }

        var p = new GlobalParamsObject
        {
            Context = context,
            CombinationMain = combinationMain,
            InfoGridModel = infoGridModel,
            Value = value,
            Object1 = object1,
        };

        // The casts here throw if Type and the runtime class disagree, and the exception reaches
        // the caller because no try surrounds the switch. A Type that is not listed leaves every
        // Info field null.
        switch (info.Type)
        {
            case InfoTypes.A:
                p.InfoA = (InfoA)info;
                break;

            case InfoTypes.B:
                p.InfoB = (InfoB)info;
                break;

            case InfoTypes.C:
                p.InfoC = (InfoC)info;
                break;

            case InfoTypes.D:
                p.InfoD = (InfoD)info;
                break;

            case InfoTypes.E:
                p.InfoE = (InfoE)info;
                break;

            case InfoTypes.F:
                p.InfoF = (InfoF)info;
                break;

            case InfoTypes.G:
                p.InfoG = (InfoG)info;
                break;

            case InfoTypes.H:
                p.InfoH = (InfoH)info;
                break;

            case InfoTypes.I:
                p.InfoI = (InfoI)info;
                break;

            case InfoTypes.J:
                p.InfoJ = (InfoJ)info;
                break;

            case InfoTypes.K:
                p.InfoK = (InfoK)info;
                break;

            case InfoTypes.L:
                p.InfoL = (InfoL)info;
                break;

            case InfoTypes.M:
                p.InfoM = (InfoM)info;
                break;

            case InfoTypes.N:
                p.InfoN = (InfoN)info;
                break;

            case InfoTypes.O:
                p.InfoO = (InfoO)info;
                break;

            case InfoTypes.P:
                p.InfoP = (InfoP)info;
                break;

            case InfoTypes.Q:
                p.InfoQ = (InfoQ)info;
                break;

            case InfoTypes.R:
                p.InfoR = (InfoR)info;
                break;

            case InfoTypes.S:
                p.InfoS = (InfoS)info;
                break;

            case InfoTypes.T:
                p.InfoT = (InfoT)info;
                break;

            case InfoTypes.U:
                p.InfoU = (InfoU)info;
                break;

            case InfoTypes.V:
                p.InfoV = (InfoV)info;
                break;

            case InfoTypes.W:
                p.InfoW = (InfoW)info;
                break;

            case InfoTypes.X:
                p.InfoX = (InfoX)info;
                break;

            case InfoTypes.Y:
                p.InfoY = (InfoY)info;
                break;

            case InfoTypes.Z:
                p.InfoZ = (InfoZ)info;
                break;


        }

        return RunOnInfo(script_DELETE, no, scriptTimingType, p);
    }

    /// <summary>
    /// 番号をもとにスクリプトを実行する
    /// 戻りobj
    /// </summary>
    /// <returns></returns>
    public static object? RunDetail(int no, ScriptTimingTypes scriptTimingType, object value, PrisarixEntities context = null)
    {
        if (!Globals.IsUseScript || Globals.IsSafeMode)
        {
            return value;
        }

        var p = new GlobalParamsObject
        {
            Context = context,
            Value = value,
        };
        // No script object is passed, so only the timings RunOnInfo maps to the compiled instance
        // produce a result. On the default branch the null script makes the call throw, and
        // RunOnInfo logs that and returns null.
        return RunOnInfo(null, no, scriptTimingType, p);
    }

    /// <summary>
    /// Enterキー後の内容
    /// </summary>
    /// <param name="TermPosition"></param>
    /// <param name="para"></param>
    /// <returns></returns>
    public static string? Run2_DELETE(int TermPosition, GlobalParamsA_DELETE para)
    {
        try
        {
            // TermPosition indexes TermScriptsList_DELETE, and an index outside the list ends in
            // the catch below and a null result. para must be a GlobalParamsA_DELETE, because the
            // listed scripts were created with that globals type.
            ScriptState scriptState_DELETE = TermScriptsList_DELETE[TermPosition].CompiledScript.RunAsync(para).Result;
            return scriptState_DELETE.ReturnValue.ToString();
        }
        catch (CompilationErrorException e)
        {
            System.Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
        return null;
    }

    /// <summary>
    /// タイミングに応じて項目スクリプトを実行する
    /// </summary>
    /// <param name="script_DELETE"></param>
    /// <param name="no"></param>
    /// <param name="scriptTimingType"></param>
    /// <param name="para"></param>
    /// <returns></returns>
    public static object? RunOnInfo(Microsoft.CodeAnalysis.Scripting.Script script_DELETE, int no, ScriptTimingTypes scriptTimingType, GlobalParamsObject para)
    {
        try
        {
            switch (scriptTimingType)
            {
                // Term timings share one numbering: the key is no * 10 plus 1 for TermNew, 2 for
                // TermSet and 3 for TermGet, so term 7 uses 71, 72 and 73. These keys have to
                // match the numbers given to UserScriptsMain.SetTermScripts. The first access to
                // RunnableScriptsInstance compiles every registered script.
                case ScriptTimingTypes.TermNew:
                    return UserScriptsMain.Instance.RunnableScriptsInstance.RunTermScript(no * 10 + 1, para);
                case ScriptTimingTypes.TermSet:
                    return UserScriptsMain.Instance.RunnableScriptsInstance.RunTermScript(no * 10 + 2, para);
                case ScriptTimingTypes.TermGet:
                    return UserScriptsMain.Instance.RunnableScriptsInstance.RunTermScript(no * 10 + 3, para);
                // Display term and script item scripts use no unchanged. Their results are not
                // passed back and Total runs nothing, so these three timings always return null.
                case ScriptTimingTypes.DisplayTerm:
                    UserScriptsMain.Instance.RunnableScriptsInstance.RunDisplayTermScript(no, para);
                    return null;
                case ScriptTimingTypes.Total:
                    return null;
                case ScriptTimingTypes.ScriptItem:
                    UserScriptsMain.Instance.RunnableScriptsInstance.RunScriptItemScript(no, para);
                    return null;
                default:
                    // Any other timing runs the given script directly, with para as globals, and
                    // returns its value unconverted.
                    return script_DELETE.RunAsync(para).Result.ReturnValue;
            }
        }
        catch (CompilationErrorException e)
        {
            // In every failure case the error is logged and the method returns null.
            System.Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
        return null;
    }

    /// <summary>
    /// 項目詳細スクリプトを実行する
    /// </summary>
    /// <param name="DetailPosition"></param>
    /// <param name="para"></param>
    /// <returns></returns>
    public static string? Run3_DELETE(int DetailPosition, GlobalParamsA_DELETE para)
    {
        try
        {
            // DetailPosition indexes DetailScriptsList_DELETE. A bad index or a null return value
            // ends in a logged error and a null result.
            ScriptState scriptState_DELETE = DetailScriptsList_DELETE[DetailPosition].CompiledScript.RunAsync(para).Result;
            return scriptState_DELETE.ReturnValue.ToString();
        }
        catch (CompilationErrorException e)
        {
            System.Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e.Message);
        }
        return null;
    }

    /// <summary>
    /// グローバル値変数定義
    /// </summary>
    public class GlobalParams_DELETE
    {
        /// <summary>
        /// Prints four results for x and y. The division is integer division truncated toward zero,
        /// so 7 and 2 print 3, and y = 0 throws DivideByZeroException.
        /// </summary>
        public void Arithmetic(int x, int y)
        {
            System.Console.WriteLine(x + " plus " + y + " is " + (x + y) + ".");
            System.Console.WriteLine(x + " minus " + y + " is " + (x - y) + ".");
            System.Console.WriteLine(x + " multiplied by " + y + " is " + (x * y) + ".");
            System.Console.WriteLine(x + " devided by " + y + " is " + (x / y) + ".");
        }

        /// <summary>
        /// Returns the Euclidean length of the vector (x, y); for 3 and 4 it returns 5.
        /// </summary>
        public double Length(double x, double y)
        {
            return System.Math.Sqrt(x * x + y * y);
        }
    }

    /// <summary>
    /// グローバル値変数定義TIのみ
    /// </summary>
    public class GlobalParamsA_DELETE
    {
        /// <summary>
        /// These are the globals seen by the snippets in the two _DELETE lists. RunDetail_DELETE
        /// fills InfoA or InfoB according to the record type.
        /// </summary>
        public PrisarixEntities Context;
        public InfoA InfoA;
        public InfoB InfoB;
        public string Value;
    }
}

/// <summary>
/// グローバル群情報定義
/// </summary>
public class GlobalParamsObject
{
    /// <summary>
    /// コンテキスト
    /// </summary>
    public PrisarixEntities Context;
    /// <summary>
    /// There is one field per Info record kind. Run&lt;T&gt; and RunDetail set at most one of them,
    /// so a script should read only the field for the record type it was written for.
    /// </summary>
    public InfoA InfoA;
    public InfoB InfoB;
    public InfoC InfoC;
    public InfoD InfoD;
    public InfoE InfoE;
    public InfoF InfoF;
    public InfoG InfoG;
    public InfoH InfoH;
    public InfoI InfoI;
    public InfoJ InfoJ;
    public InfoK InfoK;
    public InfoL InfoL;
    public InfoM InfoM;
    public InfoN InfoN;
    public InfoO InfoO;
    public InfoP InfoP;
    public InfoQ InfoQ;
    public InfoR InfoR;
    public InfoS InfoS;
    public InfoT InfoT;
    public InfoU InfoU;
    public InfoV InfoV;
    public InfoW InfoW;
    public InfoX InfoX;
    public InfoY InfoY;
    public InfoZ InfoZ;
    /// <summary>
    /// These two are set only by the RunDetail overload that takes a record; the other entry points
    /// leave them null.
    /// </summary>
    public ICombinationMain CombinationMain;
    public IInfoGridModel InfoGridModel;
    /// <summary>
    /// Value carries the caller's input into the script on every path. Object1 is set only by that
    /// RunDetail overload.
    /// </summary>
    public object Value;
    public object Object1;
}

/// <summary>
/// Globals for Total scripts, taken by the generated L methods in UserScriptsMain. Besides the Info
/// fields it carries a list of records in InfosList instead of a value.
/// </summary>
public class GlobalParamsInfoGrid
{
    public PrisarixEntities Context;
    public InfoA InfoA;
    public InfoB InfoB;
    public InfoC InfoC;
    public InfoD InfoD;
    public InfoE InfoE;
    public InfoF InfoF;
    public InfoG InfoG;
    public InfoH InfoH;
    public InfoI InfoI;
    public InfoJ InfoJ;
    public InfoK InfoK;
    public InfoL InfoL;
    public InfoM InfoM;
    public InfoN InfoN;
    public InfoO InfoO;
    public InfoP InfoP;
    public InfoQ InfoQ;
    public InfoR InfoR;
    public InfoS InfoS;
    public InfoT InfoT;
    public InfoU InfoU;
    public InfoV InfoV;
    public InfoW InfoW;
    public InfoX InfoX;
    public InfoY InfoY;
    public InfoZ InfoZ;
    public List<InfoInterface> InfosList;
}
