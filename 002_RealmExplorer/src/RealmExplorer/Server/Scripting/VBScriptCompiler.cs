/*
 * Compiles every .vb file under the chosen subfolders of the Scripts folder beside the running
 * assembly into one assembly, with the framework and game libraries referenced. LoadScripts
 * gathers the files and returns null when there are none. Otherwise it compiles them with debug
 * information, logs each compiler error and any compiler output, and returns the results so the
 * caller can check them.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.VisualBasic;
using RealmExplorer.Utilities;

namespace RealmExplorer.Server.Scripting
{
	public class VBScriptCompiler : IScriptCompiler
	{
		
		
		public VBScriptCompiler ()
		{
		}
		
		/// <summary>
		/// Names are relative to Scripts next to the executing assembly, and nested folders are
		/// searched too. There is no catch here, so a missing folder throws out of LoadScripts
		/// before anything is compiled.
		/// </summary>
		private List<string> GetScriptFiles(IEnumerable<string> compilationDirectories)
		{
			var scriptFiles = new List<string>();
			
			string basePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Scripts");
			
			foreach(var compilationDirectory in compilationDirectories)
				scriptFiles.AddRange(Directory.GetFiles(Path.Combine(basePath, compilationDirectory), 
				                                   "*.vb", SearchOption.AllDirectories));
			
			
			return scriptFiles;			
		}
		
		private System.CodeDom.Compiler.CompilerResults CompileScript(string[] filePaths)
		{
			// Asks the provider for the v3.5 Visual Basic compiler.
			var codeDom = new VBCodeProvider(new Dictionary<string, string> { { "CompilerVersion", "v3.5" } });
			//compilerparams
			var compilerParams = new CompilerParameters
			{
				GenerateExecutable = false,
				GenerateInMemory = false,
				IncludeDebugInformation = true,
				CompilerOptions = "/optimize /nologo"
			};
			
			// Scripts are built against RealmExplorer.dll, RealmExplorer.Server.dll, Artemis.dll
			// and UnityEngine.dll, all taken from the running assembly's folder.
			string realmExplorerPath =
						Path.Combine(
							Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
								"RealmExplorer.dll");
			
			compilerParams.ReferencedAssemblies.Add(realmExplorerPath);
			compilerParams.ReferencedAssemblies.Add("System.dll");
			compilerParams.ReferencedAssemblies.Add("System.Core.dll");
			compilerParams.ReferencedAssemblies.Add("System.Data.dll");
			compilerParams.ReferencedAssemblies.Add("System.Data.DataSetExtensions.dll");
			compilerParams.ReferencedAssemblies.Add("System.Xml.dll");
			compilerParams.ReferencedAssemblies.Add("System.Xml.Linq.dll");
			compilerParams.ReferencedAssemblies.Add(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Artemis.dll"));
			compilerParams.ReferencedAssemblies.Add(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "RealmExplorer.Server.dll"));
			compilerParams.ReferencedAssemblies.Add(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "UnityEngine.dll"));
				
			//compile
			return codeDom.CompileAssemblyFromFile(compilerParams, filePaths);
		}
		
		public System.CodeDom.Compiler.CompilerResults LoadScripts(IEnumerable<string> compilationDirectories)
		{
			var scriptFiles = GetScriptFiles(compilationDirectories);		
			
			// Null means there were no .vb files; callers must handle it apart from a failed
			// build.
			if (scriptFiles == null || scriptFiles.Count == 0)
				return null;
		
			var compileResult = CompileScript(scriptFiles.ToArray());
			var errorString = new System.Text.StringBuilder();
			// Each error is logged on one line as file(line,column): number: text.
			foreach(CompilerError error in compileResult.Errors)
			{
				errorString.AppendLine(string.Format("{0}({1},{2}): {3}: {4}",
						error.FileName, error.Line, error.Column, error.ErrorNumber, error.ErrorText));
			}
			
			if (errorString.Length > 0)
				Logger.Log(String.Format("Error loading script\r\n{0}", errorString.ToString()));
			
			var info = new System.Text.StringBuilder();
			foreach (var o in compileResult.Output)
				info.AppendLine(o);
			
			if (info.Length > 0)
				Logger.Log(String.Format("VB.NET Script Compiler Results\r\n{0}", info.ToString()));
			else
				Logger.Log(String.Format("VB.NET Script Compiler Compiled {0} scripts!", scriptFiles.Count));
			
			// Returned even when errors were logged, so the caller decides whether the assembly
			// can be used.
			return compileResult;
		}
	}
}
