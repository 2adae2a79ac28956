/*
 * Records a POS exception entry through one DalPosException created with the object, and Insert is
 * the only working operation. Failures come back as bResult false with the message and are not
 * logged. The other operations throw NotImplementedException.
 */
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL.System
{
   public class BizPosException:IBase<pos_exceptionParam,BizResult>
    {
       /// <summary>
       /// Unlike the other business classes here, this data layer is fixed for the object's
       /// lifetime and does not follow the ISaliSrv flag.
       /// </summary>
       DalPosException dal = new DalPosException();
       public override BizResult Insert(pos_exceptionParam condition)
       {
          BizResult result = new BizResult();
          try
          {
              dal.Add(condition);
              result.bResult = true;
          }
          catch (Exception err)
          {
              result.bResult = false;
              result.errMsg = err.Message;
          }
          return result;
       }

       public override BizResult Delete(pos_exceptionParam condition)
       {
           throw new NotImplementedException();
       }

       public override BizResult Update(pos_exceptionParam condition)
       {
           throw new NotImplementedException();
       }

       public override BizResult Approve(pos_exceptionParam condition)
       {
           throw new NotImplementedException();
       }

       public override PageQueryResult<pos_exceptionParam> GetPageLst(pos_exceptionParam condition)
       {
           throw new NotImplementedException();
       }
    }
}
