/*
 * Turns a C# expression over A and B into an ISpreadFormula. It pastes the expression into a class
 * template, compiles the result in memory with the CodeDOM C# compiler, and instantiates the
 * compiled class. It returns null when compilation reports anything.
 */
using System;

using System.Reflection;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.IO;

namespace BrareNex
{
    public class SpreadFormulaFactory
    {
        /// <summary>
        /// The {0} placeholder is replaced as plain text, so the formula must be an expression
        /// convertible to double, for example "A - 2*B".
        /// </summary>
        static string sSourceCode=
            "using System;"+
            "using System.Collections;"+
            "namespace BrareNex{" +
            "   public class SpreadFormula:BrareNex.ISpreadFormula"+
            "   {" +
            "      public double CalcItem(double A, double B)" +
            "      {" +
            "          return {0};" +
            "      }" +
            "   }" +
            "}";

        public static ISpreadFormula Build(string sFormula)
        {
            string slCode = sSourceCode.Replace("{0}", sFormula);

            CSharpCodeProvider icp = new CSharpCodeProvider();
            ICodeCompiler ic = icp.CreateCompiler();
            CompilerParameters cp = new CompilerParameters();

            cp.GenerateExecutable = false;
            cp.IncludeDebugInformation = false;
            cp.GenerateInMemory = true;

            string codeDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The template implements BrareNex.ISpreadFormula, so the compiler needs this DLL from
            // the running assembly's folder.
            cp.ReferencedAssemblies.Add(Path.Combine(codeDirectory, "BrareNex.DataFeeder.Interface.dll"));

            CompilerResults cr = ic.CompileAssemblyFromSource(cp, slCode);

            // Errors also lists warnings, so any diagnostic gives null, and the diagnostic text is
            // not passed on.
            if (cr.Errors.Count > 0)
            {
                return null;
            }
            else
            {
                return (ISpreadFormula)cr.CompiledAssembly.CreateInstance("BrareNex.SpreadFormula");
            }
        }
    }
}
