using System;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// Carries a checked state to event handlers. Without an argument, IsChecked stays false.
    /// </summary>
    public class CheckedEventArgs : EventArgs
    {
        /// <summary>
        /// 状态
        /// </summary>
        public bool IsChecked = false;

        /// <summary>
        /// 构造
        /// </summary>
        public CheckedEventArgs()
        {

        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="isChecked"></param>
        public CheckedEventArgs(bool isChecked)
        {
            this.IsChecked = isChecked;
        }
    }
}
