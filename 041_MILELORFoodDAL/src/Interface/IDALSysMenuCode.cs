/*
 * Declares station menu codes keyed by softid, branch, jh number, code type and menu type. It
 * covers list and single reads, delete, batch add and update, existence checks, counts and paged
 * reads. GetSysMenuSort, Sort and GetSysMenuCodeNo return int sort positions and code numbers, and
 * GetSysCodeGrant reads a grant string by code key.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL.Interface
{
    public interface IDALSysMenuCode
    {
        List<sys_menuCodeParam> SelectMenu(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort);

        sys_menuCodeParam SelectMenuS(int softid, string branch_no, string jh_no, string code_type, string menu_type, int sort);

        bool Delete(int softid, string branch_no, string jh_no, string code_no, string code_type, string menu_type);

        int GetSysMenuSort(int softId, string branchNo, string jhNo, string codeType, string menuType);

        int GetSysMenuCodeNo(int softId, string branchNo, string jhNo);

        bool Add(List<sys_menuCodeParam> models);

        bool Exists(sys_menuCodeParam param);

        bool AllExists(sys_menuCodeParam param);

        int count(sys_menuCodeParam param);

        bool Update(List<sys_menuCodeParam> models);

        bool Update(sys_menuCodeParam model);

        int Sort(int softid, string branch_jg, string jhNo, string code_type, string menu_type);

        string GetSysCodeGrant(int softId, string codeKey);

        /// <summary>
        /// The page size comes back through the out parameter alongside the returned list.
        /// </summary>
        List<sys_menuCodeParam> GetPageLst(sys_menuCodeParam condition, out int iPageSize);
    }
}
