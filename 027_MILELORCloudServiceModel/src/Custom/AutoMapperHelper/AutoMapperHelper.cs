/*
 * Extension method that maps any reference-type object to another class through AutoMapper; the
 * first call builds a single shared configuration from AutoMapperProfile, and later calls reuse
 * it.
 */
using AutoMapper;

namespace MILELOR.Cloud.ServiceModel.Custom.AutoMapperHelper
{
	public static class AutoMapperHelper
	{
		private static MapperConfiguration config;

		public static Tto MapTo<Tfrom, Tto>(this Tfrom tfrom)
		where Tfrom : class
		where Tto : class
		{
			bool flag = AutoMapperHelper.config == null;
			if (flag)
			{
				AutoMapperHelper.config = new MapperConfiguration(delegate(IMapperConfigurationExpression x)
				{
					x.AddProfile(new AutoMapperProfile());
				});
			}
			// A fresh Mapper is built on each call, but every one reads the same cached
			// configuration.
			Mapper mapper = new Mapper(AutoMapperHelper.config);
			return mapper.Map<Tfrom, Tto>(tfrom);
		}
	}
}
