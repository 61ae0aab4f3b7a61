/*
 * Declares a sealed class whose static Insert takes a list of PreFactorMasterVasetModel items; its
 * body holds no statements.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Inventory.Data;
using MySql.Data.MySqlClient;

namespace WebShopSync
{
    public sealed class PreFactorMasterVasetDAL
    {
        public static void Insert(List<PreFactorMasterVasetModel> lstPreFactor)
        {
        }
    }
}
