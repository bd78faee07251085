/*
 * Keeps one shared instance that gathers user scripts as text, compiles them all at once into one
 * generated class, and serves the compiled object through RunnableScriptsInstance. Each Set method
 * appends a switch arm and a static method to a pair of StringBuilders. The first read of
 * RunnableScriptsInstance after construction or after a Reset call compiles the current text and
 * caches the result. A Reset call clears the cached instance together with its group's builders,
 * so that group's scripts have to be registered again before the next read. TryScript compiles a
 * single snippet inside a stub class to check it.
 */
using System.Text;
using System.Windows;
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;

namespace Prisarix.Core.Entity;

/// <summary>
/// シングルトン管理するスクリプト群
/// </summary>
public class UserScriptsMain : NotifyBase
{
    /// <summary>
    /// 自インスタンスを定義
    /// </summary>
    private static readonly UserScriptsMain instance = new();
    //全種類(Term、termSet、termGet、DisplayTerm)
    //スクリプトに存在しない場合、空の値、ナルメソッドを返す

    /// <summary>
    /// 自インスタンスを公開
    /// </summary>
    public static UserScriptsMain Instance => instance;

    /// <summary>
    /// スクリプトインスタンス保持プロパティ
    /// </summary>
    private IRunnable? _runnableScriptsInstance;

    /// <summary>
    /// スクリプトインスタンス保持プロパティ
    /// </summary>
    public IRunnable RunnableScriptsInstance
    {
        // Compiles on first read. If CompileScripts returns null, the field stays null and the
        // next read tries again.
        get
        {
            if (_runnableScriptsInstance == null)
            {
                _runnableScriptsInstance = CompileScripts();
            }
            return _runnableScriptsInstance;
        }
        set => SetField(ref _runnableScriptsInstance, value);
    }

    /// <summary>
    ///一連のスクリプトを登録する
    /// </summary>
    private readonly StringBuilder termSwitch = new();
    /// <summary>
    /// Each pair holds the switch arms and method bodies for one script group. The pairs grow only
    /// through the Set methods and are emptied only by the Reset methods, never by CompileScripts.
    /// </summary>
    private readonly StringBuilder termScripts = new();
    private readonly StringBuilder displayTermSwitch = new();
    private readonly StringBuilder displayTermScripts = new();
    private readonly StringBuilder totalSwitch = new();
    private readonly StringBuilder totalScripts = new();
    private readonly StringBuilder scriptItemSwitch = new();
    private readonly StringBuilder scriptItemScripts = new();

    public UserScriptsMain() 
    {

    }

    /// <summary>
    /// Clears only the term and total text, so display term and script item registrations survive
    /// and are compiled again in the next build.
    /// </summary>
    public void ResetTermTotalVariables()
    {
        // Dropping the instance first means the next read of RunnableScriptsInstance compiles
        // whatever is registered after this call.
        RunnableScriptsInstance = null!;

        // スクリプトのキャッシュをクリア
        termSwitch.Clear();
        termScripts.Clear();
        totalSwitch.Clear();
        totalScripts.Clear();
    }

    public void ResetDisplayTermsVariables()
    {
        RunnableScriptsInstance = null!;

        displayTermSwitch.Clear();
        displayTermScripts.Clear();
    }

    public void ResetScriptItemVariables()
    {
        RunnableScriptsInstance = null!;

        // スクリプトのキャッシュをクリア
        scriptItemSwitch.Clear();
        scriptItemScripts.Clear();
    }

    public void SetTermScripts(int termNoForScript, string scriptString)
    {
        // For key 52 and the body "return p.Value;" this appends the arm 52 => T52(para), and a
        // method T52 that returns p.Value. The body has to return a value because the method
        // returns object. Registering the same key twice defines T52 twice, and the whole build
        // fails.
        termSwitch.Append($"{termNoForScript} => T{termNoForScript}(para),");
        termScripts.Append($"public static object T{termNoForScript}(GlobalParamsObject p) {{ {scriptString} }}");
    }

    public void SetDisplayTermScripts(int displayTermId, string scriptString)
    {
        // Display scripts use case labels in a switch statement. The body gets a trailing
        // semicolon, so a last statement written without one still compiles.
        displayTermSwitch.Append($"case {displayTermId}: D{displayTermId}(para); break;");
        displayTermScripts.Append($"public static void D{displayTermId}(GlobalParamsObject p) {{ {scriptString} ;}}");
    }

    public void SetTotalScripts(int totalId, string scriptString)
    {
        totalSwitch.Append($"{totalId} => L{totalId}(para),");
        // Total methods take GlobalParamsInfoGrid instead of GlobalParamsObject.
        totalScripts.Append($"public static object L{totalId}(GlobalParamsInfoGrid p) {{ {scriptString} }}");
    }

    public void SetScriptItemScripts(int scriptItemId, string scriptString)
    {
        scriptItemSwitch.Append($"{scriptItemId} => S{scriptItemId}(para),");
        scriptItemScripts.Append($"public static object S{scriptItemId}(GlobalParamsObject p) {{ {scriptString} }}");
    }

