/*
 * Produces random integers in a half-open range from a cryptographic random source. GetRandomUInt
 * turns four random bytes from the provider into a uint. Next keeps drawing until the value falls
 * below the largest multiple of the range width, then reduces it and adds minValue.
 */
using System;
using System.Security.Cryptography;

namespace MILELOR.Mobile.BLL
{
  public class RandomGenerator
    {
        private readonly RNGCryptoServiceProvider csp;   

        public RandomGenerator()
        {
            csp = new RNGCryptoServiceProvider();          
        }

        public int Next(int minValue, int maxExclusiveValue)
        {
            if (minValue >= maxExclusiveValue)
                throw new ArgumentOutOfRangeException("minValue must be lower than maxExclusiveValue");
            long diff = (long)maxExclusiveValue - minValue;
            // Draws at or above the largest multiple of diff are rejected so that every residue is
            // equally likely. For example, 0 to 10 gives diff 10 and upperBound 4294967295/10*10 =
            // 4294967290, so the six values from 4294967290 to 4294967295 are redrawn.
            long upperBound = uint.MaxValue / diff * diff;

            uint ui;
            do
            {
                ui = GetRandomUInt();
            } while (ui >= upperBound);
            return (int)(minValue + (ui % diff));
        }

        public uint GetRandomUInt()
        {
            byte[] randomBytes = GenerateRandomBytes(sizeof(uint));          
            return BitConverter.ToUInt32(randomBytes, 0);        
        }       

        private byte[] GenerateRandomBytes(int bytesNumber)
        {
            byte[] buffer = new byte[bytesNumber];        
            csp.GetBytes(buffer);            
            return buffer;
        }
    }
}
