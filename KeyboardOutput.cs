/*
 * Types each line's text as simulated keystrokes through Unmanaged. It validates the method string
 * once in the constructor, then picks the send function on every call; the async variant runs the
 * same call on the thread pool.
 */
using DraroNex;
using DraroNex.SettingsHelper;
using SmartluxKeyNet;

namespace _232key_Pro;

internal class KeyboardOutput : IOutput, IDisposable
{
	public string outputMethod;
	
	public KeyboardOutput(string outputMethod)
	{
		if (!OutputMethodSetting.IsValid(outputMethod))
		{
			throw new ArgumentException("OutputMethod " + outputMethod + " is not valid, see DraroNex.SettingsHelper.OutputMethodSetting");
		}
		this.outputMethod = outputMethod;
	}

	public void Dispose()
	{
	}
	
	public async Task OutputAsync(Line line)
	{
		switch (outputMethod)
		{
			case "gidei":
				await Task.Run(() => Unmanaged.SendStringGidei(line.Data)).ConfigureAwait(false);
				break;
			case "default":
			// Any value other than "gidei" uses SendString.
			default:
				await Task.Run(() => Unmanaged.SendString(line.Data)).ConfigureAwait(false);
				break;
		}
	}

	public void Output(Line line)
	{
		switch (outputMethod)
		{
			case "gidei":
				Unmanaged.SendStringGidei(line.Data);
				break;
			case "default":
			default:
				Unmanaged.SendString(line.Data);
				break;
		}
	}
}
