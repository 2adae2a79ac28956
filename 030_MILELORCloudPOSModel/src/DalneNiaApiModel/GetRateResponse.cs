/*
 * Response shape matching the shared envelope, but with data typed as RateModel, so the rate
 * arrives as a decimal.
 */
namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    public class GetRateResponse
    {
        public int code { get; set; }

        public string msg { get; set; }

        public RateModel data { get; set; }

        public bool success { get; set; }
    }

    public class RateModel
    {
        public string rateId { get; set; }

        public decimal rate { get; set; }
    }
}
