/*
 * Compiles a C# script once at construction and evaluates it on demand, returning its string
 * result. The script sees the members of a Globals object as top-level variables. One Run overload
 * passes a fresh Globals with only value and input set; the other fills a single shared static
 * instance with regex matches and numeric parses of the value.
 */
using Microsoft.CodeAnalysis.CSharp.Scripting;
using Microsoft.CodeAnalysis.Scripting;
using System.Text.RegularExpressions;
using DraroNex;
using System.Linq;
using System.Threading.Tasks;

namespace PribeNo
{
    public class ScriptingHost : IScript<string>
    {
        Script<string> script = null;
        public class Globals
        {
            public string value = null;
            public double? valueDouble = null;
            public decimal? valueDecimal = null;
            public IInput input = null;
            public MatchCollection allMatches = null;
            public Match firstMatch = null;
            public EventLogUpdater eventLogUpdater = null;

            /// <summary>
            /// Static, so values a script writes here stay readable in later runs and from other
            /// ScriptingHost instances.
            /// </summary>
            public static bool[] Bools = new bool[10];
            public static int[] Ints = new int[10];
            public static double[] Doubles = new double[10];
            public static string[] Strings = new string[10];
            public static decimal[] Decimals = new decimal[10];

            public const char ESC = (char)27;
        }

        public static Globals GlobalsInstance { get; } = new Globals();

        public ScriptingHost(string code)
        {
            script = CSharpScript.Create<string>(code, ScriptOptions.Default
                .WithReferences(typeof(NumberFormatter).Assembly,
                                typeof(Processor).Assembly,
                                typeof(Enumerable).Assembly,
                                typeof(Match).Assembly
                ),
                                typeof(Globals)
            );
            // Compiling in the constructor moves the compilation cost out of the first Run.
            script.Compile();
        }

        public async Task<string> Run(string value, IInput input)
        {
            var result = await script.RunAsync(new Globals() { value = value, input = input });
            return result.ReturnValue;
        }

        public async Task<string> Run(MatchCollection allMatches, Match firstMatch, string value, IInput input)
        {
            // The shared instance is reused, so fields set by an earlier call stay visible, and
            // overlapping runs see each other's inputs.
            GlobalsInstance.allMatches = allMatches;
            GlobalsInstance.firstMatch = firstMatch;
            GlobalsInstance.value = value;
            GlobalsInstance.valueDouble = DraroNex.Utility.ToDouble(value);
            GlobalsInstance.valueDecimal = DraroNex.Utility.ToDecimal(value);
            GlobalsInstance.input = input;
            var result = await script.RunAsync(GlobalsInstance);
            return result.ReturnValue;
        }
    }
}
