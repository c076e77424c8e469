using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace _232key_Pro.Tests;

/// <summary>
/// One UI thread for all tests, with a message loop and Program's ThreadException handler, as
/// Program.Main sets them up. Message boxes are closed as they open and their texts kept.
/// </summary>
internal static class Ui
{
    private static readonly SynchronizationContext Context;
    public static readonly List<string> Dialogs = [];
    /// <summary>
    /// The answer given to the next message boxes.
    /// </summary>
    public static DialogResult Answer = DialogResult.No;

    static Ui()
    {
        using ManualResetEventSlim ready = new();
        SynchronizationContext? context = null;
        Thread thread = new(() =>
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => Call(typeof(Program), "Application_ThreadException", s, e);
            context = new WindowsFormsSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            System.Windows.Forms.Timer timer = new() { Interval = 100 };
            timer.Tick += (s, e) => CloseMessageBoxes();
            timer.Start();
            ready.Set();
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        ready.Wait();
        Context = context!;
    }

    private static void CloseMessageBoxes()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (form.GetType().Name != "MessageBoxForm") continue;
            lock (Dialogs) Dialogs.Add(form.Text + ": " + Get(form, "msgbox_text"));
            form.DialogResult = Answer;
        }
    }

    public static Task Run(Func<Task> body)
    {
        TaskCompletionSource<bool> done = new();
        Context.Post(async _ =>
        {
            try
            {
                await body();
                done.SetResult(true);
            }
            catch (Exception ex)
            {
                done.SetException(ex);
            }
        }, null);
        return done.Task;
    }

    public static Task Run(Action body) => Run(() => { body(); return Task.CompletedTask; });

    /// <summary>
    /// Waits, with the message loop running, until the condition holds.
    /// </summary>
    public static async Task Until(Func<bool> condition, int milliseconds = 15000)
    {
        for (int waited = 0; !condition(); waited += 50)
        {
            if (waited > milliseconds) throw new TimeoutException("Condition not met in time");
            await Task.Delay(50);
        }
    }

    public static object? Get(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.GetValue(target);

    public static void Set(object target, string field, object? value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)!.SetValue(target, value);

    public static T Get<T>(object target, string field) => (T)Get(target, field)!;

    public static object? Call(object target, string method, params object?[] args)
    {
        Type type = target as Type ?? target.GetType();
        return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)!
            .Invoke(target is Type ? null : target, args);
    }

    /// <summary>
    /// Puts the settings back to their defaults through the Settings tab's Reset button.
    /// </summary>
    public static void ResetSettings(Form1 form)
    {
        Get<TabControl>(form, "TabControl").SelectedTab = Get<TabPage>(form, "SettingsTab");
        Answer = DialogResult.Yes;
        Get<Button>(form, "ResetSettingButton").PerformClick();
        Answer = DialogResult.No;
    }

    private static Form1? main;

    /// <summary>
    /// The shown main window, made as Program.Main makes it, with Program's field pointing at it.
    /// Like the program, the tests share one: every window binds itself to the settings for the
    /// life of the process.
    /// </summary>
    public static async Task<Form1> ShowForm1()
    {
        if (main is { IsDisposed: false }) return main;
        main = new("/tmp/user.config", string.Empty);
        typeof(Program).GetField("form", BindingFlags.Static | BindingFlags.NonPublic)!.SetValue(null, main);
        main.Show();
        await Until(() => Get<bool>(main, "componentsInitialized"));
        return main;
    }
}
