/*
 * Runs a script on regex matches, a value and the input.
 */
using System.Text.RegularExpressions;

namespace DraroNex;

public interface IScript<TReturn>
{
    Task<TReturn> Run(MatchCollection matches, Match firstMatch, string value, IInput input);
}
