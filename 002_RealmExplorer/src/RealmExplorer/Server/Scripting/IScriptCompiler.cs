using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace RealmExplorer.Server.Scripting
{
    /// <summary>
    /// Compiles the script files of the given script folders into one assembly; null when there is
    /// nothing to compile.
    /// </summary>
    public interface IScriptCompiler
    {
        CompilerResults LoadScripts(IEnumerable<string> directories);
    }
}
