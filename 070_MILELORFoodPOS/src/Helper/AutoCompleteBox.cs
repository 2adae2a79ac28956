/*
 * Shows a drop-down suggestion list under a TextBox or ComboBox and writes the chosen entry back
 * into that control. Bind attaches the list to one control at a time, places it just below that
 * control, and hooks the control's TextChanged, Leave and KeyUp events. Each text change calls the
 * supplied lookup, and the lookup's callback fills DataSource and then shows or hides the list.
 * Enter or a double-click in the list runs Complete, which writes the chosen part back while
 * IsUserChange is off so that no new search starts. When focus leaves both the control and the
 * list, Unbind removes the hooks and the message filter.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Helper
{
    /// <summary>
    /// 自动列表框 支持TextBox和ComboBox 输入文本自动进行搜索
    /// </summary>
    public class AutoCompleteBox : ListBox, IMessageFilter
    {
        /// <summary>
        /// Created once in the constructor and shared by Bind and Unbind, which add and remove
        /// these same instances on the target and on its ancestors.
        /// </summary>
        private EventHandler Texthander = null;
        private EventHandler Leavehander = null;
        private KeyEventHandler Keyuphander = null;
        private MouseEventHandler Parenthander = null;
        /// <summary>
        /// Lookup supplied to Bind. It receives the current text and a callback that must be
        /// invoked with the matching strings, either at once or later.
        /// </summary>
        private Action<string, Action<string[]>> Action;

        /// <summary>
        /// 绑定对象
        /// </summary>
        public Control Target { get; private set; }
        /// <summary>
        /// 最大显示数量
        /// </summary>
        public int MaxCount { get; set; }
        /// <summary>
        /// 显示当前索引的值
        /// </summary>
        public int ShowIndex { get; set; } = 0;
        /// <summary>
        /// 以此字符分割选择
        /// </summary>
        public char SplitChar { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public AutoCompleteBox()
        {
            // With the variable owner-draw mode, ListBox_MeasureItem sets each row's height and
            // ListBox_DrawItem paints it.
            DrawMode = DrawMode.OwnerDrawVariable;
            Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            FormattingEnabled = true;
            HorizontalScrollbar = true;
            ItemHeight = 15;
            Location = new Point(0, 0);
            Size = new Size(150, 115);
            DrawItem += ListBox_DrawItem;
            MeasureItem += ListBox_MeasureItem;
            // The Enter handler is attached to KeyDown, so completion happens when the key goes
            // down inside the list.
            KeyDown += ListBox_KeyUp;
            Leave += ListBox_Leave;
            MouseDoubleClick += ListBox_MouseDoubleClick;
            MouseEnter += ListBox_MouseEnter;
            MouseLeave += ListBox_MouseLeave;
            MouseMove += ListBox_MouseMove;
            // The list starts hidden. Display runs only once a lookup returns at least one match.
            Visible = false;
            Texthander = new EventHandler(Target_TextChanged);
            Leavehander = new EventHandler(Target_Leave);
            Keyuphander = new KeyEventHandler(Target_KeyUp);
            Parenthander = new MouseEventHandler(Parent_MouseClick);
        }

        private void Target_TextChanged(object sender, EventArgs e)
        {
            // A lookup starts only for user edits. Edits made before Bind, or by Complete itself
            // while IsUserChange is false, start none.
            if (Target == null || Action == null) return;
            if (!IsUserChange)
                return;
            string text = Target.Text;
            if (!string.IsNullOrEmpty(text))
            {
                // The lookup may answer on this thread or later from another one; the callback
                // below handles both cases.
                Action.Invoke(text, array =>
                {
                    Action callback = () =>
                    {
                        // A MaxCount of 0 or less means no limit. For example, MaxCount 10 with 25
                        // matches shows the first 10.
                        if (MaxCount > 0)
                        {
                            DataSource = array.Take(MaxCount).ToArray();
                        }
                        else
                        {
                            DataSource = array;
                        }
                        if (array != null && array.Length > 0)
                        {
                            Display();
                        }
                        else
                        {
                            Hidden();
                        }
                    };
                    // Off an STA thread, such as a thread-pool thread answering later, the update
                    // is queued to the UI thread with BeginInvoke. It is dropped if the target has
                    // no handle. On an STA thread it runs directly.
                    if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                    {
                        if (Target != null && Target.IsHandleCreated)
                        {
                            BeginInvoke(new Action(() => callback()));
                        }
                    }
                    else
                        callback();
                });
            }
            else
            {
                // Clearing the text hides the list without calling the lookup.
                Hidden();
            }
        }

        /// <summary>
        /// Set by the list's mouse events. While it is true, leaving the target does not close the
        /// list, so a click into the list can still complete the entry.
        /// </summary>
        private bool MouseIsOver = false;

        private void Target_Leave(object sender, EventArgs e)
        {
            if (Target == null)
                return;
            // The binding is released and the list hidden only when the pointer is off the list
            // and the target does not have focus.
            if (!MouseIsOver && !Target.Focused)
            {
                Unbind();
                Hidden();
            }
        }

        private void Target_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Alt || e.Control || e.Shift)
                return;
            if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && Visible)
            {
                // Moving focus into the list raises the target's Leave event. Forcing MouseIsOver
                // to true for that moment stops Target_Leave from unbinding and hiding; the real
                // value is then restored.
                bool isover = MouseIsOver;
                MouseIsOver = true;
                Focus();
                MouseIsOver = isover;
            }
        }

        /// <summary>
        /// Hooked by Bind onto each container above the target, so a click in one of them while the
        /// list is open moves focus into the list.
        /// </summary>
        private void Parent_MouseClick(object sender, EventArgs e)
        {
            if (Visible)
            {
                Focus();
            }
        }

        /// <summary>
        /// 显示列表
        /// </summary>
        public void Display()
        {
            // BringToFront keeps the list above the sibling controls it overlaps below the target.
            BringToFront();
            Visible = true;
        }
        /// <summary>
        /// 隐藏列表
        /// </summary>
        public void Hidden()
        {
            SendToBack();
            Visible = false;
        }

        /// <summary>
        /// 选中对象
        /// </summary>
        public void FocusTarget()
        {
            if (Target == null)
                return;
            Target.Focus();
            // Puts the caret after the last character, so further typing appends.
            if (Target is TextBox)
            {
                (Target as TextBox).SelectionStart = Target.Text.Length;
            }
            else if (Target is ComboBox)
            {
                (Target as ComboBox).SelectionStart = Target.Text.Length;
            }
        }

        /// <summary>
        /// Binding waits until the control gains focus, so one list can serve several controls and
        /// is rebound on each Enter. This overload wraps a synchronous lookup in the callback form.
        /// </summary>
        public void AutoComplete(Control c, Func<string, string[]> func)
        {
            AutoComplete(c, (text, action) =>
            {
                var array = func.Invoke(text);
                action.Invoke(array);
            });
        }
        public void AutoComplete(Control c, Action<string, Action<string[]>> action)
        {
            if (!(c is TextBox) && !(c is ComboBox))
            {
                throw new Exception("仅支持TextBox和ComboBox控件");
            }
            c.Enter += (s1, e1) =>
            {
                Bind(c, action);
            };
        }

        public void Bind(Control c, Func<string, string[]> func)
        {
            Bind(c, (text, Action) =>
            {
                var array = func.Invoke(text);
                Action(array);
            });
        }

        /// <summary>
        /// 绑定对象
        /// </summary>
        /// <param name="c">控件</param>
        /// <param name="action">处理函数</param>
        public void Bind(Control c, Action<string, Action<string[]>> action)
        {
            // Entering the control that is already bound keeps the current binding and lookup.
            if (Target != null && Target == c)
                return;
            if (!(c is TextBox) && !(c is ComboBox))
            {
                throw new Exception("仅支持TextBox和ComboBox控件");
            }
            // Only one control is bound at a time, so the previous one is released first.
            if (Target != null)
                Unbind();
            Target = c;
            Action = action;
            Control parent = Parent;
            Control parentC = c;
            int x = 0, y = 0;
            // Walks from the control up to the list's own parent, adding each Location to get the
            // control's position in the list's coordinates. It hooks a click handler on each
            // container it steps into. Example: a box at (10,5) inside a panel at (20,30) on the
            // list's parent gives x=30 and y=35.
            while (parent != null && parentC != null && !(parentC == parent))
            {
                x += parentC.Location.X;
                y += parentC.Location.Y;
                if (parentC.Parent == null)
                {
                    break;
                }
                else
                {
                    parentC = parentC.Parent;
                    parentC.MouseClick += Parenthander;
                }
            }
            // Places the list 3 pixels below the control. With a 21-pixel-high box, the example
            // above lands at (30,59). The width is the control's width plus 108.
            Location = new Point(x, y + c.Size.Height + 3);
            Size = new Size(c.Size.Width + 108, Size.Height);
            HorizontalScrollbar = true;
            //绑定事件
            c.TextChanged += Texthander;
            c.Leave += Leavehander;
            c.KeyUp += Keyuphander;
            Hidden();
            // Lets PreFilterMessage see key messages before the bound control does.
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// 解绑对象
        /// </summary>
        public void Unbind()
        {
            if (Target != null)
            {
                Target.TextChanged -= Texthander;
                Target.Leave -= Leavehander;
                Target.KeyUp -= Keyuphander;
                Control parent = Parent;
                Control parentC = Target;
                // Repeats Bind's walk to remove the same click handlers from each container.
                while (parent != null && parentC != null && !(parentC == parent))
                {
                    if (parentC.Parent == null)
                    {
                        break;
                    }
                    else
                    {
                        parentC = parentC.Parent;
                        parentC.MouseClick -= Parenthander;
                    }
                }
                Target = null;
                Application.RemoveMessageFilter(this);
            }
        }

        /// <summary>
        /// Cleared only around Complete's own write to Target.Text.
        /// </summary>
        private bool IsUserChange = true;

        /// <summary>
        /// 完成对象赋值
        /// </summary>
        public void Complete()
        {
            if (Target == null) return;
            // Only string items are written back. Any other item still refocuses the target and
            // hides the list.
            string text = SelectedItem as string;
            if (text != null)
            {
                IsUserChange = false;
                // Example: the item "A001|Cola" with SplitChar '|' and ShowIndex 1 writes "Cola".
                // With ShowIndex 5 there are only two parts, so the first part, "A001", is used.
                var arr = text.Split(SplitChar);
                if (arr.Length > ShowIndex)
                {
                    Target.Text = string.IsNullOrEmpty(arr[ShowIndex]) ? "" : arr[ShowIndex].Trim();
                }
                else
                {
                    Target.Text = string.IsNullOrEmpty(arr[0]) ? "" : arr[0].Trim();
                }
                IsUserChange = true;
            }
            FocusTarget();
            Hidden();
        }

        #region ListBox相关事件

        private void ListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Complete();
        }

        private void ListBox_MouseEnter(object sender, EventArgs e)
        {
            MouseIsOver = true;
        }
        private void ListBox_MouseLeave(object sender, EventArgs e)
        {
            MouseIsOver = false;
        }
        private void ListBox_MouseMove(object sender, MouseEventArgs e)
        {
            MouseIsOver = true;
        }

        private void ListBox_Leave(object sender, EventArgs e)
        {
            Target_Leave(Target, e);
        }

        private void ListBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Every row gets the fixed ItemHeight, so the variable draw mode still produces
            // uniform rows.
            e.ItemHeight = ItemHeight;
        }

        private void ListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            using (SolidBrush backBrush = new SolidBrush(e.BackColor))
            {
                e.Graphics.FillRectangle(backBrush, e.Bounds);
            }
            // Index is -1 when nothing valid is being drawn. Then only the background and the
            // focus rectangle are painted.
            if (e.Index >= 0 && Items.Count > 0)
            {
                using (StringFormat sf = new StringFormat())
                using (SolidBrush foreBrush = new SolidBrush(e.ForeColor))
                {
                    sf.LineAlignment = StringAlignment.Center;
                    string text = ((ListBox)sender).Items[e.Index].ToString();
                    e.Graphics.DrawString(text, e.Font, foreBrush, e.Bounds, sf);
                }
            }

            e.DrawFocusRectangle();
        }

        private void ListBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Alt || e.Control || e.Shift)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                Complete();
            }
        }

        #endregion

        public bool PreFilterMessage(ref Message m)
        {
            // Returning true swallows the message. Only WM_KEYDOWN messages for the two key codes
            // tested are swallowed, and only when they are aimed at the bound control. The filter
            // stays active whether or not the list is visible. Key-up messages pass through, so
            // Target_KeyUp still receives them.
            if (Target == null) return false;
            if (m.Msg == MsgIds.WM_KEYDOWN &&
                (((int)m.WParam & 0xffff) == 40 || ((int)m.WParam & 0xffff) == 38))
            {
                Control c = Control.FromChildHandle(m.HWnd);
                // FromChildHandle also matches a child window inside the target, such as a
                // ComboBox's edit box.
                if (m.HWnd == Target.Handle || c == Target)
                {
                    return true;
                }
            }
            return false;
        }

    }

    /// <summary>
    /// Windows message id that PreFilterMessage compares against.
    /// </summary>
    public sealed class MsgIds
    {
        public const int WM_KEYDOWN = 0x0100;
    }
}