    public IRunnable? CompileScripts()
    {
        // Doubled braces are literal braces in this interpolated string, and the builders are
        // inserted as plain text. The script ends by returning typeof(ScriptsAll), so the
        // generated class can be instantiated outside the script.
        var ascriptString = $@"
   public class ScriptsAll : IRunnable
{{
public object? RunTermScript(int no, GlobalParamsObject para)
    {{
        return no switch
        {{
{termSwitch}
            _ => null,
        }};
    }}

public void RunDisplayTermScript(int no, GlobalParamsObject para)
{{
    switch (no)
    {{
{displayTermSwitch}
    }}
}}

public object? RunTotalScript(int no, GlobalParamsInfoGrid para)
{{
    return no switch
    {{
{totalSwitch}
        _ => null,
    }};
}}

public object? RunScriptItemScript(int no, GlobalParamsObject para)
{{
    return no switch
    {{
{scriptItemSwitch}
        _ => null,
    }};
}}

{termScripts}

{displayTermScripts}

{totalScripts}

{scriptItemScripts}
}}
        return typeof(ScriptsAll);
        ";

        var scriptOptions = GetOptions();
        try
        {
            // Runs the script to get the Type it returns, then creates an instance with the
            // parameterless constructor. A compile error also shows a message box, while other
            // errors are only logged.
            return (IRunnable)Activator.CreateInstance((Type)CSharpScript.Create(ascriptString, scriptOptions).RunAsync().Result.ReturnValue);
        }
        catch (CompilationErrorException e)
        {
            Console.WriteLine(e.Message);
            MessageBox.Show("スクリプトのコンパイルに失敗しました。" + e.Message);
        }
        catch (System.Exception e)
        {
            Console.WriteLine(e.Message);
        }

        // This fallback has empty switches, so when the registered scripts fail to compile,
        // callers still get an IRunnable whose methods return null or do nothing.
        var noIntegratedScriptString = @"
public class ScriptsAll : IRunnable
{
public object? RunTermScript(int no, GlobalParamsObject para)
    {
    return no switch
    {
        _ => null,
    };
}

public void RunDisplayTermScript(int no, GlobalParamsObject para)
{
    switch (no)
    {
    }
}

public object? RunTotalScript(int no, GlobalParamsInfoGrid para)
{
    return no switch
    {
        _ => null,
    };
}

public object? RunScriptItemScript(int no, GlobalParamsObject para)
{
    return no switch
    {
        _ => null,
    };
}
}
return typeof(ScriptsAll);";

        try
        {
            return (IRunnable)Activator.CreateInstance((Type)CSharpScript.Create(noIntegratedScriptString, scriptOptions).RunAsync().Result.ReturnValue);
        }
        catch (CompilationErrorException e)
        {
            Console.WriteLine(e.Message);
        }
        catch (System.Exception e)
        {
            Console.WriteLine(e.Message);
        }
        // Null comes back only when even the fallback fails, and the property getter then retries
        // on its next read.
        return null;
    }

    public bool TryScript(string tryScript, ScriptTimingTypes scriptTimingType)
    {
        try
        {
            // Wraps the snippet in a method with the same signature the matching Set method
            // generates, so it is checked in the shape it will have once registered.
            var scriptCode = scriptTimingType switch
            {
                ScriptTimingTypes.TermNew or
                ScriptTimingTypes.TermSet or
                ScriptTimingTypes.TermGet => $"public static object TTest(GlobalParamsObject p) {{ {tryScript} }}",

                ScriptTimingTypes.DisplayTerm => $"public static void DTest(GlobalParamsObject p) {{ {tryScript} ;}}",

                ScriptTimingTypes.Total => $"public static object LTest(GlobalParamsInfoGrid p) {{ {tryScript} }}",

                ScriptTimingTypes.ScriptItem => $"public static object? STest(GlobalParamsObject p) {{ {tryScript} }}",

                _ => throw new ArgumentOutOfRangeException(nameof(scriptTimingType)),
            };

            var integratedScriptCode = @$"
public class ScriptsAll : IRunnable
{{
public object? RunTermScript(int no, GlobalParamsObject para){{return null;}}
public void RunDisplayTermScript(int no, GlobalParamsObject para){{}}
public object? RunTotalScript(int no, GlobalParamsInfoGrid para){{return null;}}
public object? RunScriptItemScript(int no, GlobalParamsObject para){{return null;}}
{scriptCode}
}}
return typeof(ScriptsAll);
";

            var scriptOptions = GetOptions();

            // Compiling and instantiating is the whole check, and the instance is discarded.
            _ = (IRunnable)Activator.CreateInstance((Type)CSharpScript.Create(
                code: integratedScriptCode,
                scriptOptions).RunAsync().Result.ReturnValue);

            // This method never returns false: any compile or run error is rethrown to the caller,
            // and an unknown timing throws ArgumentOutOfRangeException.
            return true;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>スクリプトオプションを取得</summary>
    private ScriptOptions GetOptions()
    {
        // assemblyをインポート
        var assembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(assembly => assembly.GetName().Name == "Prisarix.Utilities");

        // Every generated class is built with these imports and references. Prisarix.Utilities is
        // looked up among the loaded assemblies, and SingleOrDefault throws if more than one
        // loaded assembly has that name.
        var scriptOptions = ScriptOptions.Default
            .WithImports("System")
            .AddImports("System.Text")
            .AddImports("System.Windows")
            .AddImports("System.Linq")
            .AddImports("System.Collections.Generic")
            .AddImports("System.Text.RegularExpressions")
            .AddImports("Prisarix.Core")
            .AddImports("Prisarix.Core.Entity")
            .AddImports("Prisarix.Utilities") // スクリプトからGangesUtilityの静的メソッドを使う場合
            .AddImports("Microsoft.EntityFrameworkCore")
            .AddImports("Microsoft.EntityFrameworkCore.Migrations")
            .AddReferences(typeof(PrisarixEntities).Assembly)
            .AddReferences(assembly);

        // The Prisarix assembly must already be loaded for scripts to reference its types.
        var prisarixAssembly = AppDomain.CurrentDomain.GetAssemblies().SingleOrDefault(assembly => assembly.GetName().Name == "Prisarix");

        scriptOptions = scriptOptions.AddReferences(prisarixAssembly);

        return scriptOptions;
    }
}
