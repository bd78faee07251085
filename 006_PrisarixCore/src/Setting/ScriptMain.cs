using Prisarix.Core.Entity;
using System.Collections.Generic;
using System.Linq;

namespace Prisarix.Core.Setting;

/// <summary>
/// The script items that are enabled, by id. Their scripts are registered with UserScriptsMain,
/// which compiles them together with the other user scripts.
/// </summary>
public class ScriptMain : NotifyBase
{
    private Dictionary<int, ScriptItem> _scriptItemOfEnabledList = new();

    public Dictionary<int, ScriptItem> ScriptItemOfEnabledList
    {
        get => _scriptItemOfEnabledList;
        set => SetField(ref _scriptItemOfEnabledList, value);
    }

    public ScriptMain()
    {
    }

    /// <summary>
    /// スクリプトを読み込む
    /// </summary>
    public void Load()
    {
        using (var prisarix = new PrisarixEntities())
        {
            ScriptItemOfEnabledList = prisarix.ScriptItems.Where(x => x.IsEnabledScript).OrderBy(x => x.Order).ToDictionary(x => x.Id);
        }

        // Registering empties the script-item snippets and drops the compiled class, so the next
        // use compiles the scripts again.
        UserScriptsMain.Instance.ResetScriptItemVariables();
        if (Globals.IsSafeMode)
        {
            return;
        }
        foreach (var scriptItem in ScriptItemOfEnabledList.Values)
        {
            UserScriptsMain.Instance.SetScriptItemScripts(scriptItem.Id, scriptItem.Script);
        }
    }

    /// <summary>
    /// 再読み込みする
    /// </summary>
    public void Reload()
    {
        Load();
    }

    /// <summary>
    /// Compiles the user scripts now if they are not compiled yet.
    /// </summary>
    public void ReCompileUserScriptsIfCompiledScriptsIsNull()
    {
        _ = UserScriptsMain.Instance.RunnableScriptsInstance;
    }
}
