/*
 * Fetches merged service types and merged express templates by posting JSON with empty filters
 * through the shared DataRequestNew client. Each query returns the response data when the status
 * is "success" and an empty list otherwise.
 */
using System.Collections.Generic;
using Common;
using Newtonsoft.Json;
using SMS.Base.Models;

namespace SMS.Base
{
    /// <summary>
    /// 数据访问
    /// </summary>
    public class DataProvider
    {
        /// <summary>
        /// 查询合并后所有服务方式
        /// </summary>
        /// <returns></returns>
        public static List<MergedServiceTypeListModel> QueryMergedServiceTypeList()
        {
            string param = JsonConvert.SerializeObject(new
            {
                KeyWords = ""
            });
            // The first call here creates DataRequestNew, so the ServiceControl.Url resource must
            // be resolvable by this point.
            var ret = DataAccess.DataRequestNew.Post<List<MergedServiceTypeListModel>>("/OrderSmsService/mergedServiceTypeQuery", param, 300000);
            // A null response or any status other than exactly "success" (ordinal, case-sensitive)
            // yields a new empty list, so a failed call reads as no rows rather than an exception.
            if (ret != null && "success".Equals(ret.Status))
            {
                return ret.Data;
            }
            else
            {
                return new List<MergedServiceTypeListModel>();
            }
        }

        /// <summary>
        /// 查询合并后所有快递公司模板
        /// </summary>
        /// <returns></returns>
        public static List<MergedExpressModelListModel> QueryMergedExpressModelList()
        {
            string param = JsonConvert.SerializeObject(new
            {
                TenantCode = "",
                KeyWords = "",
                NewFlag = false,
                LogFlag = false
            });
            var ret = DataAccess.DataRequestNew.Post<List<MergedExpressModelListModel>>("/OrderSmsService/mergedExpressModelQuery", param, 300000);
            if (ret != null && "success".Equals(ret.Status))
            {
                return ret.Data;
            }
            else
            {
                return new List<MergedExpressModelListModel>();
            }
        }
    }
}
