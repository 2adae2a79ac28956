/*
 * Registers the AutoMapper type maps that AutoMapperHelper.MapTo builds its configuration from, so
 * any MapTo pair not declared here fails when mapped. The constructor calls Staff, VIP, System and
 * WMVIP in turn, and each only adds maps to this profile. Maps without ForMember rely on
 * AutoMapper pairing members by identical names, and ForMember covers pairs whose names differ.
 * ReverseMap also registers the opposite direction.
 */
using AutoMapper;
using MILELOR.Food.Model;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_Currency;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_System;
using MILELOR.Food.POS.ServiceModel.Staff.DTO_Staff;
using MILELOR.Food.POS.ServiceModel.WMVIP;

namespace MILELOR.Food.POS.ServiceModel.AutoMapperHelper
{
    /// <summary>
    /// 自动化类型转换配置
    /// </summary>
    public class AutoMapperProfile : Profile
    {
        public AutoMapperProfile()
        {
            //工作人员
            Staff();
            //会员
            VIP();
            //系统
            System();
            //外卖会员
            WMVIP();
        }

        private void Staff()
        {
            // Name matching only, so LoginDto members with no same-named source member keep their
            // default values.
            CreateMap<sys_operParam, LoginDto>();
            // Name matching alone would not pair pos_grant and pos_grant_val with sGrant and
            // sGrantValue, so both are mapped explicitly.
            CreateMap<LoginRep, sys_operParam>()
                .ForMember(x => x.sGrant, opts => opts.MapFrom(c => c.pos_grant))
                .ForMember(x => x.sGrantValue, opts => opts.MapFrom(c => c.pos_grant_val));
        }

        /// <summary>
        /// Adds no maps yet.
        /// </summary>
        private void VIP()
        {
          
        }

        private void System()
        {
            CreateMap<sys_systemParam, CurrencyTestNetDto>();
            // ReverseMap lets a SysValueDto be mapped back into sys_systemParam as well.
            CreateMap<sys_systemParam, SysValueDto>().ReverseMap();
        }

        private void WMVIP()
        {
            // mobile fills both vip_tel and vip_mobile. banlance, total_amount and points are
            // copied as stored, with no scaling. Members without a rule here still pair by name.
            CreateMap<WMVipInfo, vip_infoParam>()
                .ForMember(x => x.vip_no, opts => opts.MapFrom(c => c.card_no))
                .ForMember(x => x.viptype_no, opts => opts.MapFrom(c => c.type_no))
                .ForMember(x => x.viptype_name, opts => opts.MapFrom(c => c.type_name))
                .ForMember(x => x.vip_name, opts => opts.MapFrom(c => c.vip_name))
                .ForMember(x => x.vip_tel, opts => opts.MapFrom(c => c.mobile))
                .ForMember(x => x.vip_mobile, opts => opts.MapFrom(c => c.mobile))
                .ForMember(x => x.vip_sex, opts => opts.MapFrom(c => c.sex))
                .ForMember(x => x.birth_date, opts => opts.MapFrom(c => c.birthday))
                .ForMember(x => x.spare_amt, opts => opts.MapFrom(c => c.banlance))
                .ForMember(x => x.vip_totamt, opts => opts.MapFrom(c => c.total_amount))
                .ForMember(x => x.vip_integral, opts => opts.MapFrom(c => c.points))                
                .ForMember(x => x.vip_addr, opts => opts.MapFrom(c => c.address))
                .ReverseMap();
        }
    }
}
