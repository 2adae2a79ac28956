using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// A Cloud program run from its loading screen (055's FrmLoading, linked into each edition), as its Main opens it
    /// once the trust check has passed, and worked as a user works it: the steps are a condition to wait for, then an
    /// action.
    /// </summary>
    internal static class LoadingScreen
    {
        public static Delegate Wait(Func<bool> until) { return until; }

        public static Delegate Do(Action action) { return action; }

        /// <summary>A step that answers Yes to the next message box when it asks this question (any other box is closed).</summary>
        public static Delegate Yes(string question) { return (Func<string, bool>)(msg => msg == question); }

        /// <summary>The steps in order, from single steps and runs of them (Offline, Login).</summary>
        public static Delegate[] Steps(params object[] parts)
        {
            return parts.SelectMany(p => p as Delegate[] ?? new[] { (Delegate)p }).ToArray();
        }

        /// <summary>The steps up to the program's login: no central service answers, so the cashier chooses 离线登录.</summary>
        public static Delegate[] Offline()
        {
            return new[]
            {
                Wait(() => Open<Form>("FrmLoading") != null && Field<Control>(Open<Form>("FrmLoading"), "btnIsLostNet").Visible),
                Do(() => ControlClick.Click(Field<Control>(Open<Form>("FrmLoading"), "btnIsLostNet"))),
            };
        }

        /// <summary>The login steps of the program's login screen TLogin: operator 1002 (password 123) of company 7.</summary>
        public static Delegate[] Login<TLogin>() where TLogin : Form
        {
            return new[]
            {
                Wait(() => Open<TLogin>() != null),
                Do(() =>
                {
                    TLogin login = Open<TLogin>();
                    Field<Control>(login, "txtstoreId").Text = "7";
                    Field<Control>(login, "txtUser").Text = "1002";
                    Field<Control>(login, "txtpwd").Text = "123";
                    ControlClick.Click(Field<Control>(login, "btnLogin"));
                }),
            };
        }

        /// <summary>Types into a box and presses Enter there, as the keyboard or the scanner does.</summary>
        public static void Enter(Control box, string text)
        {
            box.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
        }

        public static T Open<T>(string name = null) where T : Form
        {
            return Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible && (name == null || f.GetType().Name == name));
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the loading screen of the program (the assembly that holds it) in the trade its Main sets, on its own
        /// thread; a timer there takes the steps in turn, inside whichever modal screen is open. Each message box is
        /// noted in messages and closed (answered Yes when a Yes step waits for its question). At the end the screens
        /// close, the last opened first, one a tick; closing is handed each before it closes (to take away a sale
        /// screen's exit prompt, whose yes ends the process).
        /// </summary>
        public static void Run(Assembly program, PosTrade trade, List<string> messages, Action<Form> closing, params Delegate[] steps)
        {
            var queue = new Queue<Delegate>(steps);
            Exception error = null;
            // Main's hook: an exception on the screens' thread is logged and the screens go on.
            ThreadExceptionEventHandler logged = (sender, e) => Log.Error("ThreadException", e.Exception);
            var thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += logged;
                    SysPara.Trade = trade;
                    Background.SetBackground(trade);
                    Form loading = (Form)Activator.CreateInstance(program.GetType("MILELOR.Cloud.POS.FrmLoading", true));
                    var timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(90);
                    timer.Tick += delegate
                    {
                        FrmMessage3 box = Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault();
                        if (box != null)
                        {
                            messages.Add(box.msg);
                            Func<string, bool> yes = queue.Count > 0 ? queue.Peek() as Func<string, bool> : null;
                            if (yes != null && yes(box.msg))
                            {
                                queue.Dequeue();
                                box.DialogResult = DialogResult.Yes;
                            }
                            else box.Close();
                            return;
                        }
                        if (queue.Count == 0 || DateTime.Now > deadline)
                        {
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault();
                            if (last != loading)
                            {
                                closing(last);
                                last.Close();
                            }
                            else
                            {
                                timer.Stop();
                                Application.ExitThread();
                            }
                            return;
                        }
                        Delegate step = queue.Peek();
                        if (step is Func<bool>)
                        {
                            if (((Func<bool>)step)()) queue.Dequeue();
                        }
                        else if (step is Action)
                        {
                            // Outside the tick: Mono does not tick a timer again while its handler runs.
                            queue.Dequeue();
                            loading.BeginInvoke((Action)step);
                        }
                    };
                    timer.Start();
                    Application.Run(loading);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    Application.ThreadException -= logged;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Not an assertion: in a program's own domain its exception would not cross to the test's.
            if (!thread.Join(TimeSpan.FromSeconds(120))) throw new TimeoutException("the screens did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }

        /// <summary>Closing for a sale screen whose exit prompt is its field isShowDialog.</summary>
        public static void WithoutExitPrompt(Form screen)
        {
            FieldInfo prompt = screen.GetType().GetField("isShowDialog", BindingFlags.NonPublic | BindingFlags.Instance);
            if (prompt != null && prompt.FieldType == typeof(bool)) prompt.SetValue(screen, false);
        }
    }
}
