/*
 * Reads items flagged SaleInternet = 1 from tblKala together with their latest branch price,
 * discount or stock, and writes web shop ids back to tblKala or inserts new items. Each method
 * takes a command from DpaConnectionManager, builds its SQL text, binds parameters and closes the
 * connection when done. Readers map rows to WooKalaModel through the two converters, which differ
 * only in filling Price or Quantity. In the price queries, ISNULL returns WebShopID and PWebShopID
 * as 0 when they are NULL in the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient; 
using DPA.CommonLibrary;

using WebShopSync.Model;

namespace WebShopSync.DataAccess
{
    public sealed class WooKalaDAL
    {

        #region Convertors

        /// <summary>
        /// Needs the columns GkalaID, KalaNo, KalaName, KalaDesc2, Price, WebShopID and PWebShopID
        /// in the reader, so the SELECT lists of the price queries must keep these names.
        /// </summary>
        static WooKalaModel ConvertRowToObjectWithPrice(IDataReader dr)
        {
            WooKalaModel temp = new WooKalaModel();
            temp.GKalaID = dr["GkalaID"].ToString().ToGuid();
            temp.KalaNo = dr["KalaNo"].ToString();
            temp.KalaName = dr["KalaName"].ToString();
         
            temp.KalaDesc = dr["KalaDesc2"].ToString();
            temp.Price = dr["Price"].ToString().ToDecimal();
            temp.WebShopID = dr["WebShopID"].ToString().ToLong();
            temp.PWebShopID = dr["PWebShopID"].ToString().ToLong();
            return temp;
        }

        /// <summary>
        /// Reads WebShopID and PWebShopID as SelectAllWithQuantity selects them, without ISNULL
        /// around them.
        /// </summary>
        static WooKalaModel ConvertRowToObjectWithQuantity(IDataReader dr)
        {
            WooKalaModel temp = new WooKalaModel();
            temp.GKalaID = dr["GkalaID"].ToString().ToGuid();
            temp.KalaNo = dr["KalaNo"].ToString();     
            temp.KalaName = dr["KalaName"].ToString();
            temp.KalaDesc = dr["KalaDesc2"].ToString();
            temp.Quantity = dr["Quantity"].ToString().ToDecimal();
            temp.WebShopID = dr["WebShopID"].ToString().ToLong();
            temp.PWebShopID = dr["PWebShopID"].ToString().ToLong();
            return temp;
        }


        #endregion




        public static List<WooKalaModel> SelectAllWithPrice(Guid gBranchId)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand();



            // OUTER APPLY keeps items that have no price row. Of several rows for the branch, it
            // takes the newest StartDate, and on a tie the highest StatementPriceNo compared as a
            // number, so 10 beats 9. A missing price becomes 0.
            cmd.CommandText = @"Select GKalaID, KalaNo,KalaName , KalaDesc2 , ISNULL(WebShopID,0) as WebShopID  ,ISNULL(PWebShopID,0) as PWebShopID  , ISNULL(p.Price,0) as Price from 
tblKala outer apply (
SELECT top 1 Price  FROM View_StatementPrice 
WHERE GKalaID = tblKala.GKalaID AND GBranchId = @GBranchId
order by StartDate desc, cast(StatementPriceNo as int) desc) p
WHERE tblKala.SaleInternet = 1";
           cmd.Parameters.AddWithValue("@GBranchId", gBranchId);

           
           
      

            List<WooKalaModel> temp = new List<WooKalaModel>();
            // An exception while reading reaches the caller; the reader and the connection are
            // closed either way.
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    temp.Add(ConvertRowToObjectWithPrice(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                DpaConnectionManager.CloseConnection(cmd.Connection);
            }

            return temp;

        }


        /// <summary>
        /// With showAllKala false, only items with a positive WebShopID are kept. With
        /// hideZeroStock true, only items whose stock is above 0 are kept, where stock is summed
        /// over the financial year across all GInvIDs.
        /// </summary>
        public static List<WooKalaModel> SelectAllWithPriceAndDiscount(Guid gBranchId, int financialYear, bool showAllKala = true, bool hideZeroStock = false)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand();

            if (hideZeroStock)
            {
                // The temp table is created in the same batch before the main SELECT so that both
                // halves of the union can filter on it. @FinancialYear is bound only here because
                // only this statement uses it.
                cmd.CommandText = @"select GKalaID, SUM(Varede - Sadere) Quantity
INTO #WooPriceStock
from View_SanadKala
WHERE FinancialYear = @FinancialYear
Group By GKalaID

";
                cmd.Parameters.AddWithValue("@FinancialYear", financialYear);
            }

            // The union gives each item two rows: one with its price and dis 0, and one with price
            // 0 and its latest discount. Grouping sums them into one row, so (1000, 0) and (0,
            // 150) become Price 1000, Discount 150.
            cmd.CommandText += @"Select  GKalaID, KalaNo,KalaName , KalaDesc2 , WebShopID  , PWebShopID  , Sum(Price) AS Price , Sum(dis) AS Discount

From (

Select GKalaID, KalaNo,KalaName , KalaDesc2 , ISNULL(WebShopID,0) as WebShopID  ,ISNULL(PWebShopID,0) as PWebShopID  , ISNULL(p.Price,0) as Price , 0 as dis
from tblKala outer apply (
SELECT top 1 Price  FROM View_StatementPrice 
WHERE GKalaID = tblKala.GKalaID AND GBranchId = @GBranchId
order by StartDate desc, cast(StatementPriceNo as int) desc) p
WHERE tblKala.SaleInternet = 1";

            if (!showAllKala)
            {
                cmd.CommandText += " AND (tblKala.WebShopID IS Not Null AND tblKala.WebShopID > 0 )";
            }

            if (hideZeroStock)
            {
                cmd.CommandText += " AND ISNULL((SELECT Quantity FROM #WooPriceStock s WHERE s.GKalaID = tblKala.GKalaID), 0) > 0";
            }

            cmd.CommandText += @" union all

Select GKalaID, KalaNo,KalaName , KalaDesc2 , ISNULL(WebShopID,0) as WebShopID  ,ISNULL(PWebShopID,0) as PWebShopID  , 0as Price, ISNULL(p.Price,0) as  dis
from 
tblKala outer apply (
SELECT top 1 Price  FROM View_StatementDiscount 
WHERE GKalaID = tblKala.GKalaID AND GBranchId = @GBranchId
order by StartDate desc) p
WHERE tblKala.SaleInternet = 1 ";

            // The filters are appended to both halves alike; if one half stayed unfiltered,
            // excluded items would still come through carrying only their discount.
            if (!showAllKala)
            {
                cmd.CommandText += " AND (tblKala.WebShopID IS Not Null AND tblKala.WebShopID > 0 )";
            }

            if (hideZeroStock)
            {
                cmd.CommandText += " AND ISNULL((SELECT Quantity FROM #WooPriceStock s WHERE s.GKalaID = tblKala.GKalaID), 0) > 0";
            }

            cmd.CommandText += " ) AS alaki Group by  GKalaID, KalaNo,KalaName , KalaDesc2 , WebShopID  , PWebShopID ";


            if (hideZeroStock)
            {
                // Dropped at the end of the same batch, after the SELECT, so the temp table does
                // not stay in the session.
                cmd.CommandText += " Drop Table #WooPriceStock ";
            }


            cmd.Parameters.AddWithValue("@GBranchId", gBranchId);

            

            List<WooKalaModel> temp = new List<WooKalaModel>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    WooKalaModel wooModel = ConvertRowToObjectWithPrice(dr);

                    // Discount is read here because the converter fills only Price.
                    wooModel.DiscountP = dr["Discount"].ToString().ToDecimal();

                    temp.Add(wooModel);
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                DpaConnectionManager.CloseConnection(cmd.Connection);
            }

            return temp;

        }





        /// <summary>
        /// year filters the stock rows by FinancialYear; showAllKala false keeps only items with a
        /// positive WebShopID.
        /// </summary>
        public static List<WooKalaModel> SelectAllWithQuantity(string gInvIds , int year, bool showAllKala = true)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand();

            // The inventory ids come as a comma-separated list; each one is trimmed of spaces and
            // single quotes and bound as its own parameter. An empty or null list gives IN (),
            // which SQL Server rejects, and the error reaches the caller.
            string[] invIds = (gInvIds ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string> invParams = new List<string>();
            for (int i = 0; i < invIds.Length; i++)
            {
                string paramName = "@GInvID" + i;
                invParams.Add(paramName);
                // For the input "'a', 'b'", this binds @GInvID0 = a and @GInvID1 = b, and the
                // query reads IN (@GInvID0,@GInvID1).
                cmd.Parameters.AddWithValue(paramName, invIds[i].Trim().Trim('\''));
            }

            // The inner join drops items that have no View_SanadKala rows in the listed GInvIDs
            // for the year; a summed quantity of zero or below is still returned.
            cmd.CommandText = @"select GKalaID, SUM(Varede-Sadere) Quantity
INTO #Temp
from View_SanadKala
WHERE GInvID IN (" + string.Join(",", invParams) + @") AND FinancialYear = @year
Group By GKalaID

Select tblkala.GKalaID , tblKala.KalaName , tblKala.KalaNo ,tblKala.WebShopId,tblKala.PWebShopID,tblKala.KalaDesc2, ISNULL(#Temp.Quantity,0) AS Quantity from tblkala inner join #Temp
ON tblkala.GKalaID = #Temp.GKalaID
WHERE tblKala.SaleInternet = 1";

            if (!showAllKala)
            {
                cmd.CommandText += " AND (tblKala.WebShopID IS Not Null AND tblKala.WebShopID > 0 ) ";
            }

            // The DROP runs after the SELECT in the same batch, and the reader reads the SELECT's
            // result set.
            cmd.CommandText += " Drop Table #Temp ";


           


            

            cmd.Parameters.AddWithValue("@year", year);

            List<WooKalaModel> temp = new List<WooKalaModel>();
            IDataReader dr = null;
            try
            {
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    temp.Add(ConvertRowToObjectWithQuantity(dr));
                }
            }
            finally
            {
                if (dr != null) dr.Close();
                DpaConnectionManager.CloseConnection(cmd.Connection);
            }

            return temp;

        }

        /// <summary>
        /// Sets only WebShopID, so PWebShopID keeps its old value; a SQL error is thrown to the
        /// caller.
        /// </summary>
        public static void UpdateKalaWebShopID(Guid gKalaId, long webShopID)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand();
            cmd.CommandText = "Update tblKala SET WebShopID = @WebShopID WHERE GKalaID = @GKalaID";
            cmd.Parameters.AddWithValue("@WebShopID", webShopID);
            cmd.Parameters.AddWithValue("@GKalaID", gKalaId);
            cmd.ExecuteNonQuery();
            DpaConnectionManager.CloseConnection(cmd.Connection);

        }


        /// <summary>
        /// Matches by KalaNo, so every tblKala row with that number gets both ids.
        /// </summary>
        public static void UpdateKalaWebShopID(string kalaNo, long webShopID, long pwebShopID)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand();
            cmd.CommandText = "Update tblKala SET WebShopID = @WebShopID , PWebShopID = @PWebShopID WHERE kalaNo = @kalaNo";
            cmd.Parameters.AddWithValue("@WebShopID", webShopID);
            cmd.Parameters.AddWithValue("@PWebShopID", pwebShopID);
            cmd.Parameters.AddWithValue("@kalaNo", kalaNo);
            cmd.ExecuteNonQuery();
            DpaConnectionManager.CloseConnection(cmd.Connection);

        }


        /// <summary>
        /// New items are inserted with SaleInternet = 1, Active = 1 and fixed values for the other
        /// flags, so they appear in this class's SaleInternet queries. The ids are bound as strings
        /// and converted by SQL Server.
        /// </summary>
        public static void InsertKala(string kalaNo, string kalaName, long webShopID, long pwebShopID)
        {
            SqlCommand cmd = DpaConnectionManager.ConfigureCommand();
            cmd.CommandText = @"INSERT INTO [dbo].[tblKala]
           ([KalaNo]
           ,[KalaName]
           ,[MojodiCtrl] 
           ,[SCALE] 
           ,[InvKalaTypeID] 
           ,[KalaGroup]
           ,[HaveWarranty]
           ,[HaveDaghi]
           ,[WarrantyMonth] 
           ,[SerialForce]
           ,[SerialPazir] 
           ,[SaleInternet]
           ,[SaleInTablet]
           ,[TabletOrder] 
           ,[Active]
           ,[Effective]
           ,[Maliat]
           ,[WebShopID]
           ,[PWebShopID])
     VALUES
           (@KalaNo
           ,@KalaName
           ,3
           ,0
           ,0
           ,0
           ,0
           ,0
           ,0
           ,0
           ,0
           ,1
           ,0
           ,0
           ,1
           ,0
           ,0
           ,@WebShopID,@PWebShopID)";
            cmd.Parameters.AddWithValue("@WebShopID", webShopID.ToString());
            cmd.Parameters.AddWithValue("@PWebShopID", pwebShopID.ToString());
            cmd.Parameters.AddWithValue("@KalaNo", kalaNo);
            cmd.Parameters.AddWithValue("@KalaName", kalaName);
            cmd.ExecuteNonQuery();
            DpaConnectionManager.CloseConnection(cmd.Connection);

        }

    }
}
