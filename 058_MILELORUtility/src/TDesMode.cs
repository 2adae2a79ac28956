/*
 * Chooses between two directions, encrypting as 0 and decrypting as 1.
 */
using System.Security.Cryptography;

namespace MILELOR.Utility
{
    internal enum TDesMode
    {
        //加密(encry)；
        dmEncry = 0,
        //解密(decry)；
        dmDecry = 1
    }
}
