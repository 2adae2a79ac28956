using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.DBUtility;
using MILELOR.Food.ControlEx;
using MySql.Data.MySqlClient;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// Runs a Food POS screen on its own UI thread as a user works it: a timer there takes the steps in turn (a
    /// condition to wait for, then an action), inside whichever modal dialog is open; the message boxes the
    /// screens show are read and closed. Also reads and enters rows on the Food POS server's database.
    /// </summary>
    internal sealed class ScreenSteps
    {
        private readonly Queue<KeyValuePair<string, Delegate>> steps = new Queue<KeyValuePair<string, Delegate>>();
        public readonly List<string> Messages = new List<string>();

        /// <summary>The text of a message box the screens show (null for any other form): Food's MessageBoxEx unless set.</summary>
        public Func<Form, string> MessageText = f => f is MessageBoxEx ? Field<Control>(f, "lblMsg").Text : null;

        public ScreenSteps Wait(string what, Func<bool> until)
        {
            steps.Enqueue(new KeyValuePair<string, Delegate>(what, until));
            return this;
        }

        public ScreenSteps Do(string what, Action action)
        {
            steps.Enqueue(new KeyValuePair<string, Delegate>(what, action));
            return this;
        }

        /// <summary>
        /// Opens the screen (on the UI thread) and takes the steps; fails at the step that does not come. A table's
        /// checkout with its settings saved twice takes about 100 s here and half as long again on a busier machine.
        /// </summary>
        public void Run(Func<Form> open, int seconds = 210)
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    Form screen = open();
                    WinTimer timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(seconds);
                    timer.Tick += delegate { Tick(screen, ref deadline); };
                    // Started before the screen shows: the steps go on inside a dialog that its Load opens.
                    timer.Start();
                    Application.Run(screen);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    quitWindow.Dispose();
                    done.Set();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(done.Wait(TimeSpan.FromSeconds(seconds + 60)), "the screens did not close; at: " + (steps.Count > 0 ? steps.Peek().Key : "the end"));
            if (error != null)
                throw new Exception(error.Message + "; messages: " + string.Join(" | ", Messages), error);
        }

        private Exception error;
        private readonly ManualResetEventSlim done = new ManualResetEventSlim();
        private bool exited;
        private readonly Control quitWindow = new Control();

        private void Tick(Form screen, ref DateTime deadline)
        {
            // Still ticking after the quit: under Mono, an Application.Exit the program called inside nested dialogs
            // disposes them and ends only the innermost message loop; each outer one waits for a quit posted to its
            // disposed dialog's window, which never comes. A loop left running reads the X events of the next screens
            // (one display for the process), and a screen that waits for its own event (a scroll does) then hangs, or
            // the process ends. So each tick posts a quit (WM_QUIT) to a window of this thread, which ends one more
            // loop, until the thread's own ends.
            if (exited)
            {
                Type xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
                Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
                xplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { quitWindow.Handle, Enum.ToObject(msg, 0x12), IntPtr.Zero, IntPtr.Zero });
                return;
            }
            try
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && MessageText(f) != null);
                if (box != null)
                {
                    Messages.Add(MessageText(box));
                    box.DialogResult = DialogResult.OK;
                    return;
                }
                if (steps.Count == 0 || DateTime.Now > deadline)
                {
                    if (steps.Count > 0)
                        error = new TimeoutException("waiting for: " + steps.Peek().Key + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                    // The dialogs close one a tick, the innermost first, so each modal loop ends before the next closes.
                    deadline = DateTime.MaxValue;
                    steps.Clear();
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.TopLevel);
                    if (top != null)
                    {
                        top.Close();
                        return;
                    }
                    exited = true;
                    Application.ExitThread();
                    return;
                }
                KeyValuePair<string, Delegate> step = steps.Peek();
                Func<bool> until = step.Value as Func<bool>;
                if (until != null)
                {
                    if (until())
                        steps.Dequeue();
                }
                else
                {
                    // Outside the tick: an action may open a modal dialog, inside which the steps go on.
                    steps.Dequeue();
                    Action action = (Action)step.Value;
                    screen.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            action();
                        }
                        catch (Exception ex)
                        {
                            error = error ?? new Exception(step.Key + ": " + ex.Message, ex);
                            steps.Clear();
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                error = error ?? ex;
                steps.Clear();
            }
        }

        /// <summary>The open dialog of that class (by name: many of the program's dialogs are internal).</summary>
        public static Form Open(string className)
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == className);
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>Runs SQL with its values as parameters (@p0, @p1, ...) on the server's database.</summary>
        public static void Sql(string sql, params object[] values)
        {
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString, sql, Parameters(values));
        }

        public static DataTable Query(string sql, params object[] values)
        {
            return MySqlHelper.ExecuteDataset(PubConstant.ConnectionString, sql, Parameters(values)).Tables[0];
        }

        private static MySqlParameter[] Parameters(object[] values)
        {
            return values.Select((v, i) => new MySqlParameter("@p" + i, v)).ToArray();
        }
    }
}
