/*
 * Holds one pay-display amount, which starts at -1024 unless a caller assigns another value.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Control
{
    public class NewOrderParmeter
    {
        public Decimal PayDisplay { get; set; } = -1024;
    }
}
