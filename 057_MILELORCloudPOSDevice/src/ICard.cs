using System;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Card reader contract. Connect must succeed before the other operations. Failures are
    /// reported through the returned Result, except FindCard, which only returns true or false.
    /// </summary>
    public interface ICard
    {

        /// <summary>
        /// Sets the communication port.
        /// </summary>
        /// <param name="cFlag">The c flag.</param>
        /// <param name="cPortType">Type of the c port.</param>
        /// <param name="cCheckPwd">The c check PWD.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="comNum">The COM num.</param>
        Result Connect(CardFlags cFlag, CardPortType cPortType, string cCheckPwd, int rate = 9600, int comNum = 1);

        /// <summary>
        /// Searches the card.
        /// </summary>
        bool FindCard();

        /// <summary>
        /// Reads the data.
        /// </summary>
        Result ReadData();

        /// <summary>
        /// Writes the data.
        /// </summary>
        /// <param name="data">The data.</param>
        Result WriteData(string data);

        /// <summary>
        /// Breaks the card op.
        /// </summary>
        Result BreakCardOp();

        /// <summary>
        /// Checks the PWD.
        /// </summary>
        /// <param name="pwd">The PWD.</param>
        Result CheckPwd(string pwd);

        /// <summary>
        /// Resets the PWD.
        /// </summary>
        /// <param name="pwd">The PWD.</param>
        Result ResetPwd(string pwd);

        /// <summary>
        /// Resets this instance.
        /// </summary>
        Result ReSet();

        /// <summary>
        /// Exits this instance.
        /// </summary>
        Result Exit();

    }
}
