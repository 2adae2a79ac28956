// The loyalty partner stand-in's program: listens at the Address setting (http://127.0.0.1:8097/) with its data in
// the Data setting's file (partner.json beside the program when empty) until it is stopped.
using System;
using System.Configuration;
using System.IO;
using System.Threading;

namespace LoyaltyPartner
{
    public static class Program
    {
        public static void Main()
        {
            string address = ConfigurationManager.AppSettings["Address"] ?? "http://127.0.0.1:8097/";
            Start(address, string.IsNullOrEmpty(ConfigurationManager.AppSettings["Data"]) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "partner.json") : ConfigurationManager.AppSettings["Data"]);
            Console.WriteLine("[我店] partner stand-in: " + address);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Starts the stand-in (the tests start it through this too).</summary>
        public static Partner Start(string address, string dataFile)
        {
            return new Partner(address, dataFile);
        }
    }
}
