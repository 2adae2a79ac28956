/*
 * Abstract base giving derived types such as posYCData one integer DataClearVerion.
 */
namespace MILELOR.Cloud.POS.Model
{
	public abstract class updata
	{
		public int DataClearVerion
		{
			get;
			set;
		}
	}
}
