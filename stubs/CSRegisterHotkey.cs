// Stand-in for the CSRegisterHotkey library, which no registry serves. X11 has no RegisterHotKey:
// this one raises HotKeyPressed when the combination is pressed in one of the program's own
// windows, through a message filter on the UI thread, until it is disposed.
namespace CSRegisterHotkey;

[Flags]
public enum KeyModifiers
{
    None = 0,
    Alt = 1,
    Control = 2,
    Shift = 4,
    Windows = 8
}

public class HotKeyRegister : IMessageFilter, IDisposable
{
    private const int WM_KEYDOWN = 0x100;
    private const int WM_SYSKEYDOWN = 0x104;
    private readonly Keys keyData;

    public event EventHandler? HotKeyPressed;

    public HotKeyRegister(IntPtr windowHandle, int id, KeyModifiers modifiers, Keys key)
    {
        keyData = key
            | (modifiers.HasFlag(KeyModifiers.Alt) ? Keys.Alt : Keys.None)
            | (modifiers.HasFlag(KeyModifiers.Control) ? Keys.Control : Keys.None)
            | (modifiers.HasFlag(KeyModifiers.Shift) ? Keys.Shift : Keys.None);
        Application.AddMessageFilter(this);
    }

    /// <summary>
    /// A function key, or any other key but a modifier key with Ctrl, Alt or Shift.
    /// </summary>
    public static bool IsValid(Keys keyData)
    {
        Keys key = keyData & Keys.KeyCode;
        if (key is >= Keys.F1 and <= Keys.F24) return true;
        if (key is Keys.None or Keys.ShiftKey or Keys.ControlKey or Keys.Menu or Keys.LWin or Keys.RWin
            or Keys.LShiftKey or Keys.RShiftKey or Keys.LControlKey or Keys.RControlKey or Keys.LMenu or Keys.RMenu) return false;
        return (keyData & (Keys.Control | Keys.Alt | Keys.Shift)) != Keys.None;
    }

    /// <summary>
    /// The text of KeysConverter, which a binding parses back to the same Keys.
    /// </summary>
    public static string KeydataToString(Keys keyData) => new KeysConverter().ConvertToString(keyData)!;

    public static (KeyModifiers, Keys) SplitKey(Keys keyData)
    {
        KeyModifiers modifiers = KeyModifiers.None;
        if (keyData.HasFlag(Keys.Alt)) modifiers |= KeyModifiers.Alt;
        if (keyData.HasFlag(Keys.Control)) modifiers |= KeyModifiers.Control;
        if (keyData.HasFlag(Keys.Shift)) modifiers |= KeyModifiers.Shift;
        return (modifiers, keyData & Keys.KeyCode);
    }

    public bool PreFilterMessage(ref Message m)
    {
        if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
            && ((Keys)(int)m.WParam.ToInt64() | Control.ModifierKeys) == keyData)
        {
            HotKeyPressed?.Invoke(this, EventArgs.Empty);
            return true;
        }
        return false;
    }

    public void Dispose() => Application.RemoveMessageFilter(this);
}
